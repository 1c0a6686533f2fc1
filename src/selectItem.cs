/*
 * Runs a three-item shop: setItemShop shows, for each item, a buy, can't-buy or sold-out object
 * and the count held, and the click handlers spend coins and refresh the display.
 */
using UnityEngine;

public class selectItem : MonoBehaviour {
	public UILabel buy1Panel;  
	public UILabel buy2Panel;  
	public UILabel buy3Panel;  

	public GameObject buy1;
	public GameObject buy2;
	public GameObject buy3;

	public GameObject soldout1;
	public GameObject soldout2;
	public GameObject soldout3;
	
	public GameObject notbuy1;
	public GameObject notbuy2;
	public GameObject notbuy3;

	public UILabel coinPanel;  
	public GameObject GC;
	public AudioClip cash;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void setItemShop() {
		if (GM.coin >= 80) {
			notbuy1.active=false;
			buy1.active=true;
		} else {
			notbuy1.active=true;
			buy1.active=false;
		}
		
		if (GM.coin >= 100) {
			notbuy2.active=false;
			buy2.active=true;
		} else {
			notbuy2.active=true;
			buy2.active=false;
		}
		
		if (GM.coin >= 50) {
			notbuy3.active=false;
			buy3.active=true;
		} else {
			notbuy3.active=true;
			buy3.active=false;
		}
		
		// The held count adds purchases to the equipped card's value in columns 1 to 3 of
		// cardData, capped at 3. For example, 2 bought plus 1 from the card gives 3, which shows
		// as sold out.
		int t1=GM.itemNumber1count+(int)cardSelectController.cardData[GM.nowEquipCard,1];
		int t2=GM.itemNumber2count+(int)cardSelectController.cardData[GM.nowEquipCard,2];
		int t3=GM.itemNumber3count+(int)cardSelectController.cardData[GM.nowEquipCard,3];
		
		if (t1 > 3)
			t1 = 3;
		if (t2 > 3)
			t2 = 3;
		if (t3 > 3)
			t3 = 3;
		
		// Sold out overrides the coin check above and hides both buy states.
		if (t1 == 3) {
			soldout1.active=true;
			notbuy1.active=false;
			buy1.active=false;
		} else {
			soldout1.active=false;
		}
		
		if (t2 == 3) {
			soldout2.active=true;
			notbuy2.active=false;
			buy2.active=false;
		} else {
			soldout2.active=false;
		}
		
		if (t3 == 3) {
			soldout3.active=true;
			notbuy3.active=false;
			buy3.active=false;
		} else {
			soldout3.active=false;
		}
		
		buy1Panel.text = t1.ToString();
		buy2Panel.text = t2.ToString();
		buy3Panel.text = t3.ToString();
		coinPanel.text = GM.coin.ToString();
		
	}
	
	public void buy1click() {
		if (!GM.gamePauseBtn && !GM.gamePause){
			// Prices are 80, 100 and 50 and must match setItemShop. The cap of 3 holds only
			// because the buy objects are hidden, since these handlers check just coins and pause
			// flags.
			if (GM.coin >= 80) {
				AudioSource.PlayClipAtPoint (cash, transform.position);
				GM.coin-=80;
				GM.itemNumber1count++;
				setItemShop();
				coinPanel.text=GM.coin.ToString();
			}
		}
	}
	
	public void buy2click() {
		if (!GM.gamePauseBtn && !GM.gamePause){
			if (GM.coin >= 100) {
				AudioSource.PlayClipAtPoint (cash, transform.position);
				GM.coin-=100;
				GM.itemNumber2count++;
				setItemShop();
				coinPanel.text=GM.coin.ToString();
			}
		}
	}
	
	public void buy3click() {
		if (!GM.gamePauseBtn && !GM.gamePause){
			if (GM.coin >= 50) {
				AudioSource.PlayClipAtPoint (cash, transform.position);
				GM.coin-=50;
				GM.itemNumber3count++;
				setItemShop();
				coinPanel.text=GM.coin.ToString();
			}
		}
	}
}
