// Stand-in for the Unity engine: the object registry, lifecycle messages, the frame loop and scene loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.AI;

namespace UnityEngine
{
	internal static class Engine
	{
		static List<GameObject> s_Objects = new List<GameObject>();
		static List<Coroutine> s_Coroutines = new List<Coroutine>();
		static List<(MonoBehaviour owner, string method, double at)> s_Invokes = new List<(MonoBehaviour, string, double)>();
		static List<(Object obj, double at)> s_Destroys = new List<(Object, double)>();
		static readonly Dictionary<(Type, string), MethodInfo> s_Methods = new Dictionary<(Type, string), MethodInfo>();
		internal static readonly Dictionary<string, Action> s_Builders = new Dictionary<string, Action>();
		internal static bool s_bBuilding;
		internal static string s_strActiveScene = "";
		internal static string s_strPendingScene;

		internal static void Register(GameObject go) => s_Objects.Add(go);
		internal static GameObject[] SceneObjects() => s_Objects.Where(g => !g.m_bDestroyed && !g.m_bPrefab).ToArray();
		static IEnumerable<T> Active<T>() where T : Behaviour => SceneObjects().Where(g => g.activeInHierarchy)
			.SelectMany(g => g.m_Components).OfType<T>().Where(b => b.enabled).ToArray();

		static IEnumerable<GameObject> Tree(GameObject go) => new[] { go }.Concat(go.transform.m_Children.ToArray().SelectMany(t => Tree(t.gameObject)));

		#region Lifecycle
		static void Wake(Component c)
		{
			if (!(c is Behaviour b) || b.m_bDestroyed || !c.gameObject.activeInHierarchy) return;
			if (!b.m_bAwoken)
			{
				b.m_bAwoken = true;
				if (b is MonoBehaviour mb) Call(mb, "Awake");
			}
			if (b.enabled && !b.m_bEnabledCalled && !b.m_bDestroyed && c.gameObject.activeInHierarchy)
			{
				b.m_bEnabledCalled = true;
				if (b is MonoBehaviour mb) Call(mb, "OnEnable");
			}
		}

		static void Disable(Behaviour b)
		{
			StopCoroutines(b);
			if (!b.m_bEnabledCalled) return;
			b.m_bEnabledCalled = false;
			if (b is MonoBehaviour mb) Call(mb, "OnDisable");
		}

		static void StopCoroutines(Behaviour b) { foreach (Coroutine co in s_Coroutines) if (co.m_Owner == b) co.m_bDone = true; }

		internal static void OnHierarchyActiveChanged(GameObject go, bool nowActive)
		{
			if (s_bBuilding) return;
			foreach (GameObject g in Tree(go))
				foreach (Component c in g.m_Components.ToArray())
				{
					if (nowActive) Wake(c);
					else if (c is Behaviour b && !g.activeInHierarchy) Disable(b);
				}
		}

		internal static void OnComponentAdded(Component c) { if (!s_bBuilding) Wake(c); }

		internal static void OnEnabledChanged(Behaviour b)
		{
			if (s_bBuilding || !b.m_bAwoken || !b.gameObject.activeInHierarchy) return;
			if (b.enabled) Wake(b);
			else if (b.m_bEnabledCalled) { b.m_bEnabledCalled = false; if (b is MonoBehaviour mb) Call(mb, "OnDisable"); }
		}

		static void WakeAll()
		{
			foreach (GameObject g in SceneObjects())
				foreach (Component c in g.m_Components.ToArray()) Wake(c);
		}
		#endregion

		#region Messages
		static MethodInfo Find(Type type, string name)
		{
			if (s_Methods.TryGetValue((type, name), out MethodInfo m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == name && x.GetParameters().Length <= 1)
					.OrderBy(x => x.GetParameters().Length).FirstOrDefault();
			return s_Methods[(type, name)] = m;
		}

		/// <summary>Calls a message by name, private ones too; an IEnumerator result runs as a coroutine.</summary>
		internal static void Call(MonoBehaviour mb, string name, object arg = null)
		{
			MethodInfo m = Find(mb.GetType(), name);
			if (m == null) return;
			ParameterInfo[] ps = m.GetParameters();
			object[] args = ps.Length == 0 ? null : new[] { arg };
			object result;
			try { result = m.Invoke(mb, args); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
			if (result is IEnumerator routine) StartCoroutine(mb, routine);
		}
		#endregion

		#region Coroutines, Invoke and Destroy
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine { m_Owner = owner, m_Routine = routine };
			s_Coroutines.Add(co);
			Advance(co);
			return co;
		}

		static void Advance(Coroutine co)
		{
			if (!co.m_Routine.MoveNext()) { co.m_bDone = true; return; }
			// Anything but WaitForSeconds waits for the next frame.
			double wait = co.m_Routine.Current is WaitForSeconds w ? w.m_fSeconds : 0.0;
			co.m_dResumeAt = Math.Max(Time.s_dTime + wait, Time.s_dTime + Time.FrameStep * 0.5);
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float time) => s_Invokes.Add((owner, method, Time.s_dTime + time));
		internal static void ScheduleDestroy(Object obj, float t) => s_Destroys.Add((obj, Time.s_dTime + t));

		/// <summary>
		/// No OnDestroy message reaches destroyed behaviours in this stub, while Unity calls
		/// OnDestroy.
		/// </summary>
		internal static void DestroyNow(Object obj)
		{
			if (obj.m_bDestroyed) return;
			if (obj is GameObject go)
			{
				foreach (GameObject g in Tree(go).Reverse())
					foreach (Component c in g.m_Components.ToArray()) { if (c is Behaviour b) Disable(b); c.m_bDestroyed = true; }
				foreach (GameObject g in Tree(go)) g.m_bDestroyed = true;
				go.transform.parent?.m_Children.Remove(go.transform);
				s_Objects.RemoveAll(g => g.m_bDestroyed);
			}
			else if (obj is Component c && !(c is Transform))
			{
				if (c is Behaviour b) Disable(b);
				c.m_bDestroyed = true;
				c.gameObject.m_Components.Remove(c);
			}
		}
		#endregion

		#region Instantiate
		internal static GameObject Clone(GameObject original)
		{
			Dictionary<object, object> map = new Dictionary<object, object>();
			bool building = s_bBuilding;
			s_bBuilding = true;
			GameObject root = CloneTree(original, null, map);
			foreach (KeyValuePair<object, object> pair in map.ToArray())
				if (pair.Key is Component src && !(src is Transform)) CopyFields(src, pair.Value, src.GetType(), map);
			root.m_bPrefab = false;
			s_bBuilding = building;
			if (!building) foreach (GameObject g in Tree(root)) foreach (Component c in g.m_Components.ToArray()) Wake(c);
			return root;
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<object, object> map)
		{
			GameObject go = new GameObject(src.name) { tag = src.tag, layer = src.layer, m_bActiveSelf = src.m_bActiveSelf, m_bPrefab = src.m_bPrefab };
			map[src] = go;
			map[src.transform] = go.transform;
			go.transform.SetParent(parent, false);
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			foreach (Component c in src.m_Components)
				if (!(c is Transform)) map[c] = go.AddComponent(c.GetType());
			foreach (Transform child in src.transform.m_Children) CloneTree(child.gameObject, go.transform, map);
			return go;
		}

		static void CopyFields(object src, object dst, Type type, Dictionary<object, object> map)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!(t == typeof(Behaviour) && f.Name != "m_bEnabled")) f.SetValue(dst, CopyValue(f.GetValue(src), map));
		}

		static object CopyValue(object v, Dictionary<object, object> map)
		{
			switch (v)
			{
				case null: return null;
				case Object o: return map.TryGetValue(o, out object m) ? m : o;
				case Array a:
					Array arr = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
					for (int i = 0; i < a.Length; i++) arr.SetValue(CopyValue(a.GetValue(i), map), i);
					return arr;
				case IList list when v.GetType().IsGenericType:
					IList copy = (IList)Activator.CreateInstance(v.GetType());
					foreach (object e in list) copy.Add(CopyValue(e, map));
					return copy;
				case IDictionary dict:
					IDictionary d = (IDictionary)Activator.CreateInstance(v.GetType());
					foreach (DictionaryEntry e in dict) d[e.Key] = e.Value;
					return d;
			}
			Type type = v.GetType();
			if (type.IsClass && type != typeof(string) && type.IsSerializable && !typeof(Delegate).IsAssignableFrom(type))
			{
				object n = Activator.CreateInstance(type);
				CopyFields(v, n, type, map);
				return n;
			}
			return v;
		}
		#endregion

		#region Frame
		internal static void Frame()
		{
			Time.s_dTime += Time.FrameStep;
			double now = Time.s_dTime + 1e-6;

			foreach (MonoBehaviour mb in Active<MonoBehaviour>())
				if (!mb.m_bStarted && mb.isActiveAndEnabled && !mb.m_bDestroyed) { mb.m_bStarted = true; Call(mb, "Start"); }

			// No LateUpdate or FixedUpdate is called in this frame loop, unlike Unity.
			foreach (MonoBehaviour mb in Active<MonoBehaviour>())
				if (mb.m_bStarted && mb.isActiveAndEnabled && !mb.m_bDestroyed) Call(mb, "Update");

			foreach (Coroutine co in s_Coroutines.ToArray())
			{
				if (co.m_bDone) continue;
				if (co.m_Owner.m_bDestroyed || !co.m_Owner.gameObject.activeInHierarchy) { co.m_bDone = true; continue; }
				if (now >= co.m_dResumeAt) Advance(co);
			}
			s_Coroutines.RemoveAll(co => co.m_bDone);

			foreach (var inv in s_Invokes.Where(i => now >= i.at).ToArray())
			{
				s_Invokes.Remove(inv);
				if (!inv.owner.m_bDestroyed) Call(inv.owner, inv.method);
			}

			foreach (NavMeshAgent agent in Active<NavMeshAgent>()) agent.Tick(Time.FrameStep);
			Physics.CheckTriggers(Active<Collider>().ToArray());
			foreach (Animator animator in Active<Animator>()) animator.Tick(Time.FrameStep);

			GUILayout.BeginFrame();
			foreach (MonoBehaviour mb in Active<MonoBehaviour>()) if (!mb.m_bDestroyed) Call(mb, "OnGUI");
			GUILayout.EndFrame();

			foreach (var d in s_Destroys.Where(x => now >= x.at).ToArray()) { s_Destroys.Remove(d); DestroyNow(d.obj); }

			if (s_strPendingScene != null)
			{
				string scene = s_strPendingScene;
				s_strPendingScene = null;
				LoadNow(scene);
			}
		}

		internal static void Clear()
		{
			foreach (GameObject g in s_Objects.Where(g => g.transform.parent == null).ToArray()) DestroyNow(g);
			s_Objects.Clear();
			s_Coroutines.Clear();
			s_Invokes.Clear();
			s_Destroys.Clear();
			Physics.s_Overlaps.Clear();
			s_strPendingScene = null;
		}

		internal static void LoadNow(string scene)
		{
			// An unknown scene name throws here, while Unity's scene loading logs an error
			// instead.
			if (!s_Builders.TryGetValue(scene, out Action builder)) throw new ArgumentException("No scene named " + scene);
			Clear();
			s_strActiveScene = scene;
			s_bBuilding = true;
			try { builder(); }
			finally { s_bBuilding = false; }
			WakeAll();
		}
		#endregion
	}
}
