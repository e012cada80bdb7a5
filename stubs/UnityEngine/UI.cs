// Stand-in for the Unity engine: UI components and pointer events.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class Image : Behaviour
	{
		public Color color = Color.white;
		public float fillAmount = 1f;
		public Sprite sprite;
	}

	/// <summary>A tappable button; the scene wires what a click does.</summary>
	public class Button : Behaviour
	{
		public readonly ButtonClickedEvent onClick = new ButtonClickedEvent();

		public class ButtonClickedEvent
		{
			readonly List<Action> m_Listeners = new List<Action>();
			public void AddListener(Action call) => m_Listeners.Add(call);
			/// <summary>
			/// Nothing in this stub calls Invoke on a pointer click. Unity's Button invokes onClick
			/// itself when it is clicked.
			/// </summary>
			public void Invoke() { foreach (Action a in m_Listeners.ToArray()) a(); }
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
		public Vector2 position;
	}

	public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
	public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
	public interface IDragHandler { void OnDrag(PointerEventData eventData); }
	public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
}
