// The start: builds the scene that the Unity editor would hold (each script on an object named
// after it, its fields wired), runs its frames and reads the player's part from standard input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scene {
	/// <summary>
	/// Scripts named here get no scene object from Build; they exist only on the objects that
	/// Prefab makes.
	/// </summary>
	static readonly string[] prefabScripts = { "Animal", "DestroyParticle" };
	/// <summary>
	/// A script whose name is a key here gets the mapped component added to its object first, so
	/// that component is already there when the script's Awake runs (AddComponent calls Made, which
	/// calls Awake).
	/// </summary>
	static readonly Dictionary<string, Type> beside = new Dictionary<string, Type> {
		{ "WebViewController", typeof(WebViewObject) }, { "NGUIUtilScalableUIRoot", typeof(UIRoot) }, { "UIViewport", typeof(Camera) } };
	/// <summary>
	/// Cache keyed by field name, so every GameObject field of the same name, in any script, gets
	/// the one prefab object.
	/// </summary>
	static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

	public static void Build() {
		// Clearing first lets a second Build start from an empty scene with a null Camera.main and
		// no leftover prefabs.
		Engine.Clear();
		prefabs.Clear();
		// Made first so it becomes Camera.main, which the stub sets to the first camera made.
		new GameObject("Main Camera").AddComponent<Camera>();
		List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		// Every MonoBehaviour subclass in the game's assembly, except the prefab scripts, goes on
		// an object named after its type. Fields are wired only after all scripts exist, because a
		// field may point at any of them.
		foreach (Type t in typeof(GM).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(MonoBehaviour)) && !prefabScripts.Contains(t.Name))) {
			GameObject go = Get(t.Name);
			if (beside.ContainsKey(t.Name)) Add(go, beside[t.Name]);
			scripts.Add((MonoBehaviour)Add(go, t));
		}
		Get("equipCard").AddComponent<UISprite>();
		Get("newCard").AddComponent<UISprite>();
		for (int i = 1; i <= 51; i++) Get(i.ToString()).AddComponent<UISprite>();
		foreach (MonoBehaviour script in scripts) {
			// Only public instance fields declared on the script's own type are wired; inherited
			// fields and other field types are left unset.
			foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
				// Three field names are wired to an object of another name, e.g. field GC gets the
				// object named gameController; every other field uses its own name.
				string name = f.Name == "GC" ? "gameController" : f.Name == "DC" ? "dataController" : f.Name == "sceneLoader" ? "sceneLoder" : f.Name;
				// Names containing Particle or ending in nimal, such as animal and bigAnimal, get
				// a prefab outside the scene; any other name gets a scene object, which Get makes
				// when it is missing.
				if (f.FieldType == typeof(GameObject)) f.SetValue(script, name.Contains("Particle") || name.EndsWith("nimal") ? Prefab(name) : Get(name));
				else if (f.FieldType == typeof(UILabel)) f.SetValue(script, Get(name).GetComponent<UILabel>() ?? Get(name).AddComponent<UILabel>());
				else if (f.FieldType == typeof(AudioClip)) f.SetValue(script, new AudioClip { name = name });
				else if (f.FieldType == typeof(AudioClip[])) f.SetValue(script, Enumerable.Range(0, 5).Select(i => new AudioClip { name = name + i }).ToArray());
			}
		}
	}

	/// <summary>Animals carry Animal, Collider, Rigidbody and Renderer; particles ParticleSystem and DestroyParticle.</summary>
	public static GameObject Prefab(string name) {
		if (prefabs.ContainsKey(name)) return prefabs[name];
		// Engine.Prefab takes the new object out of Engine.objects, so it gets no frames and no
		// Find hits; only its Instantiate copies are live.
		GameObject go = Engine.Prefab(new GameObject(name));
		if (name.Contains("Particle")) {
			go.AddComponent<ParticleSystem>();
			go.AddComponent<DestroyParticle>();
		} else {
			go.AddComponent<Animal>().bigAnimal = name == "bigAnimal";
			go.AddComponent<Collider>();
			go.AddComponent<Rigidbody>();
			go.AddComponent<Renderer>();
		}
		return prefabs[name] = go;
	}

	static GameObject Get(string name) {
		// Searches every object in Engine.objects, active or not, unlike GameObject.Find; a
		// missing name gets a new object, which the GameObject constructor adds to the scene.
		return Engine.objects.FirstOrDefault(o => o.name == name) ?? new GameObject(name);
	}

	static Component Add(GameObject go, Type t) {
		// AddComponent is generic with a new() constraint, so reflection builds it for a Type
		// known only at run time.
		return (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(t).Invoke(go, null);
	}

	public static List<Animal> Animals() {
		// Animals come in Engine.objects order, which is creation order; drop and show number them
		// from 1 in this order.
		return Engine.objects.Select(o => o.GetComponent<Animal>()).Where(a => a != null).ToList();
	}

	/// <summary>One command of the start; false when it is not one.</summary>
	public static bool Command(string line) {
		// At most four parts, so a send VALUE may hold spaces: "send UI setText hello world" gives
		// a last word of "hello world".
		string[] w = line.Trim().Split(' ', 4);
		// The object is the second word, or the third for drop ("drop 2 basket"); tilt and wait
		// name none.
		string targetName = w[0] == "tilt" || w[0] == "wait" ? null : w.ElementAtOrDefault(w[0] == "drop" ? 2 : 1);
		GameObject target = targetName == null ? null : GameObject.Find(targetName);
		if (targetName != null && target == null) {
			Console.WriteLine("no active object " + targetName);
		} else if (w[0] == "send" && w.Length >= 3) {
			// The first one-parameter method of that name on any MonoBehaviour of the target
			// decides how VALUE is converted.
			MethodInfo m = target.GetComponents<MonoBehaviour>().SelectMany(b => b.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
				.FirstOrDefault(x => x.Name == w[2] && x.GetParameters().Length == 1);
			// Without a value, or with no such method, the message is sent without a value.
			if (w.Length == 3 || m == null) target.SendMessage(w[2]);
			else {
				Type want = m.GetParameters()[0].ParameterType;
				// A GameObject parameter gets the active object named VALUE, or null; an int
				// parameter gets int.Parse, which throws on a non-number; any other parameter gets
				// the text.
				target.SendMessage(w[2], want == typeof(GameObject) ? GameObject.Find(w[3]) : want == typeof(int) ? int.Parse(w[3]) : (object)w[3]);
			}
		} else if (w[0] == "drop" && w.Length == 3) {
			// N counts from 1; zero or any out-of-range number gives null, and int.Parse throws on
			// a non-number.
			Animal a = Animals().ElementAtOrDefault(int.Parse(w[1]) - 1);
			if (a == null) Console.WriteLine("no animal " + w[1]);
			else if (a.collider.enabled) target.SendMessage("OnTriggerEnter", a.collider);
		} else if (w[0] == "tilt" && w.Length == 2) {
			// Only x of the static acceleration changes; y and z keep their values.
			Input.acceleration.x = float.Parse(w[1]);
		} else if (w[0] == "wait" && w.Length == 2) {
			// Engine.Run runs round(seconds × 60) frames, e.g. wait 0.5 runs 30.
			Engine.Run(float.Parse(w[1]));
		} else if (w[0] == "show" && w.Length == 1) {
			foreach (FieldInfo f in typeof(GM).GetFields(BindingFlags.Public | BindingFlags.Static)) Console.WriteLine("GM." + f.Name + " = " + Format(f.GetValue(null)));
			List<Animal> animals = Animals();
			for (int i = 0; i < animals.Count; i++) {
				Console.WriteLine("animal " + (i + 1) + ": kind " + animals[i].animalKind + ", big " + animals[i].bigAnimal + ", scale " + animals[i].transform.localScale + ", offset " + animals[i].renderer.material.mainTextureOffset);
			}
		} else if (w[0] == "show" && w.Length == 2) {
			foreach (Component c in target.GetComponents<Component>()) {
				Console.WriteLine(c.GetType().Name);
				foreach (MemberInfo member in c.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
					if (member is FieldInfo f) Console.WriteLine("  " + f.Name + " = " + Format(f.GetValue(c)));
					else if (member is PropertyInfo p && p.GetIndexParameters().Length == 0) Console.WriteLine("  " + p.Name + " = " + Format(p.GetValue(c)));
				}
			}
		} else {
			return false;
		}
		return true;
	}

	/// <summary>
	/// Components print their object's name, other engine objects their own name, and collections
	/// other than strings their items, formatted the same way and joined by commas.
	/// </summary>
	static string Format(object value) {
		if (value == null) return "null";
		if (value is Component c) return c.gameObject.name;
		if (value is UnityEngine.Object o) return o.name;
		if (value is IEnumerable e && !(value is string)) return string.Join(",", e.Cast<object>().Select(Format));
		return value.ToString();
	}

	static void Main() {
		// One frame before the first command, so Start has run on every active script.
		Build();
		Engine.Frame();
		string line;
		while ((line = Console.ReadLine()) != null) {
			// Blank lines are skipped; any line Command rejects prints the usage.
			if (line.Trim() != "" && !Command(line)) Console.WriteLine("commands: send OBJECT METHOD [VALUE], drop N OBJECT, tilt X, wait SECONDS, show [OBJECT]");
		}
	}
}
