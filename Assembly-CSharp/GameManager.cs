/// <summary>
/// Holds the game state and the sound state; a level opens in GAMEPLAY.
/// </summary>
public class GameManager : SingeltonBase<GameManager>
{
	public enum GameState
	{
		GAMEPLAY,
		LEVELCOMPLETE
	}

	public enum SoundState
	{
		BOSSZOMBIESOUND,
		ZOMBIEDEATHSOUND
	}

	private GameState gameState = GameState.GAMEPLAY;
	public SoundState? soundState { get; private set; }

	public GameState GetCurrentGameState()
	{
		return gameState;
	}

	public void ChangeState(GameState state)
	{
		gameState = state;
	}

	public void ChangeState(SoundState state)
	{
		soundState = state;
	}
}
