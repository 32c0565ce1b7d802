using UnityEngine;

/// <summary>
/// Level countdown. It shows the time left as text and a bar, colours the text by time left, and
/// loads the world's level menu when time runs out.
/// </summary>
public class Tiempo : MonoBehaviour {
	
	public Material rojo;
	public Material naranja;
	public Material verde;
	
	public float timeToFinish;
	private float timePased;	
	private bool isTimeEnable;
	float progress;
	
	private static int TOTAL_TIME;
	
	public Texture2D progressBarEmpty;
	public Texture2D progressBarFull;
	
	//cordenades de la posicio en pixeles de la barra
	Vector2 pos = new Vector2(40,50);
	//tamaño de la barra
	Vector2 size = new Vector2(150,15);
	
	// Use this for initialization
	void Start () {
		
		// TOTAL_TIME keeps the starting time, so clock pickups can push progress above 1, and the
		// drawn fill is capped by Clamp01.
		TOTAL_TIME=SetTotalTime();
		
		timeToFinish=SetTotalTime();
		isTimeEnable=true;
		//obtenim la proporcio del tamany en aquell moment
		float prx=pos.x/Screen.width;
		// Converts pixels to 0 to 1 screen coordinates with y flipped, 20 pixels above the bar. A
		// y of 50 on an 800 pixel screen gives 0.9625.
		float pry=1-(pos.y-20)/Screen.height;
		transform.position=new Vector3(prx,pry,1);
			
		
	}
	
	// Update is called once per frame
	void Update () {
		if(isTimeEnable){
			timeToFinish-=Time.deltaTime;
			
			progress=timeToFinish/TOTAL_TIME;
			
			
			// "#.##" drops the leading zero, so half a second shows as ".5".
			guiText.text="Time "+timeToFinish.ToString("#.##");
			
			//COnrolem quin material toca segons el temps
			
			if(timeToFinish>40){
				CheckMaterial(verde);	
			}else if(timeToFinish<=40 && timeToFinish>20){
				CheckMaterial(naranja);	
			}else if(timeToFinish<=20 && timeToFinish>0){
				CheckMaterial(rojo);	
			}else{
				
				
				SetStage();
				
			}//else
			
		}//if
	}
	
	private void SetStage(){
		
		if(PlayerPrefs.GetString("mundo").Equals("Mundo1")){
			Application.LoadLevel("levels");
		}else if(PlayerPrefs.GetString("mundo").Equals("Mundo2")){
			Application.LoadLevel("levels2");
		}else{
			Application.LoadLevel("levels3");
		}	
		
	}//SetStage
	
	private int SetTotalTime(){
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
	
	/**
	
	método que compueba que el material de texto sea el requerido
	
	*/
	private void CheckMaterial(Material mat){
		// Comparing first means the material is only reassigned when the band changes.
		if(!guiText.material.Equals(mat)){
			ApplyMaterial(mat);	
		}
		
	}
	
	/**
		Aplica el material al guiText
	
	*/
	private void ApplyMaterial(Material mat){
		guiText.material=mat;
			
	}//ApplyMaterial
	
	
	//método para activar desactivar la lógica del tiempo
	public void SetTimeEnable(bool setEnableDisable){
		isTimeEnable=setEnableDisable;
		
	}//SetTimeEnable
	
	//añade el Tiempo que se le mande a el Tiempo de el jugador
	public void AddTime(int secons){
		// Clock pickups send 5 seconds here, and the total has no upper limit.
		timeToFinish+=secons;
		
	}//AddTime
	
	public void SetTime(float time){
		// Restart sets the world's full time here; TOTAL_TIME stays unchanged.
		timeToFinish=time;
	}
	
	
	
	//PINTAR la textura de la barra d tiempo
	void OnGUI() {
		//draw textura
		GUI.DrawTexture(new Rect(pos.x,pos.y,size.x,size.y),progressBarEmpty);
		GUI.DrawTexture(new Rect(pos.x,pos.y,size.x*Mathf.Clamp01(progress),size.y),progressBarFull);
		
	}
	
	
}
