// A plain stand-in for the Unity engine, not Unity: time, keys, levels, and the frames that the host plays.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		internal static decimal now;

		public static float time => (float)now;
		public static float deltaTime { get; internal set; }
	}

	public static class Input
	{
		internal static HashSet<string> down = new HashSet<string> ();

		public static bool GetKeyDown (string name)
		{
			return down.Contains (name);
		}
	}

	public static class Application
	{
		internal static int? levelToLoad;

		public static int loadedLevel { get; internal set; }

		public static void LoadLevel (int index)
		{
			levelToLoad = index;
		}
	}

	// The host's part, which Unity's player does: not part of Unity's scripting API.
	public static class Host
	{
		// Builds a level's objects; called with the level's index whenever one is loaded.
		public static Action<int> levelLoader;

		public static void LoadLevel (int index)
		{
			GameObject.level.Clear ();
			Application.loadedLevel = index;
			levelLoader (index);
		}

		// The key is down in the next frame only.
		public static void PressKey (string name)
		{
			Input.down.Add (name);
		}

		public static void PlayFrame (float seconds)
		{
			Time.now += (decimal)seconds;
			Time.deltaTime = seconds;
			List<MonoBehaviour> behaviours = GameObject.level.SelectMany (found => found.components.OfType<MonoBehaviour> ()).ToList ();
			List<MonoBehaviour> starting = behaviours.Where (behaviour => !behaviour.started).ToList ();
			// Awake runs at the first frame here, while Unity runs it as soon as the component is
			// added.
			starting.ForEach (behaviour => behaviour.Call ("Awake"));
			starting.ForEach (behaviour => { behaviour.started = true; behaviour.Call ("Start"); });
			behaviours.ForEach (behaviour => behaviour.Call ("FixedUpdate"));
			behaviours.ForEach (behaviour => behaviour.Call ("Update"));
			behaviours.ForEach (behaviour => behaviour.ResumeCoroutines ());
			Input.down.Clear ();
			if (Application.levelToLoad is int index)
			{
				Application.levelToLoad = null;
				LoadLevel (index);
			}
		}
	}
}
