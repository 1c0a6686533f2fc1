using UnityEngine;

public class Destroy : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Removes any object entering this trigger, whatever its kind.
	/// </summary>
	void OnTriggerEnter(Collider other){
		Destroy (other.gameObject);
	}
}
