// Stand-in for Unity's Object, GameObject, Component and Transform: a scene of objects in memory,
// with deep-copying Instantiate and end-of-frame Destroy. No rendering or physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool IsNull(Object o) { return o is null || o.IsDestroyed(); }
		internal virtual bool IsDestroyed() { return destroyed; }
		public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object ob ? this == ob : o == null && IsNull(this); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		/// <summary>Copies a GameObject's whole hierarchy; references inside it point at the copy.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			// Only a GameObject can be copied in this stub: a component argument throws an invalid
			// cast, whereas Unity copies that component's whole GameObject and returns the copied
			// component.
			var copy = ((GameObject)original).CopyTree(map);
			foreach (var c in map.Values.OfType<Component>())
				for (var t = c.GetType(); t != typeof(object); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(c) is Object o && map.TryGetValue(o, out var mapped))
							f.SetValue(c, mapped);
			copy.transform.parentTransform = null;
			// The rotation argument is ignored here, whereas Unity applies it. As in Unity, the
			// position is in world space, since the parent was cleared just before.
			copy.transform.localPosition = position;
			return copy;
		}

		public static void Destroy(Object obj) { PlayerLoop.destroyQueue.Add(obj); }
		public static void Destroy(Object obj, float seconds) { PlayerLoop.delayed.Add((PlayerLoop.now + seconds, () => Destroy(obj))); }
		public static void DestroyImmediate(Object obj) { PlayerLoop.DestroyNow(obj); }
		/// <summary>
		/// A component argument throws an invalid cast in this stub, whereas Unity keeps that
		/// component's GameObject.
		/// </summary>
		public static void DontDestroyOnLoad(Object obj) { ((GameObject)obj).keptOnLoad = true; }

		/// <summary>Every live object of type T that is active in the hierarchy, in creation order.</summary>
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return GameObject.scene.Where(g => g.activeInHierarchy)
				.SelectMany(g => g.components.Cast<Object>().Prepend(g)).OfType<T>().ToArray();
		}
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool keptOnLoad;
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			scene.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value) { active = value; }

		public T GetComponent<T>() where T : class { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() where T : class { return components.OfType<T>().ToArray(); }

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T();
			c.owner = this;
			components.Add(c);
			return c;
		}

		/// <summary>The first live object with that name that is active in the hierarchy.</summary>
		public static GameObject Find(string name) { return scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }

		internal GameObject CopyTree(Dictionary<Object, Object> map)
		{
			var copy = (GameObject)MemberwiseClone();
			map[this] = copy;
			copy.keptOnLoad = false;
			copy.components = components.Select(c => c.CopyForInstantiate(map)).ToList();
			scene.Add(copy);
			var t = copy.transform;
			t.children = transform.children.Select(child => child.gameObject.CopyTree(map).transform).ToList();
			foreach (var child in t.children)
				child.parentTransform = t;
			return copy;
		}
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		internal override bool IsDestroyed() { return owner is null ? destroyed : owner.destroyed; }

		public T GetComponent<T>() where T : class { return owner.GetComponent<T>(); }

		/// <summary>
		/// This stub also searches the object itself and its children when they are inactive,
		/// whereas Unity by default returns only a component found on an active GameObject.
		/// </summary>
		public T GetComponentInChildren<T>() where T : class
		{
			var found = GetComponent<T>();
			foreach (Transform child in transform)
				found = found ?? child.GetComponentInChildren<T>();
			return found;
		}

		internal virtual Component CopyForInstantiate(Dictionary<Object, Object> map)
		{
			var copy = (Component)MemberwiseClone();
			map[this] = copy;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		internal bool awoken, started, enabledCalled;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time)
		{
			PlayerLoop.delayed.Add((PlayerLoop.now + time, () => { if (this != null) PlayerLoop.Send(this, methodName); }));
		}

		public static void print(object message) { Debug.Log(message); }
	}

	/// <summary>Position, scale and parent; rotation is always identity here.</summary>
	public class Transform : Component, IEnumerable
	{
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		Vector3 lossyScale { get { return parentTransform is null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); } }

		public Vector3 position
		{
			get { return parentTransform is null ? localPosition : parentTransform.position + Vector3.Scale(parentTransform.lossyScale, localPosition); }
			set { localPosition = parentTransform is null ? value : Vector3.Divide(value - parentTransform.position, parentTransform.lossyScale); }
		}

		/// <summary>Setting the parent keeps the world position.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				var world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = world;
			}
		}

		public void SetParent(Transform p) { parent = p; }
		public Transform GetChild(int index) { return children[index]; }
		public int childCount { get { return children.Count; } }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
		public void Translate(float x, float y, float z) { position += new Vector3(x, y, z); }

		internal override Component CopyForInstantiate(Dictionary<Object, Object> map)
		{
			var copy = (Transform)base.CopyForInstantiate(map);
			copy.children = new List<Transform>();
			return copy;
		}
	}
}
