using UnityEngine;

/// <summary>
/// Collects the tagged level buttons and, 0.5 seconds after start, orders them by number_level. It
/// then reads the saved record lines and draws as many star copies under each button as its line
/// records.
/// </summary>
public class Mundo1 : MonoBehaviour {

	public Transform star;
	private string[] estrellas;
		
	private Level[] levels;
	
	private bool activar;
	private float elapsedTime;
	
	// Use this for initialization
	void Start () {
		activar=false;
		levels= new Level[10];
	
		GameObject[] lvl= GameObject.FindGameObjectsWithTag("lvl");
		for(int i=0;i<lvl.Length;i++){
			levels[i]= lvl[i].GetComponent<Level>();
		}
		estrellas=GestioArxius.readStringFromFile("mundo1");

	}
	
	// Update is called once per frame
	void Update () {
		if(!activar){
			elapsedTime+=Time.deltaTime;
			if(elapsedTime>0.5f){
		
				activar=true;
				OrdenarLevels();
				SetStars();
			}
		}
	} 
	
	public void SetStars(){
		for(int i=0;i<levels.Length;i++){
			string s =estrellas[i];
			int index= s.IndexOf(":");
			// For "level 3 :2 ", the text after the colon is "2 ", and int.Parse accepts the
			// trailing space.
			int num= int.Parse(s.Substring(index+1));
			levels[i].estrellas=num;
			for(int j=0;j<num;j++){
				// Stars sit 0.05 below the button and 0.05 apart, starting 0.05 to its left, so
				// three stars land at offsets -0.05, 0 and 0.05.
				Vector3 newPos= new Vector3(-0.05f+levels[i].transform.position.x+0.05f*j,levels[i].transform.position.y-0.05f,2);
				Instantiate(star,newPos,levels[i].transform.rotation);
			}
		}
	}
	
	public void OrdenarLevels(){
		Level old = null;
		
		for(int i=0;i<levels.Length;i++){
			for(int j=0;j<levels.Length;j++){
				// Swapping whenever levels[i] is below levels[j], over all pairs, leaves the array
				// in ascending order.
				if(levels[i].number_level<levels[j].number_level){
					old=levels[i];
					levels[i]=levels[j];
					levels[j]=old;
				}
			}
		}
	}
}
