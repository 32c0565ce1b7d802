/*
 * Puts up to ten tagged level buttons into a thirty-slot array, starting at the selected world's
 * offset, and loads the star records. After 0.9 seconds it orders the levels and places their
 * stars.
 */
using UnityEngine;

public partial class Mundo : MonoBehaviour {
	
	public Transform star;
	private string[] estrellas;
	
	private Level[] levels;
	
	private bool activar;
	private float elapsedTime;
	
	// Use this for initialization
	void Start () {
		activar=false;
		levels= new Level[30];
		
		GameObject[] lvl= GameObject.FindGameObjectsWithTag("lvl");		
		int count=0;
		// For "Mundo2" the offset is 10, so slots 10 to 19 are filled in the order
		// FindGameObjectsWithTag returns the objects.
		for(int i=GetWorldCount();i<levels.Length;i++){
			if(count<10){
				levels[i]= lvl[count].GetComponent<Level>();
				count++;
			}
		}
		
		estrellas=GestioArxius.readStringFromFile("mundo1");
		
	}
	
	// Update is called once per frame
	void Update () {
		if(!activar){
			elapsedTime+=Time.deltaTime;
			if(elapsedTime>0.9f){
				
				activar=true;
				OrdenarLevels();
				SetStars();
			}
		}
	} 
	
	public int GetWorldCount(){
		int world=0;
			if(PlayerPrefs.GetString("mundo").Equals("Mundo1")){
				world= 0;
			}
			else if(PlayerPrefs.GetString("mundo").Equals("Mundo2")){
				world= 10;
			}
			else{
				world= 20;
			}
		return world;
	}
}
