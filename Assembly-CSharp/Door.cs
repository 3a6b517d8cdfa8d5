using UnityEngine;

public class Door : MonoBehaviour 
{
	// Sent by ZombieAI when the last zombie of a type 3 level dies.
	void OpenDoor()
	{
		transform.Rotate(0, 90, 0);
	}
}
