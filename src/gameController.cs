using UnityEngine;

public class gameController : MonoBehaviour {

	public	GameObject	DC;
	public	GameObject	animal;
	public	GameObject	bigAnimal;
	public	GameObject	gameOverPanel;
	// The ad banner: a plain stand-in for the ad service, off while a web page is shown.
	public	GameObject	adBanner;

	public	UILabel		scoreLabel;
	public	UILabel		comboLabel;
	public	UILabel		timeLabel;
	public	UILabel		highscoreLabel;
	public	UILabel		coinLabel;

	//サウンド
	public	AudioClip[]	voice;

	//ゲーム開始ボタン
	void gameStart(){
		GM.gameMode =4;
		GM.score =0;
		GM.combo =0;
		GM.maxcombo =0;
		GM.interval =0;
		GM.gamePlayTimer =GM.MAXTIME;
		gameOverPanel.active =false;
	}

	// Update is called once per frame
	void Update () {
		if(GM.gameMode ==4){
			GM.gamePlayTimer -=Time.deltaTime;
			GM.interval +=Time.deltaTime;
			// One animal a GAMEINTERVAL at the top of the field, a big one one time in ten.
			if(GM.interval >GM.GAMEINTERVAL){
				GM.interval =0;
				Instantiate(Random.Range(0,10)==0?bigAnimal:animal, new Vector3(Random.Range(-2.0f,2.0f),5.0f,0), Quaternion.identity);
			}
			if(GM.gamePlayTimer <=0){
				//ゲームオーバー
				GM.gamePlayTimer =0;
				GM.gameMode =0;
				GM.coin +=(int)(GM.score*cardSelectController.cardData[GM.nowEquipCard,11]);
				if(GM.nowEquipCard !=99){
					GM.cardExp[GM.nowEquipCard] +=GM.score;
				}
				if(GM.score >GM.highscore){
					GM.highscore =GM.score;
					GM.highScoreEquipCard =GM.nowEquipCard;
				}
				if(GM.score >GM.todayhighscore){
					GM.todayhighscore =GM.score;
					GM.highScoreTodayEquipCard =GM.nowEquipCard;
				}
				if(GM.maxcombo >GM.highmaxcombo){
					GM.highmaxcombo =GM.maxcombo;
					GM.highMaxcomboEquipCard =GM.nowEquipCard;
				}
				gameOverPanel.active =true;
				setScorePanel();
				DC.SendMessage("saveData");
				DC.SendMessage("checkUser");
			}
			timeLabel.text =Mathf.FloorToInt(GM.gamePlayTimer).ToString();
		}
	}

	void setScore(int n){
		GM.score +=n;
		scoreLabel.text =GM.score.ToString();
	}

	void comboCounter(int n){
		comboLabel.text =n.ToString();
	}

	void playVoice(){
		playVoice(0);
	}

	void playVoice(int n){
		AudioSource.PlayClipAtPoint(voice[n], transform.position);
	}

	/// <summary>
	/// kind is handed to Animal.Create before its Start: 0 a plain animal, else an item code.
	/// </summary>
	void genarateItems(int kind){
		GameObject item =Instantiate(animal, new Vector3(Random.Range(-2.0f,2.0f),5.0f,0), Quaternion.identity)as GameObject;
		item.GetComponent<Animal>().Create(kind);
	}

	void genarateNkuAnimal(){
		for(int i=0;i<5;i++){
			genarateItems(0);
		}
	}

	//アイテム以外を全部消す
	void destroyOnlyAllAnimal(){
		foreach(Animal a in FindObjectsOfType(typeof(Animal))){
			if(a.animalKind <17){
				a.destroyMe();
			}
		}
	}

	void setScorePanel(){
		highscoreLabel.text =GM.highscore.ToString();
		coinLabel.text =GM.coin.ToString();
	}

	void hideAd(){
		adBanner.active =false;
	}

	void showAd(){
		adBanner.active =true;
	}
}
