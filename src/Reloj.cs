/*
 * A clock pickup: when the player touches it, it adds five seconds to the Tiempo clock, plays a
 * sound and removes itself three seconds later.
 */
using UnityEngine;

public class Reloj : MonoBehaviour {
	
	AudioSource sound;

	// Use this for initialization
	void Start () {
		sound=GetComponent<AudioSource>();
	}
	
	void OnTriggerEnter(Collider other) {
		
		
		
		
		if(other.gameObject.tag=="Player"){
			
			// Disabling the collider at once stops further contacts from adding time again.
			GetComponent<BoxCollider>().enabled=false;
			sound.Play();
			GameObject.Find("Tiempo").SendMessage("AddTime",5);
			Destroy(gameObject,3);
			
		}
	
	}//fi
	
	
}
