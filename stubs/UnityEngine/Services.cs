// Stand-in for the Unity engine: PlayerPrefs kept in a file, scene management and the nav mesh agent.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> s_Values = new Dictionary<string, object>();
		static string s_strPath;

		static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n");
		static string Unescape(string s) => s.Replace("\\n", "\n").Replace("\\t", "\t").Replace("\\\\", "\\");

		internal static void Load(string path)
		{
			s_strPath = path;
			s_Values.Clear();
			if (path == null || !File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] p = line.Split('\t');
				if (p.Length != 3) continue;
				string key = Unescape(p[1]);
				if (p[0] == "i") s_Values[key] = int.Parse(p[2]);
				else s_Values[key] = Unescape(p[2]);
			}
		}

		static void Set(string key, object value)
		{
			s_Values[key] = value;
			// Every set rewrites the whole file at once in this stub. Unity instead keeps changes
			// in memory and writes them on Save or when the application quits.
			Save();
		}

		public static void Save()
		{
			if (s_strPath == null) return;
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(s_strPath)));
			File.WriteAllLines(s_strPath, s_Values.Select(kv => (kv.Value is int ? "i" : "s") + "\t" + Escape(kv.Key) + "\t" +
				(kv.Value is string s ? Escape(s) : kv.Value.ToString())));
		}

		public static bool HasKey(string key) => s_Values.ContainsKey(key);
		public static int GetInt(string key, int defaultValue = 0) => s_Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static void SetInt(string key, int value) => Set(key, value);
		public static string GetString(string key, string defaultValue = "") => s_Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		public static void SetString(string key, string value) => Set(key, value);
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		/// <summary>The load takes effect at the end of the frame.</summary>
		public static void LoadScene(string sceneName) => Engine.s_strPendingScene = sceneName;
		/// <summary>
		/// The Scene here carries only a name, while Unity's Scene also reports its build index,
		/// path and load state.
		/// </summary>
		public static Scene GetActiveScene() => new Scene { name = Engine.s_strActiveScene };
	}
}

namespace UnityEngine.AI
{
	/// <summary>Moves straight toward its destination at speed and halts within stoppingDistance.</summary>
	public class NavMeshAgent : Behaviour
	{
		Vector3 m_vDestination;
		public float speed = 3.5f;
		public float stoppingDistance;
		public float baseOffset;
		public bool isStopped;
		public bool hasPath { get; private set; }
		// A straight path is ready as soon as the destination is set.
		public bool pathPending => false;
		public Vector3 velocity { get; private set; }

		public Vector3 destination
		{
			get => m_vDestination;
			set { m_vDestination = value; hasPath = true; }
		}

		public float remainingDistance => hasPath ? Vector3.Distance(transform.position, m_vDestination) : 0f;

		public void Stop() { isStopped = true; velocity = Vector3.zero; }
		public void Resume() => isStopped = false;

		internal void Tick(float dt)
		{
			if (!hasPath || isStopped || remainingDistance <= stoppingDistance) { velocity = Vector3.zero; return; }
			Vector3 dir = (m_vDestination - transform.position).normalized;
			transform.position = Vector3.MoveTowards(transform.position, m_vDestination, speed * dt);
			Vector3 flat = new Vector3(dir.x, 0, dir.z);
			if (flat.sqrMagnitude > 1e-6f) transform.rotation = Quaternion.LookRotation(flat);
			velocity = remainingDistance <= stoppingDistance ? Vector3.zero : dir * speed;
		}
	}
}
