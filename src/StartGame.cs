/*
 * Confirms the car choice. A press casts a ray from the camera along world +z and saves the tag of
 * the collider it hits as "coche". It then maps the saved world to a levels scene and loads
 * Loading after 0.3 seconds. If the ray hits nothing, the press does nothing.
 */
using UnityEngine;

public class StartGame : MonoBehaviour {

	private float posx;
	private Rect rect;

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
					RaycastHit hitInfo;
		
					// The ray ignores where the finger touched, so only what lies straight ahead
					// of the camera counts.
					if (Physics.Raycast(Camera.main.transform.position, Vector3.forward, out hitInfo)) {
						
						PlayerPrefs.SetString("coche",hitInfo.collider.tag);	
						SelectLevelsStage();						
						isButtonPressed=true;	
						sound.Play();
						transform.root.localScale= new Vector3(transform.root.localScale.x-0.01f,transform.root.localScale.y-0.01f,transform.root.localScale.z);
					}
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
	void OnMouseDown() {
		RaycastHit hitInfo;
		if (Physics.Raycast(Camera.main.transform.position, Vector3.forward, out hitInfo)) {
			
			PlayerPrefs.SetString("coche",hitInfo.collider.tag);	
			SelectLevelsStage();			
			isButtonPressed=true;	
			sound.Play();
			transform.root.localScale= new Vector3(transform.root.localScale.x-0.01f,transform.root.localScale.y-0.01f,transform.root.localScale.z);
		
		}
		
	}	
	
	private void SelectLevelsStage(){
		if(PlayerPrefs.GetString("mundo").Equals("Mundo1")){
			PlayerPrefs.SetString("selected_lvl","levels");
		}
		else if(PlayerPrefs.GetString("mundo").Equals("Mundo2")){
			PlayerPrefs.SetString("selected_lvl","levels2");
		}
		else{
			// Any value other than "Mundo1" or "Mundo2", including an unset key, leads to
			// "levels3".
			PlayerPrefs.SetString("selected_lvl","levels3");
		}
	}
}
