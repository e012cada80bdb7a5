// Stand-in for the Unity engine: Object with Unity's null, GameObject, Component, Behaviour and Transform.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string m_strName = "";
		internal bool m_bDestroyed;

		public virtual string name { get => m_strName; set => m_strName = value; }

		static bool IsNull(Object o) => ReferenceEquals(o, null) || o.m_bDestroyed;
		public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !IsNull(o);
		public override bool Equals(object o) => o is Object u ? this == u : (o == null && IsNull(this));
		public override int GetHashCode() => base.GetHashCode();

		/// <summary>Takes effect at the end of the frame, or t seconds later.</summary>
		public static void Destroy(Object obj, float t = 0f) { if (!IsNull(obj)) Engine.ScheduleDestroy(obj, t); }
		public static void DestroyImmediate(Object obj) { if (!IsNull(obj)) Engine.DestroyNow(obj); }

		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject go = original as GameObject ?? (original as Component).gameObject;
			GameObject clone = Engine.Clone(go);
			return original is GameObject ? clone as T : clone.GetComponent(original.GetType()) as T;
		}

		public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			if (typeof(GameObject).IsAssignableFrom(typeof(T)))
				return Engine.SceneObjects().Where(g => g.activeInHierarchy).Cast<T>().ToArray();
			return Engine.SceneObjects().Where(g => g.activeInHierarchy)
				.SelectMany(g => g.m_Components).OfType<T>().ToArray();
		}

	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal bool m_bActiveSelf = true;
		internal bool m_bPrefab;
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; }

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = new Transform();
			transform.m_GameObject = this;
			m_Components.Add(transform);
			Engine.Register(this);
		}

		public bool activeSelf => m_bActiveSelf;
		public bool activeInHierarchy => m_bActiveSelf && !m_bPrefab && !m_bDestroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (m_bActiveSelf == value) return;
			bool was = activeInHierarchy;
			m_bActiveSelf = value;
			if (was != activeInHierarchy) Engine.OnHierarchyActiveChanged(this, !was);
		}

		public T GetComponent<T>() => m_Components.OfType<T>().FirstOrDefault();
		public Component GetComponent(Type type) => m_Components.FirstOrDefault(type.IsInstanceOfType);
		public T[] GetComponents<T>() => m_Components.OfType<T>().ToArray();

		public T AddComponent<T>() where T : Component, new() => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.m_GameObject = this;
			m_Components.Add(c);
			Engine.OnComponentAdded(c);
			return c;
		}

		/// <summary>
		/// Only exact names match in this stub, while Unity's GameObject.Find also takes a path
		/// with slashes.
		/// </summary>
		public static GameObject Find(string name) => Engine.SceneObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		/// <summary>
		/// An undefined tag gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => Engine.SceneObjects().FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);

		/// <summary>Calls the named method, private ones too, on every component that has it.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			// A message that no component has is silently ignored, while Unity's default
			// SendMessage logs an error.
			foreach (Component c in m_Components.ToArray())
				if (c is MonoBehaviour mb && !c.m_bDestroyed) Engine.Call(mb, methodName, value);
		}
	}

	public class Component : Object
	{
		internal GameObject m_GameObject;
		public GameObject gameObject => m_GameObject;
		public Transform transform => m_GameObject.transform;
		public override string name { get => m_GameObject.name; }
		public string tag { get => m_GameObject.tag; set => m_GameObject.tag = value; }
		public T GetComponent<T>() => m_GameObject.GetComponent<T>();
		public Component GetComponent(Type type) => m_GameObject.GetComponent(type);
		public T GetComponentInParent<T>() where T : Component
		{
			for (Transform t = transform; t != null; t = t.parent) if (t.GetComponent<T>() is T c) return c;
			return null;
		}
	}

	public class Behaviour : Component
	{
		bool m_bEnabled = true;
		internal bool m_bAwoken, m_bEnabledCalled, m_bStarted;
		public bool enabled
		{
			get => m_bEnabled;
			set { if (m_bEnabled == value) return; m_bEnabled = value; Engine.OnEnabledChanged(this); }
		}
		public bool isActiveAndEnabled => m_bEnabled && m_GameObject.activeInHierarchy;
	}

	public class Transform : Component
	{
		Transform m_Parent;
		internal readonly List<Transform> m_Children = new List<Transform>();
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent => m_Parent;

		public void SetParent(Transform p, bool worldPositionStays = true)
		{
			Vector3 pos = position; Quaternion rot = rotation;
			bool was = m_GameObject.activeInHierarchy;
			m_Parent?.m_Children.Remove(this);
			m_Parent = p;
			p?.m_Children.Add(this);
			// Only world position and rotation are kept, while Unity's SetParent keeps world scale
			// as well.
			if (worldPositionStays) { position = pos; rotation = rot; }
			if (was != m_GameObject.activeInHierarchy) Engine.OnHierarchyActiveChanged(m_GameObject, !was);
		}

		public int childCount => m_Children.Count;
		public Transform GetChild(int index) => m_Children[index];

		Vector3 lossyScale => m_Parent == null ? localScale : Vector3.Scale(m_Parent.lossyScale, localScale);

		public Vector3 position
		{
			get => m_Parent == null ? localPosition : m_Parent.position + m_Parent.rotation * Vector3.Scale(m_Parent.lossyScale, localPosition);
			set
			{
				if (m_Parent == null) { localPosition = value; return; }
				Vector3 s = m_Parent.lossyScale, d = Quaternion.Inverse(m_Parent.rotation) * (value - m_Parent.position);
				localPosition = new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
			}
		}

		public Quaternion rotation
		{
			get => m_Parent == null ? localRotation : m_Parent.rotation * localRotation;
			set => localRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value;
		}

		public Vector3 eulerAngles => rotation.eulerAngles;
		public Vector3 forward => rotation * Vector3.forward;

		public void LookAt(Transform target) => LookAt(target.position);
		public void LookAt(Vector3 worldPosition) { if ((worldPosition - position).sqrMagnitude > 1e-10f) rotation = Quaternion.LookRotation(worldPosition - position); }
		/// <summary>Degrees about the object's own axes.</summary>
		public void Rotate(float x, float y, float z) => localRotation = localRotation * Quaternion.Euler(x, y, z);
		/// <summary>Moves in the object's own space.</summary>
		public void Translate(Vector3 translation) => position += rotation * translation;
	}
}
