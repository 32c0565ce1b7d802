using UnityEngine;

using Plugins.Admob;

using Assets.Appodeal.Scripts;

using AirpushPlugin;

/// <summary>
/// Main menu. It starts the ad plugins and reacts to taps on the 3D buttons through a raycast.
/// </summary>
public class MenuPrincipalButtons : MonoBehaviour {
	
	
	/// <summary>
	/// OnEnable runs before Start, so the plugins are initialised before Start's banner and
	/// interstitial calls.
	/// </summary>
	void OnEnable(){
		//Inicialitzem el Plugin de ADS
		//iniciem Admob
		
		AdmobPlugin.Init("ca-app-pub-0000000000000000/0000000000","ca-app-pub-0000000000000000/1111111111");
		
		//Init Appodeal
		const string appKey = "YOUR_APPODEAL_APP_KEY";
        Appodeal.initialize(appKey);
		
		//Init Airpush
		Airpush.Init();
	}
	
	// Use this for initialization
	void Start () {
		AdmobPlugin.DestroyBanner();

		AdmobPlugin.LoadInterstitial();
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
		
		
		if(Input.touchCount>0 && Input.GetTouch(0).phase==TouchPhase.Began){
			
			
			RaycastHit hit;
			
			// The first touch is tested only on the frame it begins.
			Ray ray=Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
			//fem el raycast per trobarns amb el botó que hem clicat
	
			if(!Physics.Raycast(ray,out hit)){
				return;
			}
		
			//obtenim el tag del botó apretat			
			if(hit.transform.tag=="play3d"){
				PlayerPrefs.SetString("selected_lvl","Pantalla Mundos");
				Application.LoadLevel("Loading");
			}else if(hit.transform.tag=="moregames3d"){
				Application.OpenURL("market://search?q=pub:\"Tortebex%20Games\"");
			}else if(hit.transform.tag=="exit3d"){
			Application.Quit();
			}
					
			
						
			
		}//if
	
	}//Update
}
