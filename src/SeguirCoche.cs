using UnityEngine;

/// <summary>
/// Level camera. Lvl sends it the car's "target" child; it keeps its offset to the target until the
/// target is gone.
/// </summary>
public class SeguirCoche : MonoBehaviour {
	
	private Transform target;
	private Vector3 offset;
	
	void SetTarget(Transform objetivo){
		target=objetivo;
		offset=transform.position-objetivo.position;
	}
	
	void LateUpdate(){
		if(target!=null){
			transform.position=target.position+offset;
		}
	}
}
