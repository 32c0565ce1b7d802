using UnityEngine;

public class Rotacion : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Spins in place about world up at 20 degrees per second.
		transform.RotateAround(transform.position,Vector3.up, 20*Time.deltaTime);
	}
}
