using UnityEngine;

/// <summary>
/// The player's control script.
/// </summary>
public class Wheels4Control : MonoBehaviour 
{
	public int health = 100;

	public void GameLevelComplete()
	{
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.LEVELCOMPLETE);
	}

	// Sent by ZombieAI.AttackOnPlayer: one hit off the player's health.
	void setHealth()
	{
		health--;
	}
}
