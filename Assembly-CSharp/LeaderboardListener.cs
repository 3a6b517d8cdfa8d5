/*
 * Callback contract with one method reporting a finished score submission and whether it was a
 * high score.
 */
using UnityEngine;


public interface LeaderboardListener
{
	void scoreSubmitted( bool highScore );
}
