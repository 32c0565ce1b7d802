/*
 * Centres its text on screen, then at once opens the scene whose name is stored under
 * "selected_lvl".
 */
using UnityEngine;

public class Loading : MonoBehaviour {
	
	private string selected_lvl;
	private float posx;
	private float posy;

	private Rect rect;
	
	// Use this for initialization
	void Start () {
		rect = guiText.GetScreenRect();
		// Subtracts half the text's share of the screen from the centre, so a 200 px text on an
		// 800 px screen gives 0.375.
		posx=0.5f - rect.width*100/Screen.width / 100*0.5f;
		posy=0.5f - rect.height*100/Screen.height / 100*0.5f;
		
		
		transform.position=new Vector3(posx,posy,0);
		
		selected_lvl=PlayerPrefs.GetString("selected_lvl");
		Debug.Log(selected_lvl);
		Application.LoadLevel(selected_lvl);

	}

}
