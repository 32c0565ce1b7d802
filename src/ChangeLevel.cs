/*
 * Runs the end-of-level sequence when the player enters this trigger. It shows the finish screen,
 * removes the driving controls, saves progress, rates the run by the time left, and then reveals
 * the earned stars one every half second. Update drives two timers that the trigger starts: one
 * for revealing the stars and one that loads the Loading scene after five seconds. Progress is
 * read from the static level names set by Lvl and from the clock on the Tiempo object.
 */
using UnityEngine;

public class ChangeLevel : MonoBehaviour {
	
	public Transform star;
	public Transform pantFinal;
	public Transform fondoEstrellas;
	public Transform container;
	public GameObject freno;
	public GameObject acelerador;
	
	private float elapsedTime;
	private float elapsedTimeDrawStar;
	private bool isTimeActive;
	/// <summary>
	/// Set on the first player entry so the finish sequence runs once, even if the trigger fires
	/// again.
	/// </summary>
	private bool isFinalizacion;
	private bool isDrawStars;
	private int numStars;
	private int contador;
	private AudioSource cheers;
	
	
	

	// Use this for initialization
	void Start () {
		isTimeActive=false;
		isFinalizacion=false;
		isDrawStars=false;
		contador=0;
		cheers=GetComponent<AudioSource>();
	
	}
	
	void Update(){
		if(isTimeActive){
			elapsedTime+=Time.deltaTime;
			// Once five seconds have passed, the scene loads and the flag is cleared so the load
			// is not requested again on every frame.
			if(elapsedTime>5){
				CambiarLevel();
				isTimeActive=false;
			}
		}
		
		if(isDrawStars){
			elapsedTimeDrawStar+=Time.deltaTime;
			
			if(contador<numStars){
				
				if(elapsedTimeDrawStar>0.5f){
					// The x position steps by 0.1 from 0.4, so three stars land at 0.4, 0.5 and
					// 0.6.
					Vector3 pos=new Vector3(0.4f+contador*0.1f,0.254f,2);
					DrawStar(pos);
					contador++;
					elapsedTimeDrawStar=0;
				}
			}else{
				isDrawStars=false;
			}
		
		
		}
	}
	
	void OnTriggerEnter(Collider other) {
		
		
		if(other.gameObject.tag=="Player" &&!isFinalizacion){
			PantallaFinalizacion();
			isFinalizacion=true;
			isTimeActive=true;
			//contemplem que es el 3r mon ja que tenim una part mes travessable
			if(PlayerPrefs.GetString("mundo").Equals("Mundo3")){
				Transform contenedor= Instantiate(container) as Transform;
				contenedor.transform.position=new Vector3(236.2f,-2.36f,244.1f);
			}else{
				Instantiate(container,new Vector3(235.27f,-0.1122093f,240.5509f),transform.rotation);
			}//else
		}//if
	}//fin0
	
	private void PantallaFinalizacion(){
		cheers.Play();
		Destroy(freno);
		Destroy(acelerador);
		Destroy(GameObject.Find ("Restart"));
		Vector3 posPant=new Vector3(0.5f,0.55f,0);
		Instantiate(pantFinal,posPant,transform.rotation);
		Vector3 posFondo=new Vector3(0.5f,0.25f,0);
		Instantiate(fondoEstrellas,posFondo,transform.rotation);
		Destroy(GameObject.FindGameObjectWithTag("Player"));
		Destroy(GameObject.Find ("CuentaRevoluciones"));
		
		// Stopping the clock here freezes timeToFinish, which CalcularEstrellas reads below for
		// the rating.
		GameObject.Find("Tiempo").SendMessage("SetTimeEnable",false);
		
		//calculo del seguent lvl
		string sequentLvl=Lvl.nextLvl;
		
		//comprovem que es el mateix que tenim guardat al fitxer de preferencies
		string lvlSave=PlayerPrefs.GetString("level_pased","Lvl1" );
		
		// The saved level only moves forward when the level just finished is the furthest one
		// saved; replaying an earlier level leaves it unchanged.
		if(Lvl.currentLvl.Equals(lvlSave)){
			//guardem a les preferencies el lvl que toca en el proxim joc
			//aqui determinem quin es el ultim nivell temporal
			PlayerPrefs.SetString("level_pased",sequentLvl);
		}//if
		
		//guardar fitxer de informacio partis de GestioArxius
		
		int estat=int.Parse(Lvl.currentLvl.Substring(3));
		
		string num_stars=CalcularEstrellas();
			
		DrawStars(num_stars);
		
		// For Lvl4 with three stars the line reads "level 4 :3" and replaces line index 3.
		string line="level "+estat+" :"+ num_stars;
		
		//substituim la linia
		GestioArxius.ReplaceLine(line,estat-1,"mundo1");
		
		SetStage();
		
	
		Camera.main.transform.position=new Vector3(235.68f,4.74826f,229.9974f);
		Camera.main.transform.rotation=transform.rotation;
		
	}
	
	private void SetStage(){
		
		if(PlayerPrefs.GetString("mundo").Equals("Mundo1")){
			PlayerPrefs.SetString("selected_lvl","Levels");			
		}else if(PlayerPrefs.GetString("mundo").Equals("Mundo2")){
			PlayerPrefs.SetString("selected_lvl","Levels2");			
		}else{
			PlayerPrefs.SetString("selected_lvl","Levels3");			
		}
		
	}
	
	private void CambiarLevel(){
		Application.LoadLevel("Loading");	
	}
	
	
	/// <summary>
	/// Three stars for 30 or more seconds left, two for 20 up to 30, and one for anything lower;
	/// for example, 25.4 gives "2".
	/// </summary>
	private string CalcularEstrellas(){
		string valor=null;
		float tiempo=GameObject.Find("Tiempo").GetComponent<Tiempo>().timeToFinish;
		
		
		if(tiempo>=30){
			valor="3";		
		}else if(tiempo>=20 && tiempo<30){
			valor="2";
		}else{
			valor="1";
		}
		
		return valor;
		
	}
	
	/// <summary>
	/// Only stores the count and starts the reveal; Update then spawns the stars one at a time.
	/// </summary>
	public void DrawStars(string num){
		
		//passem el valor del string
		numStars=int.Parse(num);
		isDrawStars=true;
		
	}//DrawStars
	
	private void DrawStar(Vector3 pos){
	
		Transform estrella= Instantiate(star,pos,transform.rotation) as Transform;
		// Passes the 1-based star index so the star can pick where its particles appear.
		estrella.GetComponent<Estrella2>().PosStar(contador+1);
		
		
		
	}	
	
	
	
}
