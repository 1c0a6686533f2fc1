/*
 * Loads a scene asynchronously behind a loading panel, showing progress as a whole percentage.
 */
using UnityEngine;
using System.Collections;

public class sceneLoder : MonoBehaviour {
	
	private AsyncOperation async = null;
	public UILabel loadPercent;
	public GameObject loadingPanel;
    bool sceneChanged = false;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if( async != null ) {
			loadPercent.text = Mathf.FloorToInt( async.progress * 100f ).ToString();
            if(!sceneChanged) {
                if (async.progress >= 0.9f){
                    // With activation held, Unity stops progress at 0.9; releasing it here
                    // switches the scene, and sceneChanged makes this happen once.
                    async.allowSceneActivation = true;
                    sceneChanged = true;
                  }
                }
        }
	}
	
	void SyncLoadLevel( string levelName ) {
		async = Application.LoadLevelAsync( levelName );
	    // Held back so the percentage shows until Update sees 0.9.
	    async.allowSceneActivation = false;
		loadingPanel.active = true;
		StartCoroutine("Load");
	}
	
	IEnumerator Load() {
		yield return async;
	}
}
