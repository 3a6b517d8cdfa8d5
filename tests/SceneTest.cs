using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in's scene is static, so no two tests may play at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test builds a small scene of the game's scripts and plays it with the stand-in's frame
/// loop; none may log an error, such as a message that has no receiver.
/// </summary>
public abstract class SceneTest : IDisposable
{
	readonly StringWriter log = new StringWriter();
	protected string Log => log.ToString();

	protected SceneTest()
	{
		Engine.Reset();
		Console.SetOut(log);
		Constants.levelType = 1;
		UserPrefs.currentEpisode = 1;
		UserPrefs.currentLevel = 2;
	}

	public void Dispose() => Assert.DoesNotContain("Error", Log);

	protected static GameObject Make(string name, Vector3 position, GameObject parent = null)
	{
		GameObject gameObject = new GameObject(name);
		gameObject.transform.position = position;
		gameObject.transform.parent = parent?.transform;
		return gameObject;
	}

	protected static int Count(string name) => GameObject.FindGameObjectsWithTag("Untagged").Count(g => g.name == name);

	protected static void AssertFacing(Transform transform, Vector3 direction) => Assert.InRange(Vector3.Angle(transform.forward, direction), 0, 0.5f);

	// Plays frame by frame until the condition holds, for at most that many seconds.
	protected static bool RunUntil(Func<bool> condition, float seconds)
	{
		for(int frame = 0; frame < seconds * 60 && !condition(); frame++)
		{
			Engine.Run(1f / 60);
		}
		return condition();
	}
}
