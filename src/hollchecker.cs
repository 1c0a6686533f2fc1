/*
 * Reacts to colliders entering this trigger by their Animal kind, only while GM.gameMode is 4.
 * Kinds 17 to 27 go through a switch that plays a voice and extends the timer, bumps an item count
 * or sends messages to GC; kinds 23 to 26 match no case. Other kinds add time, update a combo
 * against the previous kind, send a score and spawn heart particles. lastKind persists between
 * hits, so the combo depends on hit order.
 */
using UnityEngine;

public class hollchecker : MonoBehaviour {
	
	public	GameObject	heartParticle;
	public	GameObject	heartParticle_combo;
	public	GameObject	heartParticle10;
	public	GameObject	starParticle;
	public	GameObject	GC;
	public	GameObject	presentParticle;
	/// <summary>
	/// Starts at 99 so the first hit matches only an entering kind of 99; otherwise it resets combo
	/// to zero.
	/// </summary>
	private	int			lastKind =99;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	//衝突判定-----------------------------------------
	void OnTriggerEnter(Collider other){
		
		int	kind =other.GetComponent<Animal>().animalKind;
		if(GM.gameMode ==4){
			if(kind>=17 && kind<=27){
				switch(kind){
				case 17:
					//時されジカ
					GC.SendMessage("playVoice",3);
					// Adds 8 capped at MAXTIME; e.g. MAXTIME 60 and timer 55 gives 60, not 63.
					if(GM.MAXTIME > GM.gamePlayTimer+8){
						GM.gamePlayTimer+=8;}
					else{
						GM.gamePlayTimer =GM.MAXTIME;
					}
					break;
				case 18:
					//水飴
					GC.SendMessage("playVoice",4);
					GM.itemNumber1count++;
					break;
				case 27:
					GC.SendMessage("playVoice",2);
					GC.SendMessage("destroyOnlyAllAnimal");
					break;
				case 19:
					
					GC.SendMessage("playVoice");
					GC.SendMessage("genarateNkuAnimal");
					break;
				case 20:
					GC.SendMessage("playVoice",4);
					GM.itemNumber2count++;
					break;
				case 21:
					GC.SendMessage("playVoice",4);
					GM.itemNumber3count++;
					break;
				case 22:
					GC.SendMessage("playVoice",4);
					GM.itemNumber4count++;
					break;
				}
			}
			
			else{
			
				// Adds column 6 of the equipped card's row to the timer, capped at MAXTIME the
				// same way.
				if(GM.MAXTIME > GM.gamePlayTimer+cardSelectController.cardData[GM.nowEquipCard,6]){
					GM.gamePlayTimer +=cardSelectController.cardData[GM.nowEquipCard,6];}
				else{
					GM.gamePlayTimer =GM.MAXTIME;
				}
				
				
				if(lastKind ==kind	){
					GM.combo++;
					GC.SendMessage("comboCounter",GM.combo);
					// Every even combo spawns items: combo 10 sends 22, others such as 4 send 99.
					if(GM.combo%2==0){
						if(GM.combo==10){
							GC.SendMessage("genarateItems",22);
						}
						else{
							GC.SendMessage("genarateItems",99);
						}
						GC.SendMessage("playVoice",1);
						genarateItemParticle();
					}
				
					if(GM.combo >GM.maxcombo){
						GM.maxcombo =GM.combo;
					}
				}else{	
					GM.combo =0;
					GC.SendMessage("comboCounter",GM.combo);
				}
			
			
				if(other.GetComponent<Animal>().bigAnimal){
					GC.SendMessage("setScore",10);
					genarateStarParticle(other.gameObject.transform.localPosition,10);
				}
				else{
					GC.SendMessage("setScore",1);
					if(GM.combo>0){
						genarateStarParticle(other.gameObject.transform.localPosition,2);
					}else{
						genarateStarParticle(other.gameObject.transform.localPosition,1);
					}
				}
			}
			// Runs for item kinds too, so an item hit between two equal animals breaks the combo.
			lastKind =	kind;
		}
		
	}
	
	/// <summary>
	/// num 10 spawns the big heart, 1 the plain heart, any other value a combo heart plus a star;
	/// all sit at x scaled by 0.6 on a fixed y and z, turned -90 degrees about x.
	/// </summary>
	void	genarateStarParticle(Vector3 p,int num){
		GameObject heart;
		if(num==10){
			heart=Instantiate(heartParticle10, new Vector3(p.x*0.6f,-4.15f,-0.59f), Quaternion.identity)as GameObject;
			
		}else if(num ==1){
			heart=Instantiate(heartParticle, new Vector3(p.x*0.6f,-4.15f,-0.59f), Quaternion.identity)as GameObject;
		}else{
			heart=Instantiate(heartParticle_combo, new Vector3(p.x*0.6f,-4.15f,-0.59f), Quaternion.identity)as GameObject;
			GameObject star=Instantiate(starParticle, new Vector3(p.x*0.6f,-4.15f,-0.59f), Quaternion.identity)as GameObject;
			star.transform.rotation	=Quaternion.Euler(-90,0,0);
			
		}
		heart.transform.rotation=Quaternion.Euler(-90,0,0);
		
	}
	
	void	genarateItemParticle(){
		
		GameObject present =Instantiate(presentParticle, new Vector3(0,-4.15f,-0.59f), Quaternion.identity)as GameObject;
		present.transform.rotation	=Quaternion.Euler(-90,0,0);
	}
}
