/*
 * Shows a web page over the game with play paused, then hides it and resumes play on close.
 */
using UnityEngine;

public class WebViewController:MonoBehaviour{
    WebViewObject webViewObject;
    public GameObject bigCLose;
    public int margintop;
    public GameObject GC;
    void Start(){
		// Top margin is 20% of screen width rounded down, e.g. 1080 pixels gives 216.
		margintop=(int)Mathf.Floor(Screen.width*0.2f);
        webViewObject=GetComponent<WebViewObject>();
        webViewObject.SetVisibility(false);
	}
    public void loadUrl(string url){
		GM.gamePause=true;
		// Saved so closeWindow can restore it, so loadUrl must run before closeWindow.
		GM.pauseSaveTimescale=Time.timeScale;
		Time.timeScale=0;
        bigCLose.active=true;
		webViewObject.Init();
        webViewObject.LoadURL(url);
        webViewObject.SetVisibility(true);
		Debug.Log(margintop);
		 webViewObject.SetMargins(0,margintop,0, 0);
		  GC.SendMessage("hideAd");
    }
    public void closeWindow(){
		GM.gamePause=false;
		Time.timeScale=GM.pauseSaveTimescale;
		bigCLose.active=false;
        webViewObject.SetVisibility(false);
		GC.SendMessage("showAd");
    }
}
