// Stand-in for the Unity 4 engine, which can't be had or run here: objects, game objects and the
// components that every script stands on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		static bool IsNull(Object o) { return (object)o == null || o.destroyed; }

		/// <summary>A destroyed object counts as null, as in Unity.</summary>
		public static implicit operator bool(Object o) { return !IsNull(o); }

		public static bool operator ==(Object a, Object b)
		{
			return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }

		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// Gives the name alone; Unity's ToString adds the type in parentheses.
		/// </summary>
		public override string ToString() { return name; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Engine.Instantiate((GameObject)original, position, rotation);
		}

		public static void Destroy(Object obj) { Engine.Destroy(obj, 0f); }

		public static void Destroy(Object obj, float t) { Engine.Destroy(obj, t); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true;
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform { get; }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			Engine.Log(name + (value ? " shown" : " hidden"));
			// Only Awake is called, for behaviours not yet awoken; Unity also calls OnEnable and
			// OnDisable when an object is shown or hidden.
			if (value) Engine.Wake(this);
			else Engine.Stopped(this);
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() where T : Component
		{
			return components.OfType<T>().ToArray();
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			if (transform != null) Engine.Wake(this);
			return c;
		}

		/// <summary>Active scene objects only, as in Unity.</summary>
		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		/// <summary>Calls the method, whatever its access, on each behaviour of this object.</summary>
		public void SendMessage(string methodName, object value)
		{
			if (!activeInHierarchy) return;
			foreach (var b in components.OfType<MonoBehaviour>().ToList())
			{
				if (b) Engine.Call(b, methodName, value);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public Transform transform { get { return gameObject.transform; } }

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public Animation animation { get { return GetComponent<Animation>(); } }

		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public Camera camera { get { return GetComponent<Camera>(); } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }

		public Coroutine StartCoroutine(string methodName, object value) { return Engine.StartCoroutine(this, (IEnumerator)Engine.Call(this, methodName, value), methodName); }

		public void StopCoroutine(string methodName) { Engine.StopCoroutines(this, methodName); }

		public void StopAllCoroutines() { Engine.StopCoroutines(this); }
	}

	/// <summary>Position only: a child's position is its parent's plus its local position.</summary>
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		/// <summary>
		/// A plain field: changing it keeps localPosition, so the world position moves; Unity's
		/// parent setter keeps the world position.
		/// </summary>
		public Transform parent;

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			var e = rotation.eulerAngles;
			// Adds the angles to the Euler angles; Unity's Rotate turns about the object's own
			// axes, which differs once rotations combine.
			rotation = Quaternion.Euler(e.x + xAngle, e.y + yAngle, e.z + zAngle);
		}
	}
}
