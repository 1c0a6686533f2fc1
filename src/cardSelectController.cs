/*
 * Runs the card screen: a panel that shows owned cards and equips one, and a purchase sequence
 * that spends 100 coins on a random card. Shared values read through GM carry the state:
 * cardCollection marks owned cards with 1, nowEquipCard holds the equipped index, and coin,
 * cardExp and tutrialCard feed the display. A card index selects a row of cardData, entries in the
 * text and name tables, and a sprite name built from the index. A purchase is a chain of iTween
 * oncomplete callbacks through buyNewCard, viewNewCard, viewNewCardDone, viewNewCardDone2 and
 * viewNewCardDone3, and nowBuying blocks another purchase until okClick ends it.
 */
using UnityEngine;

public class cardSelectController : MonoBehaviour {
	
	public GameObject GC;
	public GameObject equipCard;
	public GameObject equipCardPanel;
	public GameObject cardbuyPanel;
	public GameObject newCard;
	public GameObject bigStarParticle;
	public UILabel coinCount;
	
	public GameObject newLabel;
	public GameObject okBtn;
	
	//カード説明や性能
	public UILabel cardDescription;
	
	public UILabel cardItem1;
	public UILabel cardItem2;
	public UILabel cardItem3;
	public UILabel cardItem4;
	
	public UILabel cardName;
	
	public GameObject exp;
	public GameObject expbar;
	public GameObject exunlock;
	
	//サウンド
	public AudioClip piyon;
	public AudioClip cash;
	public AudioClip byuin;
	public AudioClip paper;
	
	//ビギナー
	public GameObject cardTutrial2;
		
	/// <summary>
	/// Set by buyNewCard and cleared only by okClick; while it is true, further buy presses do
	/// nothing.
	/// </summary>
	private bool nowBuying;
	/// <summary>
	/// Card index drawn in viewNewCard and kept for viewNewCardDone, which reveals its sprite one
	/// tween later.
	/// </summary>
	private int getCardnum;
	/// <summary>
	/// True when the drawn card was not owned before this draw; viewNewCardDone3 uses it to show
	/// newLabel.
	/// </summary>
	private bool newFlag;
	
	/// <summary>
	/// One row of twelve values per card index; changeBigCard shows columns 1 to 4 in the four
	/// cardItem labels.
	/// </summary>
	public static float[,] cardData =
		{{0,0,0,0,0,0,0.5f,0,0,0,0,1.1f},//カードNo.(0)
		{0,1,0,0,0,0,0.5f,0,0,0,0,1f},//カードNo.(1)...
		{0,0,1,0,0,0,0.5f,0,0,0,0,1f},
		{0,0,0,1,0,0,0.5f,0,0,0,0,1f},
		{0,0,0,0,0,0,0.6f,0,0,0,0,1f},
		{0,0,0,0,0,0,0.5f,1,0,0,0,1f},
		{0,0,0,0,0,0,0.5f,0,1,0,0,1f},
		{0,0,0,0,0,0,0.5f,0,0,1,0,1f},
		{0,0,0,0,0,0,0.5f,0,0,0,1,1f},
		{0,0,0,0,0,0,0.5f,0,0,0,0,1.2f},
		{0,1,1,0,0,0,0.4f,0,0,0,0,1f},
		{0,0,0,0,0,1,0.5f,0,1,0,0,1f},
		{0,0,0,2,0,0,0.4f,0,0,0,0,1f},
		{0,0,2,0,0,0,0.4f,0,0,0,0,1f},
		{0,2,0,0,0,0,0.4f,0,0,0,0,1f},
		{0,1,0,1,0,0,0.4f,0,0,0,0,1f},
		{0,0,1,1,0,0,0.4f,0,0,0,0,1f},
		{0,2,0,0,0,0,0.5f,0,0,0,0,1f},
		{0,0,2,0,0,0,0.5f,0,0,0,0,1f},
		{0,0,0,2,0,0,0.5f,0,0,0,0,1f},
		{0,1,1,0,0,0,0.5f,0,0,0,0,1f},
		{0,1,0,1,0,0,0.5f,0,0,0,0,1f},
		{0,0,1,1,0,0,0.5f,0,0,0,0,1f},
		{0,0,0,1,0,0,0.55f,0,0,0,0,1f},
		{0,0,1,0,0,0,0.55f,0,0,0,0,1f},
		{0,1,0,0,0,0,0.55f,0,0,0,0,1f},
		{0,0,0,0,0,0,0.55f,1,0,0,0,1f},
		{0,1,0,0,0,0,0.5f,0,0,0,1,1f},
		{0,0,1,0,0,0,0.5f,0,0,0,1,1f},
		{0,0,0,1,0,0,0.5f,0,0,0,1,1f},
		{0,0,0,0,0,1,0.5f,1,0,0,0,1f},
		{0,0,0,0,0,0,0.5f,1,1,0,0,1f},
		{0,0,0,0,0,0,0.5f,1,0,1,0,1f},
		{0,0,0,0,0,0,0.5f,0,0,0,0,1.3f},
		{0,0,0,0,1,0,0.5f,0,0,0,0,1f},
		{0,1,1,1,0,1,0.5f,0,0,0,0,1f},
		{0,0,0,0,0,1,0.5f,1,0,0,1,1f},
		{0,0,0,0,0,1,0.55f,1,0,0,0,1f},
		{0,3,0,0,0,1,0.5f,0,0,0,0,1f},
		{0,0,3,0,0,0,0.5f,0,1,0,0,1f},
		{0,0,0,3,0,0,0.5f,0,0,1,0,1f},
		{0,2,0,1,0,0,0.5f,0,0,0,0,1f},
		{0,0,1,2,0,0,0.5f,0,0,0,0,1f},
		{0,1,0,2,0,0,0.5f,0,0,0,0,1f},
		{0,0,0,2,0,0,0.55f,0,0,0,0,1f},
		{0,0,2,0,0,0,0.55f,0,0,0,0,1f},
		{0,2,0,0,0,0,0.55f,0,0,0,0,1f},
		{0,0,0,0,0,1,0.5f,1,0,0,1,1f},
		{0,0,0,0,0,0,0.5f,0,0,0,0,1.5f},
		{0,0,0,0,0,0,0.3f,0,0,0,0,2f},
		{0,1,1,1,1,0,0.55f,0,0,0,0,1f},
		{0,2,2,2,0,0,0.5f,1,0,0,0,1.2f},
		{0,1,1,1,2,0,0.5f,1,0,0,0,1.2f},
		{0,1,1,1,1,1,0.5f,1,0,0,0,1.2f},
		{0,2,2,2,0,0,0.5f,0,0,0,1,1.2f},
		{0,0,0,0,0,0,0.5f,0,0,0,0,1f},
		{0,0,0,0,0,0,0.5f,0,0,0,0,1f},
		{0,0,0,0,0,0,0.5f,0,0,0,0,1f},
		{0,0,0,0,0,0,0.5f,0,0,0,0,1f},
		{0,0,0,0,0,0,0.5f,0,0,0,0,1f},
		{0,0,0,0,0,0,0.5f,0,0,0,0,1f},
		{0,0,0,0,0,0,0.5f,0,0,0,0,1f},
		{0,0,0,0,0,0,0.5f,0,0,0,0,1f},
		{0,0,0,0,0,0,0.5f,0,0,0,0,1f},
		{0,0,0,0,0,0,0.5f,0,0,0,0,1f},
		{0,0,0,0,0,0,0.5f,0,0,0,0,1f},
		{0,0,0,0,0,0,0.5f,0,0,0,0,1f},
		{0,0,0,0,0,0,0.5f,0,0,0,0,1f},
		{0,0,0,0,0,0,0.5f,0,0,0,0,1f},
		{0,0,0,0,0,0,0.5f,0,0,0,0,1f},
		{0,0,0,0,0,0,0.5f,0,0,0,0,1f},
		{0,0,0,0,0,0,0.5f,0,0,0,0,1f},
		{0,0,0,0,0,0,0.5f,0,0,0,0,1f},
		{0,0,0,0,0,0,0.5f,0,0,0,0,1f},
		{0,0,0,0,0,0,0.5f,0,0,0,0,1f},
		{0,0,0,0,0,0,0.5f,0,0,0,0,1f},
		{0,0,0,0,0,0,0.5f,0,0,0,0,1f},
		{0,0,0,0,0,0,0.5f,0,0,0,0,1f},
		{0,0,0,0,0,0,0.5f,0,0,0,0,1f},
		{0,0,0,0,0,0,0.5f,0,0,0,0,1f},
		{0,0,0,0,0,0,0.5f,0,0,0,0,1f},
		{0,0,0,0,0,0,0.5f,0,0,0,0,1f},
		{0,0,0,0,0,0,0.5f,0,0,0,0,1f},
		{0,0,0,0,0,0,0.5f,0,0,0,0,1f},
		{0,0,0,0,0,0,0.5f,0,0,0,0,1f},
		{0,0,0,0,0,0,0.5f,0,0,0,0,1f},
		{0,0,0,0,0,0,0.5f,0,0,0,0,1f},
		{0,0,0,0,0,0,0.5f,0,0,0,0,1f},
		{0,0,0,0,0,0,0.5f,0,0,0,0,1f},
		{0,0,0,0,0,0,0.5f,0,0,0,0,1f},
		{0,0,0,0,0,0,0.5f,0,0,0,0,1f},
		{0,0,0,0,0,0,0.5f,0,0,0,0,1f},
		{0,0,0,0,0,0,0.5f,0,0,0,0,1f},
		{0,0,0,0,0,0,0.5f,0,0,0,0,1f},
		{0,0,0,0,0,0,0.5f,0,0,0,0,1f},
		{0,0,0,0,0,0,0.5f,0,0,0,0,1f},
		{0,0,0,0,0,0,0.5f,0,0,0,0,1f},
		{0,0,0,0,0,0,0.5f,0,0,0,0,1f},
		{0,0,0,0,0,0,0.5f,0,0,0,0,1f},
		{0,0,0,0,0,0,0.5f,0,0,0,0,1f}};
	
	

	
	//カード説明
	string[] textJ = { "スコアのコイン交換10％UP", "", "", "",//0~3
		"タイムボーナス10%UP", "モグラなし", "ビッグアニマルが多い", "ビッグアニマルがすくない", "ゲーム開始時にフィーバー",//4~8
		"スコアのコイン交換20％UP", "タイムボーナス10%DOWN", "爆弾なし\nビッグアニマルが多い", "タイムボーナス 10%DOWN", "タイムボーナス 10%DOWN", "タイムボーナス 10%DOWN", "タイムボーナス10%DOWN", //9~15
		"タイムボーナス 10%DOWN", "", "", "", "", "", "", //16~22
		"タイムボーナス10%UP", "タイムボーナス10%UP", "タイムボーナス10%UP", "タイムボーナス\u3000プラス\nモグラなし", "スタート時にフィーバー","スタート時にフィーバー","スタート時にフィーバー", "爆弾なし\nモグラなし", //23~30
		"モグラなし\nビッグアニマルおおい", "モグラなし\nビッグアニマルが少ない", "スコアのコイン交換30％UP", "",	"爆弾なし","爆弾なし\nモグラなし\nゲーム開始時にフィーバー","爆弾なし\nモグラなし\nタイムボーナス10%UP", "爆弾なし", //31~38
		"ビッグアニマル多い", "ビッグアニマルすくない", "", "", "", //39~43
		"タイムボーナス10%UP", "タイムボーナス10%UP", "タイムボーナス10%UP", "爆弾なし\nモグラなし\nゲーム開始時にフィーバー","スコアのコイン交換50％UP","タイムボーナス20％DOWN\nスコアのコイン交換2倍",//44~49
		"タイムボーナス 10%UP", "モグラなし\nスコアのコイン交換20％UP","モグラなし\nスコアのコイン交換20％UP","爆弾なし\nモグラなし\nスコアのコイン交換20％UP","ゲーム開始時にフィーバー\nスコアのコイン交換20％UP"};//50~54
	/// <summary>
	/// Indexed by nowEquipCard in changeBigCard in step with textJ; textJ is used when current_lang
	/// is "JAPANESE" and this table otherwise, and an empty entry leaves the description blank.
	/// </summary>
	string[] textE = { "Coins got from Score 10% UP", "", "", "",//0~3
		"Time bonus 10% UP when you put animals into the hole","No mole","Many big animals","Less big animals","Fever at the start",//4~8
		"Coins got from Score 20% UP", "Time bonus 10% DOWN","No bomb\nMany big animals","Time bonus 10% DOWN","Time bonus 10% DOWN","Time bonus 10% DOWN","Time bonus 10% DOWN",//9~15
		"Time bonus 10% DOWN", "", "", "", "", "", "", //16~22
		"Time bonus 10% UP", "Time bonus 10% UP", "Time bonus 10% UP", "Time bonus 10% UP\nNo mole","Fever at the start","Fever at the start","Fever at the start","No bomb\nNo mole",//23~30
		"No mole\nMany big animals","No mole\nLess big animals","Coins got from Score 30% UP", "", "No bomb","No bomb\nNo mole\nFever at the start","No bomb\nNo mole\nTime bonus 10% UP","No bomb",//31~38
		"Many big animals","Less big animals","","","",//39~43
		"Time bonus 10% UP", "Time bonus 10% UP", "Time bonus 10% UP", "No bomb\nNo mole\nFever at the start","Coins got from Score 50% UP","Coins got from Score 100% UP\nTime bonus 20% DOWN",//44~49
		"Time bonus 10% UP","Coins got from Score 50% UP","Coins got from Score 50% UP","No bomb\nCoins got from Score 50% UP","Fever at the start\nCoins got from Score 50% UP"};//50~54
	
	/// <summary>
	/// Chosen by current_lang the same way as the description tables and indexed by the same card
	/// number.
	/// </summary>
	string[] nameJ = { "ネズミー", "ペン", "ホエール", "ライノ", "ティガ", //0~4
		"おさる", "カバ", "アザラシ", "ワン", "ブヒ", "ベアー", "ケロ", "ピヨ", "ラビ", "パオーン", "パンパン", "ガオー", //5~16
		"びっくりネズミー", "びっくりペン", "びっくりホエール", "びっくりライノ", "びっくりティガ", //17~21
		"びっくりおさる", "びっくりカバ", "びっくりアザラシ", "びっくりワン", "びっくりブヒ", "びっくりベアー", "びっくりケロ", //22~28
		"びっくりピヨ", "びっくりラビ", "びっくりパオーン", "びっくりパンパン", "びっくりガオー", //29~33
		"ネズミーランド", "エンペラーペン", "世界のホエール", "サイの介", "虎次郎", "おさるの王様", "スーパーカバ", //34~40
		"アザラ", "ワンダフル", "ブヒキング", "ベアーver2", "スーパーケロ", "ハイパーピヨ", "ラビオー", "スーパーパオーン", "パンダの王子", "王者ライオン", //41~50
		"", "", "", "" };
	string[] nameE = { "Ratty", "Pen", "Whalie", "Rhino", "Tiga",//0~4
		"Monk", "Hippie", "Sealie", "Mr. Bark", "Piglet", "Teddy", "Croak", "Chick", "Rabi", "Ellie", "PanPan", "Leo", // 5~16
		"Amazing Ratty", "Amazing Pen", "Amazing Whalie", "Amazing Rhino", "Amazing Tiga", //17~21
		"Amazing Monk", "Amazing Hippie", "Amazing Sealie", "Amazing Mr. Bark", "Amazing Piglet", "Amazing Teddy", "Amazing Croak",//22~28
		"Amazing Chick", "Amazing Rabi", "Amazing Ellie", "Amazing PanPan", "Amazing Leo",//29~33
		"Ratty's Land", "Emperor Pen", "Whalie's World", "Genius Rhino", "Mister Tiga", "Divine Monk", "Awesome Hippie", // 34~40
		"Cool Sealie", "Great Mr. Bark", "Piglet Ruler", "Teddy²", "Super Croak", "Hyper Chick", "Rabiollo", "Glorious Ellie", "Prince PanPan", "Leo King", //41~50
		"", "", "", "" };
	
	//===============================================================================================  START
	void Start () {
		
	}
	
	//===============================================================================================  UPDATE
	void Update () {
	}
	
	//カードクリックしたらカードを変更する
	public void cardClick(GameObject obj){
		// Card slot objects are named "1" to "51" (viewCardPanel finds them by i+1), so
		// subtracting one gives the card index: slot "12" selects card 11. A name that is not a
		// number makes int.Parse throw.
		int cardNum = (int.Parse(obj.name) -1 );
		Debug.Log(cardNum);
		//カードセットしているカードはセットされたカードに変更する
		if(GM.cardCollection[cardNum] == 1){
			// Unowned cards are ignored; only an owned card plays the sound, becomes equipped and
			// is redrawn in the large view.
			AudioSource.PlayClipAtPoint(piyon,transform.position);
			GM.nowEquipCard = cardNum;
			changeBigCard ();
		}
	}
	
	//大きく表示しているカードイメージがクリックされた時、カードを取り替える
	public void changeBigCard(){
		
		// The value 99 takes this branch, which blanks the description and hides exp without
		// indexing any of the tables.
		if(GM.nowEquipCard == 99)
		{
			cardDescription.text = "";
			
			exp.active = false;
		}
		else
		{
			//ｶｰﾄﾞ合成　開放画像切り替え
			if(GM.cardExp[GM.nowEquipCard] >= GM.MAXEXP){
				// exunlock shows once the equipped card's cardExp reaches GM.MAXEXP.
				exunlock.active = true;
			}else{
				exunlock.active = false;
			}
			
			//ｶｰﾄﾞの経験値ﾊﾞｰ ｶｰﾄﾞの経験値量をparamとして渡す
			float paramB = (float)GM.cardExp[GM.nowEquipCard] / GM.MAXEXP;
			expbar.transform.localScale = new Vector3(paramB,1,1);
			
			//ｶｰﾄﾞ説明文と名前
			
			exp.active = true;


			// Only the exact string "JAPANESE" picks the Japanese tables; any other value shows
			// the English ones.
			if(GM.current_lang == "JAPANESE"){
				cardDescription.text = textJ[GM.nowEquipCard];
				cardName.text = nameJ[GM.nowEquipCard];
				
			}else{
				cardDescription.text = textE[GM.nowEquipCard];
				cardName.text = nameE[GM.nowEquipCard];
			}
			
			
			//ｶｰﾄﾞの性能
			cardItem1.text = cardData[GM.nowEquipCard,1].ToString();
			cardItem2.text = cardData[GM.nowEquipCard,2].ToString();
			cardItem3.text = cardData[GM.nowEquipCard,3].ToString();
			cardItem4.text = cardData[GM.nowEquipCard,4].ToString();
			
			
			//選択されたカードを大きく表示
			UISprite targetCard = equipCard.GetComponent<UISprite> ();
			// Sprites are named by a level of 17 cards and a position in it: index 20 gives
			// 20/17+1 = 2 and 20%17+1 = 4, so "card_lv2_4", and index 0 gives "card_lv1_1".
			targetCard.spriteName = "card_lv"+( ((GM.nowEquipCard/17)+1).ToString()) +"_"+(((GM.nowEquipCard%17)+1).ToString());
		
		}

	}
	
	//カード選択するパネル表示
	public void viewCardPanel(){
		
		
		//ビギナー用 Card
		if(GM.tutrialCard == 0){
			// The tutorial overlay shows while tutrialCard is 0, which lasts until hideCardPanel
			// first sets it to 1.
			cardTutrial2.active=true;
		}
		else{
			cardTutrial2.active=false;
		}
		AudioSource.PlayClipAtPoint(piyon,transform.position);
		// The panel is activated before the loop below because GameObject.Find only returns active
		// objects.
		equipCardPanel.active = true;
		changeBigCard ();
		coinCount.text = GM.coin.ToString();
		
		// Covers indices 0 to 50; owned cards get their face sprite, while unowned slots keep
		// whatever sprite they already have.
		for(int i = 0; i<51; i++){
			if(GM.cardCollection[i] == 1){
				GameObject cardObject = GameObject.Find((i+1).ToString());
				UISprite cardSprite = cardObject.GetComponent<UISprite>();
				cardSprite.spriteName = "card_lv"+( ((i/17)+1).ToString()) +"_"+(((i%17)+1).ToString());
			}
		}
	}
	
	//カード選択するパネル非表示
	public void hideCardPanel(){
		
		//ビギナー用 Card
		cardTutrial2.active=false;
		// Marks the tutorial as seen, so later viewCardPanel calls keep cardTutrial2 hidden.
		GM.tutrialCard = 1;
		
		
		AudioSource.PlayClipAtPoint(piyon,transform.position);
		equipCardPanel.active = false;
	}
	
	
	
	//カードを買う(表示する)
	public void buyNewCard(){
		// Coins are deducted here, before the card is drawn, and nowBuying blocks a second
		// purchase until okClick.
		if(GM.coin >= 100 && nowBuying == false){
			nowBuying = true;
			GM.coin = GM.coin - 100;
			coinCount.text = GM.coin.ToString();
			// Resets the card's position and scale, which the previous purchase's tweens left
			// changed.
			newCard.transform.position = new Vector3(-9.88f,44.74463f,0);
			newCard.transform.localScale = new Vector3(7,7,1);
			AudioSource.PlayClipAtPoint(cash,transform.position);
			// iTween calls viewNewCard by name on this object when the panel finishes moving; each
			// step of the chain is named this way, so renaming a callback method breaks the chain.
			iTween.MoveTo( cardbuyPanel, iTween.Hash("y",35f,"time",0.6f,"oncomplete","viewNewCard","oncompletetarget",gameObject, "easetype",iTween.EaseType.easeOutQuad));
		}
	}
	
	//カードを表示する
	public void viewNewCard(){
		//レベルの高いカードが出る確率を低くする処理
		int randomNum = Random.Range(0,500);
		// Random.Range with ints excludes the upper bound, so randomNum runs 0 to 499: 0–300 (301
		// of 500, about 60%) draws index 1–16, 301–470 (170, 34%) draws 17–33, and 471–499 (29,
		// about 6%) draws 34–50.
		if(randomNum >= 0 && randomNum <= 300){
			getCardnum = Random.Range(1,17);
		}
		else if(randomNum > 300 && randomNum <= 470){
			getCardnum = Random.Range(17,34);
		}
		else{
			getCardnum = Random.Range(34,51);
		}	
		
		//gotタグを出す処理
		if(GM.cardCollection[getCardnum] == 0){
			// newFlag is decided before the card is marked owned; a duplicate only sets its flag
			// to 1 again.
			newFlag = true;
		}else{
			newFlag = false;
		}
		GM.cardCollection[getCardnum] = 1;
		
		UISprite newGetCard = newCard.GetComponent<UISprite>();
		// The card0 sprite shows while the card moves; the drawn card's face is set in
		// viewNewCardDone.
		newGetCard.spriteName = "card0";
		
		iTween.MoveTo( newCard, iTween.Hash("y",55f,"time",0.3f,"oncomplete","viewNewCardDone","oncompletetarget",gameObject, "easetype",iTween.EaseType.easeOutQuad));
		AudioSource.PlayClipAtPoint(paper,transform.position);
		
	}
	
	//カードの拡大縮小
	public void viewNewCardDone(){
		UISprite newGetCard = newCard.GetComponent<UISprite>();
		// Same index-to-sprite naming as changeBigCard, applied to the drawn card.
		newGetCard.spriteName = "card_lv"+( ((getCardnum/17)+1).ToString()) +"_"+(((getCardnum%17)+1).ToString());
		
		// The card is already at y 55 from the previous tween, so this one works as a 0.6 s pause
		// before viewNewCardDone2.
		iTween.MoveTo( newCard, iTween.Hash("y",55f,"time",0.6f,"oncomplete","viewNewCardDone2","oncompletetarget",gameObject, "easetype",iTween.EaseType.easeOutQuad));
	}
	
	//カードの表示
	public void viewNewCardDone2(){
		Vector3 bParticlePos = new Vector3(-10f, 45f,-30.6f);
		Instantiate(bigStarParticle,bParticlePos,Quaternion.identity);
		
		AudioSource.PlayClipAtPoint(byuin,transform.position);
		// This move completes after 0.4 s and calls viewNewCardDone3 while the 0.9 s ScaleTo below
		// is still growing the card to 10.
		iTween.MoveTo( newCard, iTween.Hash("y",45f,"scale",2.5f,"time",0.4f,"oncomplete","viewNewCardDone3","oncompletetarget",gameObject, "easetype",iTween.EaseType.easeOutQuad));
		iTween.ScaleTo( newCard, iTween.Hash("x",10,"y",10,"time",0.9f));
		
	}
	
	public void viewNewCardDone3(){
		okBtn.active = true;
		
		// newLabel appears only for a card that was not owned before this draw.
		if(newFlag){
			newLabel.active=true;
		}
	}
	
	public void okClick(){
		// Clearing nowBuying here is what lets the next buyNewCard call go through.
		nowBuying = false;
		okBtn.active = false;
		newLabel.active = false;
		
		// Slides the buy panel back to y 45.23 with no oncomplete, ending the chain.
		iTween.MoveTo( cardbuyPanel, iTween.Hash("y",45.23f,"time",0.6f, "easetype",iTween.EaseType.easeOutQuad));
	}
	
	
}
