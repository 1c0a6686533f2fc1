/*
 * Shows one animal as a cell of an 8-by-8 texture sheet. Create stores an item code, then Start
 * turns that code, or a random roll when it is zero, into animalKind and sets the texture offset.
 * Tapped freezes the body and plays a grow-then-shrink tween. Create must run before Start.
 */
using UnityEngine;

public class Animal : MonoBehaviour {

	private int itemCode;
	public int animalKind;
	private Vector2 animalUV;
	public int animalCount;
	public bool bigAnimal;
	private float animalTimer;
	private int lvKind;
	/// <summary>
	/// Must be called before Start, because Start reads itemCode to pick the kind.
	/// </summary>
	public void Create(int itemkind){
		itemCode =itemkind;
	}

	// Use this for initialization
	void Start ()
	{
		animalCount = 0;
		animalTimer=0.0f;
		if (itemCode !=0){
			if(itemCode>100){
				animalKind = itemCode-100;
			}else if(itemCode == 99){
				// Integer Random.Range excludes its upper bound, so this is a 1-in-14 roll over
				// 0..13. It also needs column 5 of the equipped card's row in cardData to be 0;
				// otherwise the kind is 17..21.
				if(Random.Range(0,14)==1 && cardSelectController.cardData[GM.nowEquipCard,5]==0){
					animalKind=27;
				}else{
					animalKind = Random.Range(0,5)+17;
				}
			}else{
				animalKind = itemCode;
			}
		}else{
			if(Random.Range(0,3)==1){
				animalKind=Random.Range(0,3);
			}else{
				if(GM.gameMode != 4){
					lvKind = GM.MAXANIMAL;
				}else{
					// Mode 4 caps the pool at level+4 but never above MAXANIMAL, so level 3 gives
					// kinds 0..7.
					lvKind = GM.level+4<GM.MAXANIMAL?GM.level+4:GM.MAXANIMAL;
				}
				animalKind=Random.Range(0,lvKind+1);
			}
		}
		if(GM.gameMode <2 ){
			lvKind = GM.MAXANIMAL;
		}
		// Each cell is 0.125 wide and rows count down from the top, so kind 10 gives column 2, row
		// 1 and offset (0.25, 0.75).
		animalUV = new Vector2(0.125f* (animalKind%8),1.0F - (((animalKind/8)+1) * 0.125f));
		renderer.material.SetTextureOffset("_MainTex",animalUV);
	}

	// Update is called once per frame
	void Update ()
	{

		// Only kind 99, reached through item code 199, animates: every 0.05s it steps a frame
		// counter up to lvKind, then wraps to 0.
		if(animalKind ==99){
			animalTimer+=Time.deltaTime;
			if(animalTimer >0.05f){

				animalCount = (animalCount<lvKind)? animalCount+1:0;
				animalUV = new Vector2(0.125f* (animalCount%8),1.0F - (((animalCount/8)+1) * 0.125f));
				renderer.material.SetTextureOffset("_MainTex",animalUV);
				animalTimer = 0.0f;
			}

		}



	}


	public void Tapped(){
		// Same cell shifted down 0.5, four rows, which holds the tapped image.
		animalUV = new Vector2(0.125f* (animalKind%8),1.0F - (((animalKind/8)+1) * 0.125f)-0.5f);
		renderer.material.SetTextureOffset("_MainTex",animalUV);
		gameObject.collider.enabled=false;
		gameObject.rigidbody.Sleep();
		gameObject.rigidbody.velocity = Vector3.zero;
		gameObject.rigidbody.angularVelocity = Vector3.zero;
		gameObject.transform.localPosition = new Vector3(transform.position.x,transform.position.y,-8.7f);
		// Both axes grow from the x scale. When this 0.05s tween ends, iTween calls
		// CompleteHandler, which shrinks the animal to 0.1.
		iTween.ScaleTo( gameObject, iTween.Hash( "x", gameObject.transform.lossyScale.x*1.5f,"y", gameObject.transform.lossyScale.x*1.5f, "time", 0.05f,"oncomplete","CompleteHandler","easetype", iTween.EaseType.easeInQuad));
	}

	public void destroyMe(){
		Tapped ();
	}

	public void CompleteHandler() {
		iTween.ScaleTo( gameObject, iTween.Hash( "x", 0.1f,"y", 0.1f, "time", 0.5f,"easetype", iTween.EaseType.easeInQuad));
	}


}
