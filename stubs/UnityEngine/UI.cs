// Stand-in for Unity's UI components and events: they keep what the scripts set, and a button or
// toggle calls its listeners. Nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T>(T arg);

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void Invoke() { foreach (var call in listeners.ToArray()) call(); }
	}

	public class UnityEvent<T>
	{
		readonly List<UnityAction<T>> listeners = new List<UnityAction<T>>();

		public void AddListener(UnityAction<T> call) { listeners.Add(call); }
		public void Invoke(T arg) { foreach (var call in listeners.ToArray()) call(arg); }
	}
}

namespace UnityEngine.UI
{
	public class Selectable : Behaviour
	{
		public bool interactable = true;
		public Image image { get { return GetComponent<Image>(); } }
	}

	public class Button : Selectable
	{
		public Events.UnityEvent onClick = new Events.UnityEvent();
	}

	/// <summary>Setting isOn to a new value calls the onValueChanged listeners.</summary>
	public class Toggle : Selectable
	{
		bool on;
		public Events.UnityEvent<bool> onValueChanged = new Events.UnityEvent<bool>();

		public bool isOn
		{
			get { return on; }
			set
			{
				if (on == value) return;
				on = value;
				onValueChanged.Invoke(value);
			}
		}
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public Sprite overrideSprite;
	}

	public class Text : Behaviour
	{
		public string text;
		public Color color = new Color(1, 1, 1, 1);
	}
}
