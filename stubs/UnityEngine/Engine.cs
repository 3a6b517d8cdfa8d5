// A stand-in for the Unity engine: the scene, its frame loop, game time, the log and Resources.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public float due, rate;
		}

		internal const float fixedStep = 0.02f;
		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<(Object obj, float due)> removals = new List<(Object, float)>();
		internal static float now;
		static float fixedTime;

		internal static List<T> All<T>() => scene.ToList().SelectMany(g => g.components.OfType<T>()).ToList();

		static void Send(string message)
		{
			foreach(MonoBehaviour script in All<MonoBehaviour>().Where(s => s.started && !s.destroyed))
			{
				script.Call(message);
			}
		}

		// Plays that many real seconds in frames of 1/60 s.
		public static void Run(float seconds)
		{
			for(int frame = 0; frame < Math.Round(seconds * 60); frame++)
			{
				float frameTime = Time.timeScale / 60;
				now += frameTime;
				foreach(MonoBehaviour script in All<MonoBehaviour>().Where(s => !s.awoken))
				{
					script.awoken = true;
					script.Call("Awake");
				}
				foreach(MonoBehaviour script in All<MonoBehaviour>().Where(s => !s.started))
				{
					script.started = true;
					script.Call("Start");
				}
				while(fixedTime + fixedStep <= now)
				{
					fixedTime += fixedStep;
					Time.deltaTime = fixedStep;
					Send("FixedUpdate");
					Physics.Step();
				}
				Time.deltaTime = frameTime;
				Send("Update");
				foreach(Invocation invocation in invokes.Where(i => i.due <= now).OrderBy(i => i.due).ToList())
				{
					if(invocation.rate < 0)
					{
						invokes.Remove(invocation);
					}
					else
					{
						invocation.due += invocation.rate;
					}
					if(!invocation.target.destroyed)
					{
						invocation.target.Call(invocation.method);
					}
				}
				Send("LateUpdate");
				foreach(var removal in removals.Where(r => r.due <= now).ToList())
				{
					removals.Remove(removal);
					Remove(removal.obj);
				}
			}
		}

		// A GameObject goes with its children and scripts, and their pending invokes are dropped.
		static void Remove(Object obj)
		{
			obj.destroyed = true;
			if(obj is GameObject gameObject)
			{
				foreach(Transform child in gameObject.transform.children.ToList())
				{
					Remove(child.gameObject);
				}
				gameObject.transform.parent = null;
				gameObject.components.ForEach(c => c.destroyed = true);
				scene.Remove(gameObject);
				invokes.RemoveAll(i => i.target.destroyed);
			}
		}

		// Empties the scene and sets time back.
		public static void Reset()
		{
			scene.ToList().ForEach(Remove);
			removals.Clear();
			now = fixedTime = 0;
			Time.timeScale = 1;
		}
	}

	public static class Time
	{
		// Inside FixedUpdate, the fixed step.
		public static float deltaTime;
		// Game time per real time.
		public static float timeScale = 1;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);

		public static void LogError(object message) => Console.WriteLine("Error: " + message);

		// There is no screen to draw on.
		public static void DrawRay(Vector3 start, Vector3 dir, Color color)
		{
		}
	}

	public static class Resources
	{
		// A prefab from Resources/<path>.prefab beside the build: a GameObject outside the scene.
		public static Object Load(string path)
		{
			if(!File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".prefab")))
			{
				return null;
			}
			GameObject prefab = new GameObject(path);
			Engine.scene.Remove(prefab);
			return prefab;
		}
	}
}
