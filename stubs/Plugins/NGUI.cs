// Stand-in for the NGUI plug-in's widgets (a plain one, not NGUI's code): the values that src/ sets,
// each change written to the console as the player would see it. Nothing is drawn.
using UnityEngine;

public class UILabel : Component {
	string shown;

	public string text {
		get { return shown; }
		set {
			if (shown != value) Debug.Log(gameObject.name + " text " + value);
			shown = value;
		}
	}
}

public class UISprite : Component {
	string shown;

	public string spriteName {
		get { return shown; }
		set {
			if (shown != value) Debug.Log(gameObject.name + " sprite " + value);
			shown = value;
		}
	}
}

public class UIRoot : Component {
	public bool automatic = true;
	public int manualHeight = 720;
}
