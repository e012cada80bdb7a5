// Stand-in for the Unity engine: physics, animator, audio, camera, lights, render settings and plain assets.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Behaviour
	{
		public bool isTrigger;
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Transform transform => collider.transform;
		public Vector3 point;
		public float distance;
	}

	public struct LayerMask
	{
		static readonly string[] s_Layers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Zombie" };
		public int value;
		public static implicit operator int(LayerMask mask) => mask.value;
		public static implicit operator LayerMask(int value) => new LayerMask { value = value };
		public static int NameToLayer(string layerName) => System.Array.IndexOf(s_Layers, layerName);
	}

	public static class Physics
	{
		internal static readonly HashSet<(Collider, Collider)> s_Overlaps = new HashSet<(Collider, Collider)>();

		static bool Overlaps(SphereCollider a, SphereCollider b) => Vector3.Distance(a.transform.position, b.transform.position) <= a.radius + b.radius;

		/// <summary>OnTriggerEnter goes to both objects when a collider first overlaps an enabled trigger.</summary>
		internal static void CheckTriggers(Collider[] colliders)
		{
			SphereCollider[] spheres = colliders.OfType<SphereCollider>().ToArray();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			foreach (SphereCollider t in spheres.Where(c => c.isTrigger))
				foreach (SphereCollider o in spheres)
					if (o != t && o.gameObject != t.gameObject && Overlaps(t, o)) now.Add((t, o));
			foreach ((Collider t, Collider o) in now.Where(p => !s_Overlaps.Contains(p)).ToArray())
			{
				if (!t.enabled || !o.enabled || t.m_bDestroyed || o.m_bDestroyed) continue;
				// Only OnTriggerEnter is sent, never OnTriggerStay or OnTriggerExit, and no
				// Rigidbody is needed, while Unity sends all three and needs a Rigidbody on one
				// side.
				t.gameObject.SendMessage("OnTriggerEnter", o);
				if (!o.m_bDestroyed && !t.m_bDestroyed) o.gameObject.SendMessage("OnTriggerEnter", t);
			}
			s_Overlaps.Clear();
			s_Overlaps.UnionWith(now);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = default;
			Vector3 dir = direction.normalized;
			float best = float.MaxValue;
			// Only sphere colliders on active objects are tested, while Unity's Raycast tests
			// every collider type.
			foreach (SphereCollider c in Object.FindObjectsOfType<SphereCollider>())
			{
				if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
				Vector3 m = origin - c.transform.position;
				float b = Vector3.Dot(m, dir), q = m.sqrMagnitude - c.radius * c.radius;
				if (q > 0 && b > 0) continue;
				float disc = b * b - q;
				if (disc < 0) continue;
				// An origin inside a sphere gives a hit at distance 0, while Unity's Raycast skips
				// colliders the ray starts inside.
				float dist = System.Math.Max(0f, -b - (float)System.Math.Sqrt(disc));
				if (dist <= maxDistance && dist < best)
				{
					best = dist;
					hitInfo = new RaycastHit { collider = c, distance = dist, point = origin + dir * dist };
				}
			}
			return best != float.MaxValue;
		}
	}

	public class Animator : Behaviour
	{
		internal readonly Dictionary<string, object> m_Params = new Dictionary<string, object>();
		internal readonly List<(string trigger, float seconds, string function)> m_Events = new List<(string, float, string)>();
		internal string m_strLastTrigger;
		float m_fStateTime;
		public float speed = 1f;

		T Get<T>(string name) => m_Params.TryGetValue(name, out object v) ? (T)v : default;
		/// <summary>
		/// A trigger stays set once raised in this stub, while Unity clears it when a transition
		/// uses it.
		/// </summary>
		public void SetTrigger(string name) { m_Params[name] = true; m_strLastTrigger = name; m_fStateTime = 0f; }
		public void SetInteger(string name, int value) => m_Params[name] = value;
		public int GetInteger(string name) => Get<int>(name);
		public void SetBool(string name, bool value) => m_Params[name] = value;
		public bool GetBool(string name) => Get<bool>(name);
		public void SetFloat(string name, float value) => m_Params[name] = value;
		public float GetFloat(string name) => Get<float>(name);

		/// <summary>Sends each event of the last trigger every time its period passes, in animator time.</summary>
		internal void Tick(float dt)
		{
			float before = m_fStateTime;
			m_fStateTime += dt * speed;
			foreach (var e in m_Events.Where(e => e.trigger == m_strLastTrigger).ToArray())
				if ((int)(m_fStateTime / e.seconds) > (int)(before / e.seconds)) gameObject.SendMessage(e.function);
		}
	}

	public class AnimationClip : Object
	{
		public float length = 1f;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		internal readonly List<AudioClip> m_Played = new List<AudioClip>();
		public float volume = 1f;
		/// <summary>
		/// The clip is only recorded and no sound plays, unlike Unity.
		/// </summary>
		public void PlayOneShot(AudioClip clip) => m_Played.Add(clip);
	}

	public class Camera : Behaviour
	{
		public float[] layerCullDistances = new float[32];
	}

	public class Light : Behaviour
	{
		public Color color = Color.white;
		public float intensity = 1f;
	}

	public class Cloth : Component
	{
		public bool useGravity = true;
	}

	public class CanvasGroup : Component
	{
		public float alpha = 1f;
	}

	public class Material : Object { }

	public class Sprite : Object { }

	public static class RenderSettings
	{
		public static Color ambientLight, ambientGroundColor, ambientEquatorColor, fogColor;
		public static Material skybox;
	}

	public static class GUILayout
	{
		static readonly List<string> s_Labels = new List<string>(), s_Shown = new List<string>();
		internal static readonly List<string> s_Clicks = new List<string>();
		internal static IReadOnlyList<string> Shown => s_Shown;

		internal static void BeginFrame() => s_Labels.Clear();
		internal static void EndFrame()
		{
			s_Shown.Clear();
			s_Shown.AddRange(s_Labels);
			s_Clicks.Clear();
		}

		public static void Label(string text) => s_Labels.Add(text);
		/// <summary>True once for a click the host passed on.</summary>
		public static bool Button(string text)
		{
			s_Labels.Add("[" + text + "]");
			return s_Clicks.Remove(text);
		}
		public static void BeginHorizontal() { }
		public static void EndHorizontal() { }
	}
}
