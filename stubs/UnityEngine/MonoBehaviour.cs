// Stand-in for the Unity engine: MonoBehaviour, coroutines, Invoke, Time, Debug, Application and attributes.
using System;
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		/// <summary>Runs to the first yield at once; stops when the owner is deactivated or destroyed.</summary>
		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
		public void StopCoroutine(Coroutine routine) { if (routine != null) routine.m_bDone = true; }
		public void Invoke(string methodName, float time) => Engine.AddInvoke(this, methodName, time);
		public static void print(object message) => Debug.Log(message);
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour m_Owner;
		internal IEnumerator m_Routine;
		internal double m_dResumeAt;
		internal bool m_bDone;
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_fSeconds;
		public WaitForSeconds(float seconds) { m_fSeconds = seconds; }
	}

	public static class Time
	{
		/// <summary>The fixed frame step.</summary>
		public const float FrameStep = 1f / 30f;
		internal static double s_dTime;
		/// <summary>
		/// deltaTime is always the fixed step and realtimeSinceStartup equals game time, while
		/// Unity measures real time.
		/// </summary>
		public static float deltaTime => FrameStep;
		public static float time => (float)s_dTime;
		public static float realtimeSinceStartup => (float)s_dTime;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		/// <summary>
		/// Draws nothing, unlike Unity, which shows the ray in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
	}

	public static class Application
	{
		public static void OpenURL(string url) => Console.WriteLine("[OpenURL] " + url);
	}

	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	[AttributeUsage(AttributeTargets.Field)] public sealed class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
	[AttributeUsage(AttributeTargets.Field)] public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
}
