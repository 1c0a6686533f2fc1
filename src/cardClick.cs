/*
 * Only writes a debug log message when buy1click is called.
 */
using UnityEngine;

public class cardClick : MonoBehaviour {
	
	public void buy1click(GameObject obj){
		Debug.Log("toucvh");
	}
	
}
