/*
 * When touched or clicked, plays its first audio source, stores "MenuPrincipal" as the target
 * scene and shrinks the root slightly as press feedback. After 0.3 seconds it loads the Loading
 * scene, which opens the stored target.
 */
using UnityEngine;

public class MenuButton : MonoBehaviour {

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
		if(Input.touchCount>0){
			Touch ptouch = Input.GetTouch(0);
			if (ptouch.phase == TouchPhase.Began) {
				if(this.guiTexture.HitTest(Input.GetTouch(0).position)){
					asources[0].Play();
					PlayerPrefs.SetString("selected_lvl","MenuPrincipal");
					transform.root.localScale= new Vector3(transform.root.localScale.x-0.01f,transform.root.localScale.y-0.01f,transform.root.localScale.z);
					isButtonPressed=true;
				}
			}
		}
		if(isButtonPressed){
			elapsedTime+=Time.deltaTime;
			if(elapsedTime>0.3f){
				// The Loading scene reads selected_lvl, so that key must be written before this
				// point.
				Application.LoadLevel("Loading");
			}
		}
	}
	void OnMouseDown(){
		asources[0].Play();
		PlayerPrefs.SetString("selected_lvl","MenuPrincipal");
		transform.root.localScale= new Vector3(transform.root.localScale.x-0.01f,transform.root.localScale.y-0.01f,transform.root.localScale.z);
		isButtonPressed=true;
	}
}
