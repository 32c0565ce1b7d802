using UnityEngine;

/// <summary>
/// The fields are declared but Start leaves them unset.
/// </summary>
public class CenterText : MonoBehaviour {
	
	private float sizeScreen;
	private float sizeText;
	private float posx;

	// Use this for initialization
	void Start () {
	
	}
}
