using UnityEngine;

public class DestroyParticle : MonoBehaviour {
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void LateUpdate(){

		// Runs in LateUpdate so the object goes only after every particle has died.
		if(!particleSystem.IsAlive()){
			Destroy(gameObject);
		}
	}
	
}
