using UnityEngine;

/// <summary>
/// Centres its text across the screen.
/// </summary>
public class CenterText : MonoBehaviour {
	
	private float sizeScreen;
	private float sizeText;
	private float posx;

	// Use this for initialization
	void Start () {
		sizeScreen=Screen.width;
		sizeText=guiText.GetScreenRect().width;
		posx=0.5f - sizeText/sizeScreen*0.5f;
		transform.position=new Vector3(posx,transform.position.y,transform.position.z);
	}
}
