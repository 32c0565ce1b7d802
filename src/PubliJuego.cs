/*
 * Removes any banner and preloads an interstitial ad when the scene starts.
 */
using UnityEngine;
using Plugins.Admob;

public class PubliJuego : MonoBehaviour{
	
	// Use this for initialization
	void Start () {
		AdmobPlugin.DestroyBanner();
		AdmobPlugin.LoadInterstitial();		
	}
	
	private void AddClicked()
	{

	}
}
