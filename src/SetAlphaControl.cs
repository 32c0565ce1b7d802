/*
 * Dims the on-screen brake or accelerator graphic while it is in use and shows both nearly opaque
 * otherwise. On Android the first touch decides: a touch on the right half fades the accelerator
 * and one on the left half fades the brake. On other platforms the sign of the vertical input axis
 * does the same.
 */
using UnityEngine;

public class SetAlphaControl : MonoBehaviour {
	
	//objecte i camera
	public Transform freno;
	public Transform acelerador;
	
	//accelaracio
	private float ac;
	
	void Update(){
	
		// Once either graphic is destroyed, Unity's null check on its reference is true and
		// nothing is updated.
		if(freno==null || acelerador==null){
			return;//continuem si nomes si els dos tenen valor
		}
		
		 if(Application.platform==RuntimePlatform.Android ){
			if(Input.touchCount>0){
				
				Touch toque=Input.touches[0];
				
			// Ended or cancelled touches, and a touch exactly on the centre line, reach the last
			// branch and restore both graphics to 0.9 alpha; the graphic on the untouched side
			// keeps whatever alpha it already had.
			if((toque.phase==TouchPhase.Began && toque.position.x>Screen.width/2) || (toque.phase==TouchPhase.Moved && toque.position.x>Screen.width/2) || (toque.phase==TouchPhase.Stationary && toque.position.x>Screen.width/2) ){
				
				acelerador.guiTexture.color=new Color(acelerador.guiTexture.color.r,acelerador.guiTexture.color.g,acelerador.guiTexture.color.b,0.1f);
				
			}else if((toque.phase==TouchPhase.Began && toque.position.x<Screen.width/2) || (toque.phase==TouchPhase.Moved && toque.position.x<Screen.width/2) || (toque.phase==TouchPhase.Stationary && toque.position.x<Screen.width/2)){
				
				freno.guiTexture.color=new Color(freno.guiTexture.color.r,freno.guiTexture.color.g,freno.guiTexture.color.b,0.1f);
				
			}else{
			
			freno.guiTexture.color=new Color(freno.guiTexture.color.r,freno.guiTexture.color.g,freno.guiTexture.color.b,0.9f);
			acelerador.guiTexture.color=new Color(acelerador.guiTexture.color.r,acelerador.guiTexture.color.g,acelerador.guiTexture.color.b,0.9f);
			}
			
			//osn toquen aplanem alpha depenent d'on han tocat
			
			}//if
		}else{
		
		// A positive value fades the accelerator, a negative value fades the brake, and zero
		// restores both.
		ac=Input.GetAxis("Vertical");
		
		if(ac>0){
			acelerador.guiTexture.color=new Color(acelerador.guiTexture.color.r,acelerador.guiTexture.color.g,acelerador.guiTexture.color.b,0.1f);
		}else if(ac<0){
			freno.guiTexture.color=new Color(freno.guiTexture.color.r,freno.guiTexture.color.g,freno.guiTexture.color.b,0.1f);
		}else{
			
			freno.guiTexture.color=new Color(freno.guiTexture.color.r,freno.guiTexture.color.g,freno.guiTexture.color.b,0.9f);
			acelerador.guiTexture.color=new Color(acelerador.guiTexture.color.r,acelerador.guiTexture.color.g,acelerador.guiTexture.color.b,0.9f);
		
		}
			
		}
	
	}//fi UPdate
	
}
