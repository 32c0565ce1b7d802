/*
 * Glides the camera sideways toward the "MilitarJeep" object and shows that car as selected when
 * pressed. The static flag_move is shared with MoveRight: each press clears the other class's
 * flag, so only one glide runs, and Move runs every frame. The root shrinks on a press and gets
 * its size back after 0.3 seconds.
 */
using UnityEngine;

public class MoveLeft : MonoBehaviour {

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

					MoveRight.flag_move=false;			
					posEnd = GameObject.Find("MilitarJeep").transform.position;				
					// Only x is taken from the target, so the camera keeps its own height and
					// depth.
					posEnd=new Vector3(posEnd.x,Camera.main.transform.position.y,Camera.main.transform.position.z);
					flag_move=true;
					
					CarSelected cs= GameObject.Find("CarSelected").GetComponent<CarSelected>();
					// ChangueTexture picks the military texture for any text other than "jeep".
					cs.ChangueTexture("militar jeep");
							
					sound.Play();

					transform.root.localScale= new Vector3(transform.root.localScale.x-0.01f,transform.root.localScale.y-0.01f,transform.root.localScale.z);
					isButtonPressed=true;
				}
			}
		}
		
		if(isButtonPressed){
			elapsedTime+=Time.deltaTime;
			if(elapsedTime>0.3f){

				// The root's scale, which the press shrank, is restored.
				transform.root.localScale=actualScale;
				elapsedTime=0f;
				isButtonPressed=false;
			}
		}
	}
	
	void OnMouseDown() {
		MoveRight.flag_move=false;   
		posEnd = GameObject.Find("MilitarJeep").transform.position;	
		posEnd=new Vector3(posEnd.x,Camera.main.transform.position.y,Camera.main.transform.position.z);
		flag_move=true;
		CarSelected cs= GameObject.Find("CarSelected").GetComponent<CarSelected>();
		cs.ChangueTexture("militar jeep");					
		sound.Play();

		transform.root.localScale= new Vector3(transform.root.localScale.x-0.01f,transform.root.localScale.y-0.01f,transform.root.localScale.z);
		isButtonPressed=true;
	}
	
	private void Move(){
		if(flag_move){
			// Each frame Lerp covers 2·deltaTime of the remaining gap, about 3% at 60 fps, so the
			// camera slows as it nears the car and keeps moving while the flag is set.
			Camera.main.transform.position=Vector3.Lerp(Camera.main.transform.position,posEnd,2 * Time.deltaTime);
		}
	}
}
