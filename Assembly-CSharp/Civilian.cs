using UnityEngine;

public class Civilian : MonoBehaviour 
{
	public int health = 100;

	// Sent by ZombieAI.AttackOnPlayer: one hit off the civilian's health.
	void ConsiderAttackOnCivilian()
	{
		health--;
	}
}
