/*
 * When a Player-tagged collider hits this object, spawns the SteamSpray resource at the SprayPos
 * child and removes that child.
 */
using UnityEngine;

public class WaterEffect : MonoBehaviour 
{
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision collision)
   	{
      
        if(collision.collider.gameObject.tag == "Player" && transform.Find("SprayPos")!= null)
		{
			// Destroying SprayPos makes the Find check fail on later collisions, so the spray
			// appears once; the spray goes after 5 seconds.
			GameObject spray = Instantiate(Resources.Load("SteamSpray"), transform.Find("SprayPos").position, Quaternion.identity) as GameObject;
		Destroy(transform.Find("SprayPos").gameObject);
		Destroy(spray, 5);
		}
    }
}
