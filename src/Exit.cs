/*
 * Quits the application when the first touch begins over this object's GUI texture, or when the
 * object is clicked.
 */
using UnityEngine;

public class Exit : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void Update(){
		if(Input.touchCount>0){
			Touch ptouch = Input.GetTouch(0);
			if (ptouch.phase == TouchPhase.Began) {
				if(this.guiTexture.HitTest(Input.GetTouch(0).position)){
					Application.Quit();
				}
            }
		}
	}
	
	void OnMouseDown(){
			Application.Quit();
	}
}
