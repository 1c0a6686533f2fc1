using UnityEngine;

public class DebugScreen : MonoBehaviour {
	private GUIStyle labelStyle;
	
	// Use this for initialization
	void Start () {
		labelStyle = new GUIStyle();
		
		// Scales with the screen: 680 pixels tall gives size 20.
		labelStyle.fontSize = Screen.height / 34;
		labelStyle.normal.textColor = Color.white;

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	void OnGUI(){
	}
}
