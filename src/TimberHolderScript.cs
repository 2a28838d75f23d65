/*
 * Destroys its parent object one second after a player enters its trigger.
 */
using UnityEngine;

public class TimberHolderScript : MonoBehaviour {


	void Start () {
	
	}
	void OnTriggerEnter2D(Collider2D other){
		// This is a substring test, so any tag that contains Player counts.
		if(other.transform.tag.Contains("Player")){
			Destroy (transform.parent.gameObject, 1.0f);
		}
	}

}
