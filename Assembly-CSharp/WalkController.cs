/*
 * Alternates the Animator's isReverse flag every 2 seconds through chained Invoke calls, turning
 * the object 180 degrees each time it clears the flag, with no end to the loop.
 */
using UnityEngine;

public class WalkController : MonoBehaviour 
{
	private Vector3 targetAngles;
	public float smooth = 1.0f;
	// Use this for initialization
	void Start () 
	{
		Invoke("backAnimation", 2);
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	void backAnimation()
	{
		gameObject.GetComponent<Animator>().SetBool("isReverse", true);
		Invoke("forwardAnimation", 2);
	}

	void forwardAnimation()
	{
		// The turn comes together with clearing isReverse, so forward movement resumes facing the
		// opposite way.
		transform.rotation *= Quaternion.AngleAxis(180, transform.up);
		gameObject.GetComponent<Animator>().SetBool("isReverse", false);
		Invoke("backAnimation", 2);
	}
}
