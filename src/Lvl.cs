using UnityEngine;

/// <summary>
/// Spawns the chosen car at this object's position and sets the static level names that other
/// scripts read.
/// </summary>
public class Lvl : MonoBehaviour {
	
	public Transform Jeep;
	public Transform Matv;
	
	public static string currentLvl;
	public static string nextLvl;
	
	void Start () {
		
		// selected_lvl must be "Lvl" followed by a number. "Lvl4" gives currentLvl Lvl4 and
		// nextLvl Lvl5.
		int level=int.Parse(PlayerPrefs.GetString("selected_lvl").Substring(3));
		
		currentLvl="Lvl"+level;
		level++;
		nextLvl="Lvl"+level;
		
		CreateCar();
		SetCamFar();
		
	}//Start
	
	public void CreateCar(){
		
		Vector3 posSuelo=GameObject.FindGameObjectWithTag("suelo").transform.position;
		//agafem la y del suelo
		float y=posSuelo.y;
		
		//creem el cotxe
		//posem la x i la z del vector
		//sumem i restem per ajustar la posicio del vector de inici
		float x=transform.position.x;
		Vector3 posVol=new Vector3(x,y+2.28238f,transform.position.z);
		Transform transformCar;
		
		// Any value other than Matv spawns the Jeep.
		if(PlayerPrefs.GetString("coche").Equals("Matv")){
			transformCar=Instantiate(Matv,posVol,transform.rotation) as Transform;
		}else{
			transformCar=Instantiate(Jeep,posVol,transform.rotation) as Transform;
		}//else
		
		Camera.main.SendMessage("SetTarget",transformCar.FindChild("target"));
		
	}//CreateCar
	
	private void SetCamFar(){
		
		if(PlayerPrefs.GetString("mundo").Equals("Mundo3")){
			Camera.main.far=350;
		}else{
			Camera.main.far=500;
		}
		
		
	}
	
}
