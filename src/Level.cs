/*
 * Acts as one level button that unlocks by comparing its name's number with the saved progress,
 * and when pressed records itself as the scene the Loading scene should open.
 */
using UnityEngine;

public class Level : MonoBehaviour {
	
	public int estrellas;
	public int number_level;
	public GUITexture candado;
	
	private string level_pased;
	private bool isActive;

	private	Vector3 posCandado;
	
	private float elapsedTime;
	private bool isButtonPressed;

	private AudioSource sound;

	// Use this for initialization
	void Start () {
		elapsedTime=0f;
		isButtonPressed=false;
		level_pased = PlayerPrefs.GetString("level_pased","Lvl1");

		// The object name must carry the level number after three characters, so "Lvl7" gives 7; a
		// name in any other form makes int.Parse throw.
		number_level= int.Parse(this.gameObject.name.Substring(3));
		
		sound = this.GetComponent<AudioSource>();

		PonerCandado();
	}
	
	private void PonerCandado(){
		// With the default "Lvl1", only level 1 is active, and level 3 gets a padlock one unit
		// further along z and ignores presses.
		if (number_level> int.Parse(level_pased.Substring(3))) {
			posCandado=new Vector3(this.transform.position.x,this.transform.position.y,this.transform.position.z+1);
			Instantiate(candado,posCandado,this.transform.rotation);
			isActive=false;
		}
		else{
			isActive=true;
		}
	}
	
	// Update is called once per frame
	void Update () {

		if(Input.touchCount>0){
			Touch ptouch = Input.GetTouch(0);
			if (ptouch.phase == TouchPhase.Began) {
				// A touch records the choice and plays the sound but does not set isButtonPressed,
				// so only OnMouseDown starts the delayed load.
				if(this.guiTexture.HitTest(Input.GetTouch(0).position) && isActive){
					PlayerPrefs.SetString("selected_lvl",this.gameObject.name);
					sound.Play();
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
		if(isActive){
			PlayerPrefs.SetString("selected_lvl",this.gameObject.name);
			sound.Play();

			transform.localScale= new Vector3(transform.localScale.x-0.01f,transform.localScale.y-0.01f,transform.localScale.z);
			isButtonPressed=true;
		}
	}
}
