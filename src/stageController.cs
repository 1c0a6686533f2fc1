using UnityEngine;

public class stageController : MonoBehaviour {
	public static int level;
	public static int score;
	public static int nowTapCount;
	public static int gameMode;
	
	public static int combo;
	
	public GameObject sceneLoader;
	public static string VERSION = "1.0";
	
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void selectBackClick () {
		// Loads the title scene through sceneLoder.SyncLoadLevel, by message.
		sceneLoader.SendMessage ("SyncLoadLevel", "title");
	}
}
