/*
 * Animates one finish-screen star. It grows from its starting scale toward a fixed scale; 0.7
 * seconds after it appears it plays a sound and spawns a particle emitter, and it destroys that
 * emitter component about one second later. PosStar sets where the particles appear, so it has to
 * be called right after instantiation, before the first Update.
 */
using UnityEngine;

public class Estrella2 : MonoBehaviour {
	
	//particles estrella que s'instanciaran depres
	public ParticleEmitter particles;
	
	//initScale de la boleta
	private Vector3 initScale;
	//FinalScale de la boleta
	private Vector3 finalScale;
	private float elapsedTime;
	private float elapsedTimeStopParticle;
	
	//Particles de la estrella
	private ParticleEmitter p;
	
	private bool isParticlesInstanciated;
	
	private bool isParticleStoped;
	
	private AudioSource estrella_disparo;
	
	private Vector3 posParticle;
	
	void Start () {
		initScale=transform.localScale;
		finalScale=new Vector3(0.1f,0.15f,1);
		
		transform.localScale=initScale;
		isParticlesInstanciated=false;
		isParticleStoped=false;
		estrella_disparo=GetComponent<AudioSource>();
	
	}
	
	// Update is called once per frame
	void Update () {
		elapsedTime+=Time.deltaTime;
		
		
		if(!isParticlesInstanciated){
			if(elapsedTime>0.7f){
				estrella_disparo.Play();
				p=Instantiate(particles,posParticle,transform.rotation) as ParticleEmitter;
				isParticlesInstanciated=true;
				Debug.Log(p.transform.position);
			}
		}else if(!isParticleStoped){
			elapsedTimeStopParticle+=Time.deltaTime;
			if(elapsedTimeStopParticle>1){
				Destroy(p);
				isParticleStoped=true;				}
		}//else
		
		
		// Lerp clamps its factor at 1, so the growth ends after 0.5 seconds; at 0.25 seconds the
		// scale is halfway.
		transform.localScale=Vector3.Lerp(initScale,finalScale,2*elapsedTime);
		
	}
	
	
	
	public void PosStar(int num){
		
		if(num==1){
			posParticle=new Vector3(235.4f,4.4f,230.9679f);
		}else if(num==2){
			posParticle=new Vector3(235.7f,4.4f,230.9679f);
		}else{
			posParticle=new Vector3(235.9f,4.4f,230.9679f);
		}
		
	}
}
