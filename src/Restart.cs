/*
 * A restart button that puts the player back at the Level object's position and rotation and
 * refills the Tiempo clock to the world's full time. It fires on a touch that begins over its GUI
 * texture or on a mouse click.
 */
using UnityEngine;

public class Restart : MonoBehaviour {
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Input.touchCount>0){
			Touch touch=Input.GetTouch(0);
			if(touch.phase==TouchPhase.Began){
			if(guiTexture.HitTest(Input.GetTouch(0).position)){
				GameObject.FindGameObjectWithTag("Player").transform.position=GameObject.Find("Level").transform.position;
				GameObject.FindGameObjectWithTag("Player").transform.rotation=GameObject.Find("Level").transform.rotation;
				//set tiempo
				GameObject.Find("Tiempo").GetComponent<Tiempo>().SetTime(TimmeStage());
				
			}
		}
		}
		
		
		
		
		
		
		
	}
	
	
	void OnMouseDown(){
		
		GameObject.FindGameObjectWithTag("Player").transform.position=GameObject.Find("Level").transform.position;
		GameObject.FindGameObjectWithTag("Player").transform.rotation=GameObject.Find("Level").transform.rotation;
		
		//set tiempo
		GameObject.Find("Tiempo").GetComponent<Tiempo>().SetTime(TimmeStage());

	}
	
	/// <summary>
	/// Uses the same per-world durations as Tiempo: 65 seconds for Mundo1, 80 for Mundo2 and 110
	/// for any other value.
	/// </summary>
	private float TimmeStage(){
		int totalTime=0;
		if(PlayerPrefs.GetString("mundo").Equals("Mundo1")){
			totalTime=65;		
		}else if(PlayerPrefs.GetString("mundo").Equals("Mundo2")){
			totalTime=80;
		}else{
			totalTime=110;
		}
		
		return totalTime;
		
	}
	
}
