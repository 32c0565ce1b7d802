/*
 * Works like MoveLeft but for the "Jeep" object. A press clears MoveLeft.flag_move, aims the
 * camera at the jeep's x and switches the selected-car texture to the jeep. It also plays a sound
 * and shrinks the root for 0.3 seconds.
 */
using UnityEngine;

public class MoveRight : MonoBehaviour {

	public static bool flag_move;
	
	private Vector3 posEnd;
	private float elapsedTime;
	private bool isButtonPressed;
	private AudioSource sound;
	private Vector3 actualScale;
	
	// Use this for initialization
	void Start () {
		flag_move=false;
		elapsedTime=0f;
		isButtonPressed=false;

		sound = this.GetComponent<AudioSource>();
		actualScale=transform.root.localScale;

	}
	
	// Update is called once per frame
	void Update () {
		Move();
		if(Input.touchCount>0){
			Touch ptouch = Input.GetTouch(0);
			if (ptouch.phase == TouchPhase.Began) {
				if(this.guiTexture.HitTest(Input.GetTouch(0).position)){	
					// Clearing the other button's flag stops its glide; otherwise both would pull
					// the shared camera toward different targets each frame.
					MoveLeft.flag_move=false;					
					posEnd = GameObject.Find("Jeep").transform.position;
					posEnd=new Vector3(posEnd.x,Camera.main.transform.position.y,Camera.main.transform.position.z);
					flag_move=true;
					
					CarSelected cs= GameObject.Find("CarSelected").GetComponent<CarSelected>();					
					cs.ChangueTexture("jeep");
					sound.Play();
					transform.root.localScale= new Vector3(transform.root.localScale.x-0.01f,transform.root.localScale.y-0.01f,transform.root.localScale.z);
					isButtonPressed=true;
				}
			}
		}
		if(isButtonPressed){
			elapsedTime+=Time.deltaTime;
			if(elapsedTime>0.3f){

				// actualScale was captured in Start, so the root returns to its starting size
				// rather than just growing back by 0.01.
				transform.root.localScale=actualScale;
				elapsedTime=0f;
				isButtonPressed=false;
			}
		}
		
	}

	void OnMouseDown() {
		MoveLeft.flag_move=false;		
		posEnd = GameObject.Find("Jeep").transform.position;
		posEnd=new Vector3(posEnd.x,Camera.main.transform.position.y,Camera.main.transform.position.z);
		flag_move=true;
		
		CarSelected cs= GameObject.Find("CarSelected").GetComponent<CarSelected>();					
		cs.ChangueTexture("jeep");
		sound.Play();
		transform.root.localScale= new Vector3(transform.root.localScale.x-0.01f,transform.root.localScale.y-0.01f,transform.root.localScale.z);
		isButtonPressed=true;
	}
	
	private void Move(){
		if(flag_move){
			// With a deltaTime of 0.02, the camera moves 4% of the remaining distance in that
			// frame.
			Camera.main.transform.position=Vector3.Lerp(Camera.main.transform.position,posEnd,2 * Time.deltaTime);
		}
	}
}
