// Stand-in for the Unity engine (a plain one, not Unity's own code), written from the calls that
// src/ makes: objects, components, messages, and the driver that runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject from = (GameObject)original, copy = new GameObject(from.name + "(Clone)");
			copy.components.Clear();
			foreach (Component c in from.components) {
				Component k = c.Copy();
				k.gameObject = copy;
				copy.components.Add(k);
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component k in copy.components) k.Made();
			return copy;
		}

		/// <summary>The components of that type on live, active objects.</summary>
		public static Object[] FindObjectsOfType(Type type) {
			return Engine.objects.Where(o => o.active).SelectMany(o => o.components).Where(type.IsInstanceOfType).ToArray();
		}

		/// <summary>A GameObject leaves the scene, a component its object, at the end of the frame.</summary>
		public static void Destroy(Object obj) {
			Engine.doomed.Add(obj);
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		bool isActive = true;

		/// <summary>The new object is live in the scene, with a Transform.</summary>
		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform { get { return GetComponent<Transform>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public bool active {
			get { return isActive; }
			set {
				if (isActive != value) Debug.Log(name + (value ? " on" : " off"));
				isActive = value;
			}
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() where T : Component {
			return components.OfType<T>().ToArray();
		}

		/// <summary>Awake runs on adding.</summary>
		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			c.Made();
			return c;
		}

		public void SendMessage(string methodName) {
			Send(methodName, null, false);
		}

		public void SendMessage(string methodName, object value) {
			Send(methodName, value, true);
		}

		void Send(string methodName, object value, bool hasValue) {
			if (!active) return;
			bool received = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) {
				received |= b.Call(methodName, value, hasValue);
			}
			if (!received) Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>Live, active objects only.</summary>
		public static GameObject Find(string name) {
			return Engine.objects.FirstOrDefault(o => o.active && o.name == name);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		/// <summary>Runs when the component is added to an object or cloned with it.</summary>
		internal virtual void Made() { }

		internal Component Copy() {
			return (Component)MemberwiseClone();
		}
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour {
		static readonly Dictionary<string, MethodInfo[]> methods = new Dictionary<string, MethodInfo[]>();
		internal bool started;

		internal override void Made() {
			started = false;
			Call("Awake");
		}

		/// <summary>Runs the IEnumerator method of that name up to its first yield, then on with the frames.</summary>
		public void StartCoroutine(string methodName) {
			Engine.coroutines.Add(new KeyValuePair<MonoBehaviour, IEnumerator>(this, (IEnumerator)Find(methodName, false).Invoke(this, null)));
			Engine.Step(Engine.coroutines.Last());
		}

		/// <summary>With a value, the overload with one parameter is chosen, else the one with none.</summary>
		MethodInfo Find(string methodName, bool hasValue) {
			string key = GetType().FullName + "." + methodName;
			MethodInfo[] found;
			if (!methods.TryGetValue(key, out found)) {
				methods[key] = found = GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Where(m => m.Name == methodName).ToArray();
			}
			return (hasValue ? found.FirstOrDefault(m => m.GetParameters().Length == 1) : null) ?? found.FirstOrDefault(m => m.GetParameters().Length == 0);
		}

		/// <summary>False when there is no such method. An exception is logged, as Unity does.</summary>
		internal bool Call(string methodName, object value = null, bool hasValue = false) {
			MethodInfo m = Find(methodName, hasValue);
			if (m == null) return false;
			try {
				m.Invoke(this, m.GetParameters().Length == 1 ? new[] { value } : null);
			} catch (TargetInvocationException e) {
				Debug.Log(e.InnerException);
			}
			return true;
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 localPosition { get { return position; } set { position = value; } }
		public Vector3 lossyScale { get { return localScale; } }
	}

	/// <summary>The frame driver of the start and the tests, in Unity's order of messages.</summary>
	public static class Engine {
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> doomed = new List<Object>();
		internal static readonly List<KeyValuePair<MonoBehaviour, IEnumerator>> coroutines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();
		internal static readonly List<AsyncOperation> loading = new List<AsyncOperation>();

		/// <summary>Takes an object out of the scene to serve as a prefab.</summary>
		public static GameObject Prefab(GameObject go) {
			objects.Remove(go);
			return go;
		}

		public static void Clear() {
			objects.Clear();
			doomed.Clear();
			coroutines.Clear();
			loading.Clear();
			Camera.main = null;
			Time.timeScale = 1;
		}

		public static void Run(float seconds) {
			for (int i = 0; i < Math.Round(seconds * 60); i++) Frame();
		}

		public static void Frame() {
			Time.time += Time.deltaTime;
			List<MonoBehaviour> all = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour b in all.Where(b => !b.started && Live(b))) {
				b.started = true;
				b.Call("Start");
			}
			Send(all, "Update");
			foreach (KeyValuePair<MonoBehaviour, IEnumerator> c in coroutines.ToList()) {
				if (!objects.Contains(c.Key.gameObject)) coroutines.Remove(c);
				else if (!(c.Value.Current is YieldInstruction y) || y.Done()) Step(c);
			}
			foreach (AsyncOperation op in loading.ToList()) {
				op.Step();
				if (op.isDone) loading.Remove(op);
			}
			Send(all, "LateUpdate");
			Send(all, "OnGUI");
			foreach (Object o in doomed) {
				if (o is Component c) c.gameObject.components.Remove(c);
				else objects.Remove((GameObject)o);
			}
			doomed.Clear();
		}

		internal static void Step(KeyValuePair<MonoBehaviour, IEnumerator> c) {
			if (!c.Value.MoveNext()) coroutines.Remove(c);
		}

		static bool Live(MonoBehaviour b) {
			return b.gameObject.active && objects.Contains(b.gameObject) && b.gameObject.components.Contains(b);
		}

		static void Send(List<MonoBehaviour> all, string message) {
			foreach (MonoBehaviour b in all) {
				if (b.started && Live(b)) b.Call(message);
			}
		}
	}

	public static class Time {
		public static float timeScale = 1;
		/// <summary>Game time: the sum of the frames' deltaTime.</summary>
		public static float time;
		public static float deltaTime { get { return timeScale / 60f; } }
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}
}
