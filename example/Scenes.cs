/*
 * Builds every scene that Program or a script loads by name. Register maps each name to a builder,
 * and when a load is pending Engine.Frame clears the old objects and runs that builder. The
 * builders create objects with small helpers and fill the scripts' public fields. A script added
 * here gets OnEnable at once from AddComponent, and Start in the same frame once the builder
 * returns. Pieces that scripts only reference go through Engine.Prefab, so name and tag lookups
 * never find them.
 */
using UnityEngine;

// The engine's part of the scenes: each scene that a script loads by name, built with the objects,
// names, tags, components and prefabs that the scripts look up. Art, materials and sounds are blank
// placeholders.
public static class Scenes {

	public static void Register(){
		Engine.Register("MenuPrincipal",MenuPrincipal);
		Engine.Register("Loading",Loading);
		Engine.Register("Pantalla Mundos",PantallaMundos);
		Engine.Register("Select car",SelectCar);
		// The three world screens share one builder and differ only by world number.
		Engine.Register("levels",() => Levels(1));
		Engine.Register("levels2",() => Levels(2));
		Engine.Register("levels3",() => Levels(3));
		// Lvl1 to Lvl30 all build the same level scene; Engine matches scene names without regard
		// to case.
		for(int n=1;n<=30;n++){
			Engine.Register("Lvl"+n,Lvl);
		}
	}

	/// <summary>
	/// Every object passes through here. GUI objects read x and y as viewport fractions from 0 to
	/// 1, not world units.
	/// </summary>
	static GameObject Obj(string name, float x, float y, float z, string tag="Untagged"){
		GameObject go=new GameObject(name);
		go.tag=tag;
		go.transform.position=new Vector3(x,y,z);
		return go;
	}

	// A 3D object whose box collider is its scale.
	static GameObject Box(string name, float x, float y, float z, string tag, float sx, float sy, float sz){
		GameObject go=Obj(name,x,y,z,tag);
		go.transform.localScale=new Vector3(sx,sy,sz);
		// BoxCollider takes its box from localScale, so the scale set above is what
		// Physics.Raycast tests.
		go.AddComponent<BoxCollider>();
		return go;
	}

	// A GUI picture at a viewport position with its pixel rectangle, and a click sound.
	static GameObject Button(string name, float x, float y, float w, float h){
		GameObject go=Obj(name,x,y,0);
		// An inset at (0,0) puts the picture's lower-left corner on its viewport point. On the
		// 800x480 screen the Exit button at (0.8, 0.05) covers x 640 to 760 and y 24 to 74.
		go.AddComponent<GUITexture>().pixelInset=new Rect(0,0,w,h);
		go.AddComponent<AudioSource>();
		return go;
	}

	static GameObject Text(string name, float x, float y, string text){
		GameObject go=Obj(name,x,y,0);
		go.AddComponent<GUIText>().text=text;
		return go;
	}

	static Camera MainCamera(float x, float y, float z){
		// The MainCamera tag is what Camera.main looks up, so taps on 3D boxes need this camera.
		return Obj("Main Camera",x,y,z,"MainCamera").AddComponent<Camera>();
	}

	/// <summary>
	/// A blank placeholder whose only content is its name.
	/// </summary>
	static T Art<T>(string name) where T : Object, new(){
		T art=new T();
		art.name=name;
		return art;
	}

	static void MenuPrincipal(){
		MainCamera(0,0,-10);
		GameObject menu=Obj("Menu",0,0,0);
		menu.AddComponent<MenuPrincipalButtons>();
		menu.AddComponent<MostrarSA>();
		// With the camera at (0,0,-10) and 100 pixels a unit, Play3d's centre projects to screen
		// point (200, 290).
		Box("Play3d",-2,0.5f,0,"play3d",1.5f,1,0.2f);
		Box("MoreGames3d",0,0.5f,0,"moregames3d",1.5f,1,0.2f);
		Box("Exit3d",2,0.5f,0,"exit3d",1.5f,1,0.2f);
		Button("Play",0.05f,0.05f,120,50).AddComponent<Play>();
		Button("Exit",0.8f,0.05f,120,50).AddComponent<Exit>();
	}

	static void Loading(){
		// global:: is needed because this builder method is also named Loading and would hide the
		// script class.
		Text("Loading",0,0,"Loading...").AddComponent<global::Loading>();
	}

	static void PantallaMundos(){
		MainCamera(0,0,-10);
		for(int n=1;n<=3;n++){
			// All three world buttons get the same viewport point (0,0).
			Button("Mundo"+n,0,0,150,120).AddComponent<Stage>();
		}
		Button("Continuar",0.4f,0.05f,160,50).AddComponent<Stage1>();
		Text("Titulo",0,0.9f,"Select a world").AddComponent<CenterText>();
		Obj("Publi",0,0,0).AddComponent<MundosPubli>();
	}

	static void SelectCar(){
		MainCamera(0,1,-10);
		Box("MilitarJeep",0,0,0,"Matv",3,2,3);
		Box("Jeep",6,0,0,"Jeep",3,2,3);
		Button("Left",0.02f,0.45f,60,60).AddComponent<MoveLeft>();
		Button("Right",0.9f,0.45f,60,60).AddComponent<MoveRight>();
		CarSelected picture=Button("CarSelected",0.4f,0.75f,160,80).AddComponent<CarSelected>();
		picture.jeep=Art<Texture2D>("jeep");
		picture.militar=Art<Texture2D>("militar");
		Button("ButtonBack",0,0,150,50).AddComponent<MenuButton>();
		Text("BackText",0,0,"Back");
		Button("ButtonRun",0,0,150,50).AddComponent<StartGame>();
		Text("Start",0,0,"Run");
		Obj("Publi",0,0,0).AddComponent<SelectCarPubli>();
	}

	// The ten level buttons of a world, made from the last to the first.
	static void Levels(int world){
		MainCamera(0,0,-10);
		// The padlock is a prefab, kept out of Engine.objects, and every Level shares this one
		// GUITexture.
		GUITexture candado=Engine.Prefab(Button("Candado",0,0,80,80)).guiTexture;
		// k counts down, so Lvl10 is created first and Lvl1 last. Find and tag lookups return the
		// first match in creation order, so they meet the buttons in reverse. For world 2, k=0
		// gives Lvl11 at (0.1, 0.65) and k=9 gives Lvl20 at (0.78, 0.35).
		for(int k=9;k>=0;k--){
			GameObject button=Button("Lvl"+(10*(world-1)+k+1),0.1f+0.17f*(k%5),0.65f-0.3f*(k/5),80,80);
			// The tag is set after Button, which leaves it Untagged.
			button.tag="lvl";
			button.AddComponent<Level>().candado=candado;
		}
		Transform star=Engine.Prefab(Button("Star",0,0,20,20)).transform;
		if(world==1){
			Obj("Estrellas",0,0,0).AddComponent<Mundo1>().star=star;
		}else{
			Obj("Estrellas",0,0,0).AddComponent<Mundo>().star=star;
		}
		Button("Button",0,0,150,50).AddComponent<MenuButton>();
		Text("MenuButton",0,0,"Menu");
		Obj("Publi",0,0,0).AddComponent<LevelsPubli>();
	}

	static Transform Car(string name){
		// The car prefab is tagged Player. Its target child keeps world (0,1,0), one unit above
		// the car. It also becomes a prefab, because the parent setter calls Engine.Prefab on
		// children of a prefab.
		GameObject car=Engine.Prefab(Box(name,0,0,0,"Player",2,1.5f,4));
		Obj("target",0,1,0).transform.parent=car.transform;
		return car.transform;
	}

	static void Lvl(){
		// The camera has no target yet and stays put until SetTarget reaches it.
		MainCamera(0,5,-10).gameObject.AddComponent<SeguirCoche>();
		Obj("Suelo",0,0,0,"suelo");
		// global:: again, since this builder method is named Lvl.
		global::Lvl start=Obj("Level",0,0,0).AddComponent<global::Lvl>();
		start.Jeep=Car("Jeep");
		start.Matv=Car("Matv");

		Tiempo tiempo=Text("Tiempo",0,0,"").AddComponent<Tiempo>();
		tiempo.rojo=Art<Material>("rojo");
		tiempo.naranja=Art<Material>("naranja");
		tiempo.verde=Art<Material>("verde");
		tiempo.progressBarEmpty=Art<Texture2D>("empty");
		tiempo.progressBarFull=Art<Texture2D>("full");
		BarraTiempo barra=Obj("BarraTiempo",0,0,0).AddComponent<BarraTiempo>();
		barra.progressBarEmpty=tiempo.progressBarEmpty;
		barra.progressBarFull=tiempo.progressBarFull;
		Button("Restart",0.9f,0.85f,60,60).AddComponent<Restart>();
		Button("CuentaRevoluciones",0.4f,0.02f,160,60);

		GameObject reloj=Box("Reloj",0,2,50,"Untagged",1,1,1);
		reloj.AddComponent<AudioSource>();
		reloj.AddComponent<Reloj>();
		reloj.AddComponent<Rotacion>();

		GameObject freno=Button("Freno",0.02f,0.05f,100,100);
		GameObject acelerador=Button("Acelerador",0.85f,0.05f,100,100);
		SetAlphaControl controles=Obj("Controles",0,0,0).AddComponent<SetAlphaControl>();
		controles.freno=freno.transform;
		controles.acelerador=acelerador.transform;

		GameObject star=Engine.Prefab(Button("Estrella",0,0,40,40));
		// The stub's GUITexture ignores localScale, so here the star's rectangle is just its 40x40
		// inset.
		star.transform.localScale=new Vector3(0.01f,0.015f,1);
		star.AddComponent<Estrella2>().particles=Engine.Prefab(Obj("Particulas",0,0,0)).AddComponent<ParticleEmitter>();
		GameObject meta=Box("Meta",0,2,200,"Untagged",20,5,2);
		meta.AddComponent<AudioSource>();
		ChangeLevel change=meta.AddComponent<ChangeLevel>();
		change.star=star.transform;
		change.pantFinal=Engine.Prefab(Button("PantallaFinal",0,0,400,200)).transform;
		change.fondoEstrellas=Engine.Prefab(Button("FondoEstrellas",0,0,300,80)).transform;
		change.container=Engine.Prefab(Obj("Contenedor",0,0,0)).transform;
		// ChangeLevel gets the same live brake and accelerator objects that SetAlphaControl holds.
		change.freno=freno;
		change.acelerador=acelerador;

		Obj("Publi",0,0,0).AddComponent<PubliJuego>();
	}
}
