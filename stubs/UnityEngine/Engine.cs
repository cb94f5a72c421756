// Stand-in for the Unity 4 engine, which can't be had or run here: the scene, its objects and
// components, messages, coroutines and the frame loop, as far as the game's scripts use them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	/// <summary>
	/// The engine's own part, driven by the player program: scenes, frames, messages and keys.
	/// </summary>
	public static class Engine
	{
		public static TextWriter Output = Console.Out;
		public static bool Quitting;
		public static int Level = -1;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static bool building;
		internal static KeyCode keyDown, keyNext;
		static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		static AsyncOperation loading;
		static int pendingLevel = -1, frameCount;
		static float fixedTime;

		public static IEnumerable<GameObject> Objects { get { return objects.ToList(); } }
		public static bool Loading { get { return loading != null || pendingLevel >= 0; } }

		public static void Log(string line)
		{
			if (!building) Output.WriteLine(line);
		}

		public static void RegisterScene(int index, Action build) { scenes[index] = build; }

		public static void PressKey(KeyCode key) { keyNext = key; }

		/// <summary>A prefab: an object held outside the scene, as Unity holds assets.</summary>
		public static GameObject Prefab(string name)
		{
			var prefab = new GameObject(name);
			objects.Remove(prefab);
			return prefab;
		}

		/// <summary>Any scene object of that name, shown or hidden.</summary>
		public static GameObject FindAny(string name)
		{
			return objects.FirstOrDefault(o => o.name == name);
		}

		public static void LoadLevel(int index)
		{
			pendingLevel = -1;
			loading = null;
			foreach (var o in objects.ToList()) Remove(o, false);
			coroutines.Clear();
			doomed.Clear();
			building = true;
			try { scenes[index](); } finally { building = false; }
			Level = index;
			Log("level " + index + " loaded");
			foreach (var o in objects.ToList()) Wake(o);
		}

		internal static void RequestLevel(int index) { pendingLevel = index; }

		internal static AsyncOperation LoadAsync(int index)
		{
			loading = new AsyncOperation { level = index };
			return loading;
		}

		public static void Frame(float dt)
		{
			if (pendingLevel >= 0) LoadLevel(pendingLevel);
			if (loading != null && loading.progress >= 0.9f)
			{
				var done = loading;
				LoadLevel(done.level);
				done.progress = 1f;
				done.isDone = true;
			}
			frameCount++;
			keyDown = keyNext;
			keyNext = KeyCode.None;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			Each(b => b.started, b => { b.started = true; Call(b, "Start"); });
			for (fixedTime += Time.deltaTime; fixedTime >= Time.fixedDeltaTime - 1e-5f; fixedTime -= Time.fixedDeltaTime)
			{
				float delta = Time.deltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				Each(b => !b.started, b => Call(b, "FixedUpdate"));
				Time.deltaTime = delta;
			}
			Each(b => !b.started, b => Call(b, "Update"));
			foreach (var c in coroutines.ToList())
			{
				if (c.done || c.frame == frameCount) continue;
				if (!c.owner || !c.owner.gameObject.activeInHierarchy) c.done = true;
				else if (c.Ready) Step(c);
			}
			coroutines.RemoveAll(c => c.done);
			Each(b => !b.started, b => Call(b, "LateUpdate"));
			foreach (var o in objects.Where(o => o.activeInHierarchy).ToList())
			{
				var animation = o.GetComponent<Animation>();
				if (animation) animation.Advance(Time.deltaTime);
			}
			if (loading != null) loading.progress = Mathf.Min(0.9f, loading.progress + 0.1f);
			foreach (var d in doomed.Where(d => d.Value <= Time.time + 1e-5f).ToList())
			{
				doomed.Remove(d);
				var go = d.Key as GameObject;
				if (go) Remove(go);
				else if (d.Key is Component component && component) RemoveComponent(component);
			}
		}

		/// <summary>Calls each awake behaviour of an active object that the filter does not skip.</summary>
		static void Each(Func<MonoBehaviour, bool> skip, Action<MonoBehaviour> act)
		{
			foreach (var b in objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>().ToList()))
			{
				if (b && b.awoken && b.gameObject.activeInHierarchy && !skip(b)) act(b);
			}
		}

		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		/// <summary>Calls a message method, whatever its access, as the engine does.</summary>
		internal static object Call(Component target, string method, params object[] args)
		{
			string key = target.GetType().FullName + "." + method + args.Length;
			if (!methods.TryGetValue(key, out var info))
			{
				for (var t = target.GetType(); info == null && t != null; t = t.BaseType)
				{
					info = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length);
				}
				methods[key] = info;
			}
			try { return info?.Invoke(target, args); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
		}

		internal static void Wake(GameObject root)
		{
			if (building || !objects.Contains(root) || !root.activeInHierarchy) return;
			foreach (var b in root.components.OfType<MonoBehaviour>().ToList())
			{
				if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
			}
			foreach (var child in Children(root)) Wake(child);
		}

		internal static IEnumerable<GameObject> Children(GameObject parent)
		{
			return objects.Where(o => o.transform.parent == parent.transform).ToList();
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method = null)
		{
			var c = new Coroutine { owner = owner, routine = routine, method = method };
			coroutines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			c.frame = frameCount;
			if (!c.routine.MoveNext()) c.done = true;
			else if (c.routine.Current is WaitForSeconds wait) c.until = Time.time + wait.seconds;
		}

		/// <summary>Stops the owner's coroutines, or only those started by that method's name.</summary>
		internal static void StopCoroutines(MonoBehaviour owner, string method = null)
		{
			foreach (var c in coroutines.Where(c => c.owner == (object)owner && (method == null || c.method == method))) c.done = true;
		}

		internal static void Stopped(GameObject root)
		{
			foreach (var b in root.components.OfType<MonoBehaviour>()) StopCoroutines(b);
			foreach (var child in Children(root)) Stopped(child);
		}

		internal static void Destroy(Object target, float delay)
		{
			doomed.Add(new KeyValuePair<Object, float>(target, Time.time + delay));
		}

		static void Remove(GameObject go, bool say = true)
		{
			foreach (var child in Children(go)) Remove(child, say);
			foreach (var c in go.components.ToList()) RemoveComponent(c);
			go.destroyed = true;
			if (objects.Remove(go) && say) Log(go.name + " removed");
		}

		static void RemoveComponent(Component c)
		{
			if (c is MonoBehaviour b)
			{
				StopCoroutines(b);
				if (b.awoken) Call(b, "OnDestroy");
			}
			c.destroyed = true;
			c.gameObject.components.Remove(c);
		}

		/// <summary>The fields a scene file holds: public or [SerializeField], not [NonSerialized].</summary>
		public static IEnumerable<FieldInfo> SerializedFields(Type type)
		{
			for (var t = type; t != typeof(Component); t = t.BaseType)
			{
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsDefined(typeof(NonSerializedAttribute), false)) yield return f;
				}
			}
		}

		internal static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			var copy = new GameObject(original.name + "(Clone)");
			var map = new Dictionary<object, object> { { original, copy }, { original.transform, copy.transform } };
			var pairs = new List<KeyValuePair<Component, Component>>();
			// Only the original's own components are copied, so its child objects stay behind;
			// Unity's Instantiate clones the whole hierarchy.
			foreach (var c in original.components.Where(c => !(c is Transform)))
			{
				var made = (Component)Activator.CreateInstance(c.GetType(), true);
				made.gameObject = copy;
				copy.components.Add(made);
				map[c] = made;
				pairs.Add(new KeyValuePair<Component, Component>(c, made));
			}
			foreach (var pair in pairs)
			{
				foreach (var f in SerializedFields(pair.Key.GetType()))
				{
					var value = f.GetValue(pair.Key);
					f.SetValue(pair.Value, value != null && map.TryGetValue(value, out var mapped) ? mapped : value);
				}
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Log(copy.name + " shown");
			Wake(copy);
			return copy;
		}
	}

	public class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string method;
		internal float until;
		internal int frame;
		internal bool done;

		internal bool Ready
		{
			get
			{
				var current = routine.Current;
				if (current is WaitForSeconds) return Time.time >= until - 1e-4f;
				if (current is AsyncOperation op) return op.isDone;
				// Anything else yielded, a started Coroutine included, resumes on the next frame;
				// Unity instead waits until a yielded Coroutine has finished.
				return true;
			}
		}
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation : YieldInstruction
	{
		internal int level;
		public float progress;
		public bool isDone;
	}
}
