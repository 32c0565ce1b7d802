/*
 * Acts as a world-choice button. A touch or click stores the object's own name under "mundo" and
 * "Select car" as the next scene, plays a sound and shrinks the root. After 0.3 seconds it loads
 * the Loading scene.
 */
using UnityEngine;

public class Stage : MonoBehaviour {

	private float elapsedTime;
	private bool isButtonPressed;

	private AudioSource sound;
	
	// Use this for initialization
	void Start () {
		elapsedTime=0f;
		isButtonPressed=false;

		sound = this.GetComponent<AudioSource>();
	}
	// Update is called once per frame
	void Update () {
		if(Input.touchCount>0){
			Touch ptouch = Input.GetTouch(0);
			if (ptouch.phase == TouchPhase.Began) {
				if(this.guiTexture.HitTest(Input.GetTouch(0).position)){				
					sound.Play();	
				
					SelectStage(this.transform.name);
					transform.root.localScale= new Vector3(transform.root.localScale.x-0.01f,transform.root.localScale.y-0.01f,transform.root.localScale.z);
					isButtonPressed=true;
				}
			}
		}
		if(isButtonPressed){
			elapsedTime+=Time.deltaTime;
			if(elapsedTime>0.3f){
				Application.LoadLevel("Loading");
			}
		}
	}

	void OnMouseDown(){
		sound.Play();	
	
		SelectStage(this.transform.name);
		transform.root.localScale= new Vector3(transform.root.localScale.x-0.01f,transform.root.localScale.y-0.01f,transform.root.localScale.z);
		isButtonPressed=true;
	}
	
	private void SelectStage(string world){
		// The name must match "Mundo1" or "Mundo2" for Mundo and StartGame to tell the worlds
		// apart, and any other name counts as the third world.
		PlayerPrefs.SetString("mundo",world);
		PlayerPrefs.SetString("selected_lvl","Select car");
	}
}
