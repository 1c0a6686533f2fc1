// Stand-in for the web view plug-in's WebViewObject (a plain one, not the plug-in's code): it keeps
// what it is told and writes the page shown to the console. No browser is run.
using UnityEngine;

public class WebViewObject : Component {
	public bool initialized, visible;
	public string url;
	public int left, top, right, bottom;

	public void Init() {
		initialized = true;
	}

	public void LoadURL(string url) {
		this.url = url;
	}

	public void SetVisibility(bool v) {
		if (v != visible) Debug.Log(v ? "web page " + url : "web page hidden");
		visible = v;
	}

	public void SetMargins(int left, int top, int right, int bottom) {
		this.left = left;
		this.top = top;
		this.right = right;
		this.bottom = bottom;
	}
}
