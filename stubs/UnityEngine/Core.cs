// Stand-in for the Unity engine's core (UnityEngine): objects, components, the transform
// hierarchy, messages called by name, and a small frame loop that the host drives through Engine.
// It is not the engine and holds no game rule.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

		public static void Destroy(Object o) { if (o) Engine.toDestroy.Add(o); }

		public static void DontDestroyOnLoad(Object o) { Engine.root(o).kept = true; }

		/// <summary>
		/// Only a GameObject can be copied here: passing a component throws an
		/// InvalidCastException, while Unity copies the component's whole GameObject and returns
		/// the copied component.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object { return (T)(Object)Engine.clone((GameObject)(Object)original); }

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject copy = Engine.clone((GameObject)(Object)original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return (T)(Object)copy;
		}

		public static T[] FindObjectsOfType<T>() where T : Object { return Engine.live<T>().ToArray(); }
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		internal bool active = true, kept;
		internal readonly List<Component> components = new List<Component>();
		public readonly Transform transform;

		public GameObject(string name = "GameObject", params Type[] components)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
			foreach (Type type in components) AddComponent(type);
		}

		public Component AddComponent(Type type)
		{
			// Awake is not called here; the next Step calls it. Unity calls Awake during
			// AddComponent when the object is active.
			Component component = (Component)Activator.CreateInstance(type, true);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>
		/// Only the flag changes: no OnEnable or OnDisable is sent, unlike Unity.
		/// </summary>
		public void SetActive(bool value) { active = value; }

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

		public T[] GetComponentsInChildren<T>()
		{
			return (activeInHierarchy ? GetComponents<T>() : new T[0]).Concat(transform.children.SelectMany(child => child.gameObject.GetComponentsInChildren<T>())).ToArray();
		}

		/// <summary>
		/// An undefined tag gives null in this stub, while Unity throws for a tag that is not
		/// defined.
		/// </summary>
		public static GameObject FindWithTag(string tag) { return Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy); }

		/// <summary>Calls the named method, private ones too, on every script of an active object.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			if (!activeInHierarchy) return;
			bool received = false;
			foreach (MonoBehaviour script in GetComponents<MonoBehaviour>())
				received |= Engine.call(script, methodName, value);
			// A message with no receiver throws here, while Unity's SendMessage logs an error and
			// goes on.
			if (!received) throw new MissingMethodException(name + " has no receiver for " + methodName);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time) { Engine.later.Add(new Engine.Pending { owner = this, method = methodName, at = Time.time + time }); }

		public void StartCoroutine(IEnumerator routine) { new Engine.Pending { owner = this, routine = routine }.run(); }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition, localScale = Vector3.one;
		public Quaternion localRotation = Quaternion.identity;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		/// <summary>Setting the parent keeps the world position and rotation, as the engine does.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + parent.rotation * Vector3.Scale(parent.lossyScale, localPosition); }
			set
			{
				if (parent == null) { localPosition = value; return; }
				Vector3 local = Quaternion.Inverse(parent.rotation) * (value - parent.position), scale = parent.lossyScale;
				localPosition = new Vector3(local.x / scale.x, local.y / scale.y, local.z / scale.z);
			}
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 lossyScale { get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public void Rotate(Vector3 axis, float angle) { localRotation = localRotation * Quaternion.AngleAxis(angle, axis); }

		/// <summary>
		/// Only a direct child whose name matches exactly is found. Unity also accepts a
		/// slash-separated path to deeper children.
		/// </summary>
		public Transform FindChild(string name) { return children.FirstOrDefault(child => child.name == name); }

		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
	}

	/// <summary>The host's side: reset the world, register levels, feed the mouse, step frames.</summary>
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly HashSet<Object> toDestroy = new HashSet<Object>();
		internal static readonly List<Pending> later = new List<Pending>();
		static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static string levelToLoad;
		internal static event Action reset;
		static float fixedTimeLeft;

		/// <summary>Empties the world and the stand-ins' state; PlayerPrefs and screenshots go to the given folder.</summary>
		public static void Reset(string persistentDataPath)
		{
			foreach (GameObject o in objects.ToList()) remove(o);
			later.Clear();
			toDestroy.Clear();
			levels.Clear();
			levelToLoad = null;
			Time.time = Time.timeSinceLevelLoad = fixedTimeLeft = 0;
			Input.held = Input.wasHeld = false;
			Application.persistentDataPath = persistentDataPath;
			Application.platform = RuntimePlatform.LinuxPlayer;
			Social.localUser = new LocalUser();
			Social.scores.Clear();
			Social.progress.Clear();
			reset?.Invoke();
		}

		public static void RegisterLevel(string name, Action build) { levels[name] = build; }

		public static void SetMouse(bool held, Vector3 position)
		{
			Input.held = held;
			Input.mousePosition = position;
		}

		public static void Run(float seconds)
		{
			for (float t = 0; t < seconds; t += 1f / 60) Step();
		}

		/// <summary>One frame: Awake and Start for new scripts, FixedUpdate and physics every 0.02 s,
		/// Update, due invokes and coroutines, audio, then destroys and level loads.</summary>
		public static void Step(float deltaTime = 1f / 60)
		{
			Input.down = Input.held && !Input.wasHeld;
			Input.wasHeld = Input.held;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Time.timeSinceLevelLoad += deltaTime;
			List<MonoBehaviour> fresh = live<MonoBehaviour>().Where(b => !b.started).ToList();
			foreach (MonoBehaviour b in fresh.Where(b => !b.awoken)) { b.awoken = true; call(b, "Awake", null); }
			foreach (MonoBehaviour b in fresh.Where(b => b.enabled)) { b.started = true; call(b, "Start", null); }
			for (fixedTimeLeft += deltaTime; fixedTimeLeft >= Time.fixedDeltaTime - 1e-5f; fixedTimeLeft -= Time.fixedDeltaTime)
			{
				broadcast("FixedUpdate");
				foreach (Rigidbody body in live<Rigidbody>()) body.integrate();
			}
			broadcast("Update");
			foreach (Pending p in later.Where(p => p.at <= Time.time + 1e-5f).ToList())
			{
				later.Remove(p);
				p.run();
			}
			foreach (AudioSource source in live<AudioSource>()) source.advance();
			foreach (Object o in toDestroy.ToList()) remove(o);
			toDestroy.Clear();
			if (levelToLoad != null) load();
		}

		static void load()
		{
			string level = levelToLoad;
			levelToLoad = null;
			foreach (GameObject o in objects.Where(o => !root(o).kept).ToList()) remove(o);
			Time.timeSinceLevelLoad = 0;
			Console.WriteLine("[engine] level " + level + " loaded");
			levels[level]();
		}

		static void broadcast(string message)
		{
			foreach (MonoBehaviour b in live<MonoBehaviour>().Where(b => b.started).ToList())
				if (b && b.enabled && b.gameObject.activeInHierarchy) call(b, message, null);
		}

		internal static IEnumerable<T> live<T>() { return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList(); }

		internal static GameObject root(Object o)
		{
			Transform t = o is Component c ? c.transform : ((GameObject)o).transform;
			while (t.parent != null) t = t.parent;
			return t.gameObject;
		}

		internal static bool call(Object target, string name, object value)
		{
			Type type = target.GetType();
			if (!methods.TryGetValue((type, name), out MethodInfo method))
				methods[(type, name)] = method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) return false;
			method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
			return true;
		}

		static void remove(Object o)
		{
			if (o.destroyed) return;
			o.destroyed = true;
			if (o is Component component)
			{
				component.gameObject.components.Remove(component);
				return;
			}
			GameObject go = (GameObject)o;
			objects.Remove(go);
			foreach (Component c in go.components) c.destroyed = true;
			foreach (Transform child in go.transform.children.ToList()) remove(child.gameObject);
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
		}

		/// <summary>Copies the hierarchy with its scripts' public fields; references to parts of the
		/// original point at the copy's own parts. The copy sits at the root.</summary>
		internal static GameObject clone(GameObject original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = copyTree(original, null, map);
			copy.transform.position = original.transform.position;
			copy.transform.rotation = original.transform.rotation;
			foreach (KeyValuePair<Object, Object> pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
				for (Type t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
						f.SetValue(pair.Value, remap(f.GetValue(pair.Key), map));
			return copy;
		}

		static GameObject copyTree(GameObject o, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(o.name) { tag = o.tag, layer = o.layer, active = o.active };
			map[o] = copy;
			map[o.transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.localPosition = o.transform.localPosition;
			copy.transform.localRotation = o.transform.localRotation;
			copy.transform.localScale = o.transform.localScale;
			foreach (Component c in o.components.Where(c => !(c is Transform))) map[c] = copy.AddComponent(c.GetType());
			foreach (Transform child in o.transform.children) copyTree(child.gameObject, copy.transform, map);
			return copy;
		}

		static object remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue(o, out Object mapped)) return mapped;
			if (!(value is Object[] array)) return value;
			Object[] copy = (Object[])array.Clone();
			for (int i = 0; i < copy.Length; i++) copy[i] = (Object)remap(array[i], map);
			return copy;
		}

		internal class Pending
		{
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public float at;

			public void run()
			{
				// A coroutine stops only once its owner is destroyed. Unity also stops it when the
				// GameObject is deactivated.
				if (!owner) return;
				if (routine == null) call(owner, method, null);
				else if (routine.MoveNext())
				{
					at = Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0.001f);
					later.Add(this);
				}
			}
		}
	}
}
