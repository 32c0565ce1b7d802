/*
 * When touched or clicked, plays its first audio source, stores "Pantalla Mundos" as the scene the
 * Loading scene should open and shrinks the root slightly. After 0.3 seconds it loads the Loading
 * scene.
 */
using UnityEngine;

public class Play : MonoBehaviour {

	private float elapsedTime;
	private bool isButtonPressed;

	private AudioSource[] asources;	
	
	// Use this for initialization
	void Start () {
		elapsedTime=0f;
		isButtonPressed=false;
		asources=this.GetComponents<AudioSource>();
	}
	// Update is called once per frame
	void Update () {
		// Only the first touch counts, and only in its Began phase, so holding or sliding a finger
		// does not press again.
		if(Input.touchCount>0){
			Touch ptouch = Input.GetTouch(0);
			if (ptouch.phase == TouchPhase.Began) {
				if(this.guiTexture.HitTest(Input.GetTouch(0).position)){
					asources[0].Play();
					PlayerPrefs.SetString("selected_lvl","Pantalla Mundos");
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
		asources[0].Play();
		PlayerPrefs.SetString("selected_lvl","Pantalla Mundos");
		transform.root.localScale= new Vector3(transform.root.localScale.x-0.01f,transform.root.localScale.y-0.01f,transform.root.localScale.z);
		isButtonPressed=true;
	}
}
