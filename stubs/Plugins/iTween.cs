// Stand-in for the iTween plug-in (a plain one, not iTween's code): MoveTo and ScaleTo tween the x, y
// and z that the hash names over "time" seconds of game time, then send "oncomplete" to
// "oncompletetarget" (the target itself when absent). Other keys are ignored.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { easeInQuad, easeOutQuad }

	Hashtable args;
	bool scale;
	Vector3 from, to;
	float elapsed;

	public static Hashtable Hash(params object[] args) {
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) {
		Launch(target, args, false);
	}

	public static void ScaleTo(GameObject target, Hashtable args) {
		Launch(target, args, true);
	}

	static void Launch(GameObject target, Hashtable args, bool scale) {
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.scale = scale;
		tween.from = tween.to = scale ? target.transform.localScale : target.transform.position;
		if (args.ContainsKey("x")) tween.to.x = Convert.ToSingle(args["x"]);
		if (args.ContainsKey("y")) tween.to.y = Convert.ToSingle(args["y"]);
		if (args.ContainsKey("z")) tween.to.z = Convert.ToSingle(args["z"]);
	}

	void Update() {
		float time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1;
		elapsed += Time.deltaTime;
		float t = Math.Min(1, elapsed / time);
		if (args["easetype"] is EaseType ease) t = ease == EaseType.easeInQuad ? t * t : t * (2 - t);
		Vector3 v = new Vector3(from.x + (to.x - from.x) * t, from.y + (to.y - from.y) * t, from.z + (to.z - from.z) * t);
		if (scale) transform.localScale = v;
		else transform.position = v;
		if (elapsed >= time) {
			Destroy(this);
			if (args.ContainsKey("oncomplete")) ((args["oncompletetarget"] as GameObject) ?? gameObject).SendMessage((string)args["oncomplete"]);
		}
	}
}
