using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on a new scene as the start builds it, with GM and the saved data as at first launch.</summary>
public abstract class SceneTest {
	static readonly Dictionary<FieldInfo, object> first = typeof(GM).GetFields(BindingFlags.Public | BindingFlags.Static).ToDictionary(f => f, f => f.GetValue(null) is Array a ? a.Clone() : f.GetValue(null));

	protected SceneTest() {
		PlayerPrefs.DeleteAll();
		Restart();
	}

	/// <summary>A new launch on the saved data: GM as at first launch, the scene built and its first frame run.</summary>
	protected static void Restart() {
		foreach (KeyValuePair<FieldInfo, object> f in first) f.Key.SetValue(null, f.Value is Array a ? a.Clone() : f.Value);
		Input.acceleration = Vector3.zero;
		Screen.width = 1080;
		Screen.height = 1920;
		Scene.Build();
		Engine.Frame();
	}

	/// <summary>A clone of the prefab with Create(code), started by a frame.</summary>
	protected static Animal Make(int code, string prefab = "animal") {
		GameObject go = (GameObject)UnityEngine.Object.Instantiate(Scene.Prefab(prefab), Vector3.zero, Quaternion.identity);
		Animal a = go.GetComponent<Animal>();
		a.Create(code);
		Engine.Frame();
		return a;
	}

	/// <summary>The scene object of that name, active or not.</summary>
	protected static GameObject Obj(string name) {
		return Engine.objects.First(o => o.name == name);
	}

	protected static GameObject data { get { return Obj("dataController"); } }

	protected static T Get<T>(string name) where T : Component {
		return Obj(name).GetComponent<T>();
	}

	protected static string Log(Action act) {
		TextWriter was = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try {
			act();
		} finally {
			Console.SetOut(was);
		}
		return log.ToString();
	}
}
