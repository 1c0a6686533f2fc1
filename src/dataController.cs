/*
 * Keeps the game's progress in PlayerPrefs and exchanges it with a remote server. On Start,
 * loadData reads each stored value into GM fields and recomputes five checksums from them. If any
 * stored checksum disagrees, it zeroes scores, ranks, coins and every card but the first, then
 * saves. saveData writes the same keys back with fresh checksums, but only after a load has set
 * gameLoaded. checkUser starts one of two coroutines, guarded by nowConnect: one gets an identify
 * code, the other uploads scores, applies the returned points, ranks and day, then saves.
 */
using UnityEngine;
using System.Collections;

public class dataController : MonoBehaviour {

	public GameObject prizePanel;
	public GameObject gameOverPanel;
	public GameObject mainPanel;
	public GameObject titlePanel;
	public GameObject selectPanel;

	public UILabel prizeRank;  
	public UILabel prizeBonus;  

    /// <summary>
    /// Set to "LoadOK" only by loadData; saveData refuses to write until then.
    /// </summary>
    private string gameLoaded = null;
	public GameObject GC;

    /// <summary>
    /// True while a server coroutine runs; checkUser starts nothing while it is set, so at most one
    /// request is in flight.
    /// </summary>
    private bool nowConnect = false;
	
	// Use this for initialization
	void Start () {
		nowConnect = false;
		loadData();
	}

	private void saveData() {
        // Without this guard, a save made before loading would overwrite stored progress with
        // whatever the fields happen to hold.
        if(gameLoaded != "LoadOK") {
            return;
        }

		PlayerPrefs.SetInt ("coin", GM.coin);
		PlayerPrefs.SetString ("myIdendifyCode", GM.myIdendifyCode);
		PlayerPrefs.SetInt ("highscore", GM.highscore);
        PlayerPrefs.SetInt ("todayhighscore", GM.todayhighscore);
		PlayerPrefs.SetInt ("maxcombo", GM.highmaxcombo);
		PlayerPrefs.SetInt ("rank1", GM.rank1);
		PlayerPrefs.SetInt ("rank2", GM.rank2);
		PlayerPrefs.SetInt ("rank3", GM.rank3);
        PlayerPrefs.SetInt ("today", GM.today);
        PlayerPrefs.SetInt ("tutrialView", GM.tutrialView);
        PlayerPrefs.SetInt ("eq", GM.nowEquipCard);
        PlayerPrefs.SetInt ("hseq", GM.highScoreEquipCard);
        PlayerPrefs.SetInt ("hmceq", GM.highMaxcomboEquipCard);
        PlayerPrefs.SetInt ("hsctodayeq", GM.highScoreTodayEquipCard);
        PlayerPrefs.SetInt ("tutrialCard", GM.tutrialCard);
        
		// Stored as 60 integers, each followed by a comma; their sum feeds the fifth checksum.
		string s=string.Empty;
        int totalCollection = 0;
        for (int i = 0; i < 60; i++) {
            totalCollection += GM.cardCollection[i];
			s+= GM.cardCollection[i].ToString()+",";
		}
		PlayerPrefs.SetString ("collection",s);
		
		s=string.Empty;
        for (int i = 0; i < 60; i++) {
            s+= GM.cardExp[i].ToString()+",";
		}
		PlayerPrefs.SetString ("cardEXP",s);

        // loadData recomputes these and compares them. For example, highscore 1234, highmaxcombo
        // 10 and todayhighscore 500 give check1 = 1234+10+4+2+170 = 1420. Any change here must
        // match loadData, or every existing save will be reset.
        int check1 = GM.highscore + GM.highmaxcombo + (GM.highscore % 10) + (GM.todayhighscore % 3) + GM.highmaxcombo * 17;
        int check2 = ((GM.rank1 + GM.rank2 + GM.rank3 + GM.highscore) % 10) + (GM.coin % 10);
        int check3 = GM.todayhighscore * (GM.highmaxcombo % 10) + (GM.todayhighscore % 10) * (GM.todayhighscore % 10);
        int check4 = GM.highmaxcombo * (GM.coin % 10) + GM.coin + (GM.coin % 18);
        totalCollection = totalCollection*2 + GM.highmaxcombo;

        PlayerPrefs.SetInt ("c1", check1);
        PlayerPrefs.SetInt ("c2", check2);
        // Checksums three to five go under the keys lastlogin, userIdendify and newdata, and
        // loadData reads them back from the same keys.
        PlayerPrefs.SetInt ("lastlogin", check3);
        PlayerPrefs.SetInt ("userIdendify", check4);
        PlayerPrefs.SetInt ("newdata", totalCollection);

        // Written in the current culture's default format and read back with DateTime.Parse.
        System.DateTime saveTime = System.DateTime.Now;
        PlayerPrefs.SetString ("lastGameTime", saveTime.ToString());
	}
	
	//PCに保存してある各種データを読み込んで、ゲーム用データに反映させる
	private void loadData () {

		GM.coin = PlayerPrefs.GetInt ("coin",0);
		GM.myIdendifyCode = PlayerPrefs.GetString ("myIdendifyCode",string.Empty);
		GM.highscore = PlayerPrefs.GetInt ("highscore",0);
        GM.todayhighscore = PlayerPrefs.GetInt ("todayhighscore", 0);
		GM.highmaxcombo = PlayerPrefs.GetInt ("maxcombo",0);
		GM.rank1 = PlayerPrefs.GetInt ("rank1",0);
		GM.rank2 = PlayerPrefs.GetInt ("rank2",0);
		GM.rank3 = PlayerPrefs.GetInt ("rank3",0);
		// 9999 marks a day never received from the server; saveScoreRequest then skips clearing
		// todayhighscore.
		GM.today = PlayerPrefs.GetInt ("today",9999);
		
		//check
		int check1 = PlayerPrefs.GetInt ("c1",99999);
		// 99999 is the default for a missing key; if any checksum key is absent, as on a first
		// run, the comparison below is skipped.
		int check2 = PlayerPrefs.GetInt ("c2",99999);
        int check3 = PlayerPrefs.GetInt ("lastlogin",99999);
        int check4 = PlayerPrefs.GetInt ("userIdendify",99999);
        int check5 = PlayerPrefs.GetInt ("newdata",99999);
        GM.tutrialView = PlayerPrefs.GetInt ("tutrialView", 99999);
        GM.nowEquipCard = PlayerPrefs.GetInt ("eq",99);
        GM.highScoreEquipCard = PlayerPrefs.GetInt ("hseq",99);
        GM.highMaxcomboEquipCard = PlayerPrefs.GetInt ("hmceq",99);
        GM.highScoreTodayEquipCard = PlayerPrefs.GetInt ("hsctodayeq",99);
        GM.tutrialCard = PlayerPrefs.GetInt ("tutrialCard", 0);
        
        int totalCollection = 0;
        if (PlayerPrefs.HasKey ("collection")) {
            string inputCard = PlayerPrefs.GetString("collection");
            
            string[] inputCardArray;
            char[] splitter = {','};
            inputCardArray = inputCard.Split(splitter);
            
            for( int i=0;i<60;i++ ){
                // Splitting on commas leaves a 61st empty entry after the trailing comma, which
                // this loop never reads.
                GM.cardCollection[i] = int.Parse(inputCardArray[i]); 
                totalCollection += GM.cardCollection[i];
            }
        } else {
            //保存されたデータがなかったので、全部0に
            for( int i=0;i<60;i++ ){
                GM.cardCollection[i] = 0; 
            }
        }
        // Set after the sum is taken, so check5 is compared against the collection exactly as
        // saved.
        GM.cardCollection [0] = 1; //最初の1枚は常に持っていることにする

		if (PlayerPrefs.HasKey ("cardEXP")) {
			string inputCard = PlayerPrefs.GetString("cardEXP");
			
			string[] inputCardArray;
			char[] splitter = {','};
			inputCardArray = inputCard.Split(splitter);
			
            for( int i=0;i<60;i++ ){
                GM.cardExp[i] = int.Parse(inputCardArray[i]); 
			}
		} else {
			//保存されたデータがなかったので、全部0に
            for( int i=0;i<60;i++ ){
                GM.cardExp[i] = 0; 
            }
		}

        bool informatio = false;

        // For example, a stored check2 of 7 with ranks 1, 2, 3, highscore 1234 and coin 57
        // matches, since (1240 % 10) + (57 % 10) = 7.
        if (check1 != 99999 && check2 != 99999 && check3 != 99999 && check4 != 99999 && check5 != 99999) {
            //check
            if(check1 != GM.highscore + GM.highmaxcombo + (GM.highscore % 10) + (GM.todayhighscore % 3) + GM.highmaxcombo * 17) {
                informatio = true;
            }
            if(check2 != ((GM.rank1 + GM.rank2 + GM.rank3 + GM.highscore) % 10) + (GM.coin % 10)) {
                informatio = true;
            }
            if(check3 != GM.todayhighscore * (GM.highmaxcombo % 10) + (GM.todayhighscore % 10) * (GM.todayhighscore % 10)) {
                informatio = true;
            }
            if(check4 != GM.highmaxcombo * (GM.coin % 10) + GM.coin + (GM.coin % 18)) {
                informatio = true;
            }
            if(check5 != totalCollection * 2 + GM.highmaxcombo) {
                informatio = true;
            }
        }

        // Must be set before the reset below, because saveData returns early until it is.
        gameLoaded = "LoadOK";

        if(informatio) {
            GM.coin = 0;
            GM.highscore = 0;
            GM.todayhighscore = 0;
            GM.highmaxcombo = 0;
            GM.rank1 = 0;
            GM.rank2 = 0;
            GM.rank3 = 0;
            // Starts at 1 so the first card, forced to 1 above, survives the reset.
            for( int i=1;i<60;i++ ){
                GM.cardCollection[i] = 0; 
            }
            // Rewrites the zeroed values with matching checksums, so the next load passes the
            // check.
            saveData();
        }

        //時間確認
        string lastTime = PlayerPrefs.GetString("lastGameTime", "0");
        if (lastTime != "0") {
            System.DateTime stopTime = System.DateTime.Parse(lastTime);
            System.TimeSpan ts = System.DateTime.Now - stopTime;
        }

		//デバッガーチェック
		if (GM.DebugMode) {
			// Applied after any save, so these values stay in memory only until saveData next
			// runs.
			GM.myIdendifyCode = "YOUR_DEBUG_IDENTIFY_CODE";
			GM.coin = 1500;
			GM.MAXTIME = 30;
			GM.nowEquipCard = 99;
		}

        // Sent last, once every field holds its loaded, reset or debug value.
        GC.SendMessage ("setScorePanel");
	}
	
	
	////ネット通信部分は以降 /////////////////////////////////////
	private void checkUser(){
		// An empty or null code means there is no server identity yet, so one is requested first;
		// a later call uploads scores.
		if (nowConnect == false) {
			if (GM.myIdendifyCode == string.Empty || GM.myIdendifyCode == null) {
				StartCoroutine ("makeUserRequest");
			} else {
                StartCoroutine ("saveScoreRequest");
            }
		}
	}
	
	private IEnumerator makeUserRequest () {
		nowConnect = true;

		//ハッシュテーブルを用意してサーバー呼び出し
		WWWForm f = new WWWForm();
		f.AddField("ver",GM.VERSION);	  
		f.AddField("lang",GM.current_lang);
		WWW retcode = new WWW("http://game-server.example/product/zookoro/user/makeUserCode.php", f);
		yield return retcode;
		
		if(retcode.error == null) {
			Debug.Log ("WWW OK");
			// The whole response body becomes the code; it reaches PlayerPrefs only when saveData
			// next runs.
			GM.myIdendifyCode = retcode.text;
		} else {
			Debug.Log ("WWW Error: "+ retcode.error);
		}
		// Cleared on success and failure alike, so checkUser can start another request.
		nowConnect=false;
	}
    
    private IEnumerator saveScoreRequest () {
        nowConnect = true;
        
        //ハッシュテーブルを用意してサーバー呼び出し
        WWWForm f = new WWWForm();
        f.AddField("identify",GM.myIdendifyCode);	  
        f.AddField("highscore",GM.highscore);	  
        f.AddField("todayhighscore",GM.todayhighscore);	  
        f.AddField("today",GM.today);	  
        f.AddField("maxcombo",GM.highmaxcombo);	  
        f.AddField("ver",GM.VERSION);	  
        f.AddField("lang",GM.current_lang);
        f.AddField("card",GM.nowEquipCard);
		f.AddField("cardhs",GM.highScoreEquipCard);
        f.AddField("cardhm",GM.highMaxcomboEquipCard);    
		f.AddField("cardhts",GM.highScoreTodayEquipCard);
        WWW retcode = new WWW("http://game-server.example/product/zookoro/user/update.php", f);
        yield return retcode;
        
        if(retcode.error == null) {
            
            string cd = retcode.text;
            string[] retcodeArray;
            char[] splitter = {','};
            retcodeArray = cd.Split(splitter);
            
            int point, gettoday, rank1, rank2, rank3, lastrank;
            // The reply must have seven comma-separated fields: points, day, three ranks, last
            // rank and name. The first six must parse as integers, or nothing is applied.
            if (retcodeArray.Length < 7
                || !int.TryParse(retcodeArray[0], out point)
                || !int.TryParse(retcodeArray[1], out gettoday)
                || !int.TryParse(retcodeArray[2], out rank1)
                || !int.TryParse(retcodeArray[3], out rank2)
                || !int.TryParse(retcodeArray[4], out rank3)
                || !int.TryParse(retcodeArray[5], out lastrank)) {
                Debug.Log ("WWW Error: invalid response");
            } else {
                GM.point=point;
                GM.rank1=rank1;
                GM.rank2=rank2;
                GM.rank3=rank3;
                GM.myname = retcodeArray[6];
                
				//保存しているデーターと違っていたら、未来から来たのかの可能性があるので、クリアにしておく
				if (GM.today != gettoday ) {
                    // A day of 9999 means none was received before, so there is no stale today
                    // score to clear.
                    if (GM.today != 9999) {
                        GM.todayhighscore = 0;
                    }
					GM.today = gettoday;
				}

                
                //ポイントもらったら
                if (GM.point > 0) {
                    // Earned points show the prize panel alone, with the last rank and the bonus,
                    // and are added to coins.
                    prizePanel.active = true;
                    gameOverPanel.active = false;
                    mainPanel.active = false;
                    titlePanel.active = false;
                    selectPanel.active = false;
                    prizeRank.text = lastrank.ToString();
                    prizeBonus.text = GM.point.ToString();
                    GM.coin += GM.point;
                }
            }
            
        } else {
            Debug.Log ("WWW Error: "+ retcode.error);
        }
        
        // Cleared before saving. saveData runs even after an error, persisting the identify code
        // and any coins, ranks or day taken from the reply.
        nowConnect=false;
        saveData();
    }
}
