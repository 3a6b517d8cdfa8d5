/*
 * Spawns a brief blood splat at one of three child markers, bloodpos1 to bloodpos3, which Start
 * caches; ZombieAI calls showBloodSplat on each counted hit.
 */
using UnityEngine;

public class ZombieEffects : MonoBehaviour 
{
	GameObject [] bloodsplatposition;
	
	// Use this for initialization
	void Start () 
	{
		bloodsplatposition = new GameObject[3];
		bloodsplatposition[0] = transform.FindChild("bloodpos1").gameObject;
		bloodsplatposition[1] = transform.FindChild("bloodpos2").gameObject;
		bloodsplatposition[2] = transform.FindChild("bloodpos3").gameObject;
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	public void showBloodSplat()
	{		
		// Integer Random.Range excludes the maximum, giving index 0, 1 or 2; the splat is
		// destroyed after 0.4 seconds.
		int randomNumber = Random.Range (0,bloodsplatposition.Length);
		GameObject blodsplat = Instantiate(Resources.Load("BloodSplat"), bloodsplatposition[randomNumber].transform.position, Quaternion.identity) as GameObject;
		Destroy(blodsplat, .4f);
	}
}
