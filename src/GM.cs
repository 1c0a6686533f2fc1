/*
 * Holds game-wide state as static fields that other scripts read and write directly, such as
 * score, combo, mode, level, event timers and card data. Start is empty, so the values come only
 * from the initializers shown and from other scripts, not from any instance of this component.
 */
using UnityEngine;

public class GM : MonoBehaviour {
	
	public static bool DebugMode =false;
	public static bool ganerate =false;
	public static int level = 0;
	public static int score =0;
	public static int nowTapCount =0;
	/// <summary>
	/// Animal limits kinds specially when this is 4 and resets its frame limit when it is below 2.
	/// </summary>
	public static int gameMode =0;
	public static int combo =0;
	public static float gamePlayTimer = 0.0f;
	public static float nikuEventTimer =0f;
	public static int nikuEventMode;
	public static float smallEventTimer =0f;
	public static int smallEventMode;
	public static float bighollEventTimer =0f;
	public static int bighollEventMode;
	public static float fenceEventTimer =0f;
	public static int fenceEventMode;
	public static float feverEventTimer =0f;
	public static int feverEventMode;
	public static float interval = 0.0f;
	public static float keepinterval = 0.0f;
	public static int maxcombo = 0;
	public static float tutrialStartTime =0f;
	public static float pauseSaveTimescale;
	public static float pauseBtnSaveTimescale;
	public static string VERSION= "2.1";
	public static int coin =0;
	public static int highscore =0;
	public static int today =0;
	public static int todayhighscore =0;


	public static string myIdendifyCode;
	public static int highmaxcombo=0;
	public static int rank1=0,rank2=0,rank3=0;
	
	public static int tutrialView =0;
	
	public static int point =0;
	
	
	public static int MAXEXP = 10000;

	public static int itemNumber1count = 0;
	public static int itemNumber2count = 0;
	public static int itemNumber3count = 0;
	public static int itemNumber4count = 0;

	public static string current_lang=string.Empty;

	public static bool gamePause= false;
	public static bool gamePauseBtn= false;

	public static int tutrialCard =0;
	
	public static string DebugString = string.Empty;
	public static string myname=string.Empty;
	public static float MAXTIME= 30f;

	public static float GAMEINTERVAL = 0.3f;

	/// <summary>
	/// Animal draws kinds from 0 up to and including this value, so 16 gives 17 possible kinds
	/// outside mode 4.
	/// </summary>
	public static int MAXANIMAL = 16;
	
	/// <summary>
	/// Animal uses this as the row index into cardSelectController.cardData when rolling for kind
	/// 27.
	/// </summary>
	public static int nowEquipCard =99;

	public static int highScoreEquipCard =99;
	public static int highMaxcomboEquipCard =99;
	public static int highScoreTodayEquipCard =99;
	/// <summary>
	/// Both card arrays hold 100 entries, so valid indices are 0 to 99.
	/// </summary>
	public static int[] cardCollection =  new int[100];
	public static int[] cardExp =  new int[100];
	
	// Use this for initialization
	void Start () {

	}


}
