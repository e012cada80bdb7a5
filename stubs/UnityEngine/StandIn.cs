// Stand-in for the Unity engine: the stand-in-only API. Only host/ and tests/ call it; game code never does.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class StandIn
	{
		/// <summary>A scene builder creates the scene's objects; they wake once it returns.</summary>
		public static void RegisterScene(string name, Action builder) => Engine.s_Builders[name] = builder;

		/// <summary>Loads a scene at once.</summary>
		public static void LoadScene(string name) => Engine.LoadNow(name);

		/// <summary>Runs frames of the fixed step for the given game time.</summary>
		public static void Step(float seconds)
		{
			int frames = Math.Max(1, (int)Math.Round(seconds / Time.FrameStep));
			for (int i = 0; i < frames; i++) Engine.Frame();
		}

		/// <summary>Forgets every object, the time and the random sequence, and keeps PlayerPrefs in the given file.</summary>
		public static void Reset(string prefsPath)
		{
			Engine.Clear();
			Engine.s_strActiveScene = "";
			Time.s_dTime = 0;
			Random.InitState(0);
			PlayerPrefs.Load(prefsPath);
		}

		/// <summary>Keeps the object out of the scene as a template for Instantiate.</summary>
		public static void MarkPrefab(GameObject go) => go.m_bPrefab = true;

		/// <summary>While the trigger is the last one set, the function is sent every that many animator seconds.</summary>
		public static void AddAnimationEvent(Animator animator, string trigger, float seconds, string function) => animator.m_Events.Add((trigger, seconds, function));

		public static string LastTrigger(Animator animator) => animator.m_strLastTrigger;

		public static IReadOnlyList<AudioClip> PlayedClips(AudioSource source) => source.m_Played;

		/// <summary>The labels and buttons the last OnGUI showed.</summary>
		public static IReadOnlyList<string> GuiShown => GUILayout.Shown;

		/// <summary>The next OnGUI's button with this text reports a click.</summary>
		public static void ClickGuiButton(string text) => GUILayout.s_Clicks.Add(text);
	}
}
