using UnityEngine;

public class BarraTiempo : MonoBehaviour {
	
	public Texture2D progressBarEmpty;
	public Texture2D progressBarFull;
	private float progress;
	private float timeToFinish=60;
	
	//cordenades de la posicio en pixeles de la barra
	Vector2 pos = new Vector2(40,50);
	//tamaño de la barra
	Vector2 size = new Vector2(100,10);
		
		
	void Update() {
		
			timeToFinish-=Time.deltaTime;
		
			// Fraction of a fixed 60 second budget left, so 45 seconds left gives 0.75.
			progress=timeToFinish/60;
		
	}
	
	
	void OnGUI() {
		
		
		//draw textura
		GUI.DrawTexture(new Rect(pos.x,pos.y,size.x,size.y),progressBarEmpty);
		// Clamping keeps the fill inside the frame once time goes negative.
		GUI.DrawTexture(new Rect(pos.x,pos.y,size.x*Mathf.Clamp01(progress),size.y),progressBarFull);
		
	}
	
}
