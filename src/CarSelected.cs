using UnityEngine;

public class CarSelected : MonoBehaviour {

	public Texture2D jeep;
	public Texture2D militar;
	
	// Use this for initialization
	void Start () {
		// The militar texture is shown until a move button calls ChangueTexture.
		guiTexture.texture=militar;
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Any value other than exactly "jeep" selects the militar texture, including the "militar
	/// jeep" string that MoveLeft passes.
	/// </summary>
	public void ChangueTexture(string coche){
		if(coche.Equals("jeep")){
			guiTexture.texture=jeep;
		}
		else{
			guiTexture.texture=militar;
		}
	}
}
