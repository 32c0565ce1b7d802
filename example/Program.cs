using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

// The start: plays the engine's part. It loads "MenuPrincipal", then reads one command a line:
// tap NAME, click NAME, axis V, enter NAME, wait SECONDS, look.
public static class Program {

	const float FrameTime=0.1f;

	public static void Main(){
		Start(Directory.GetCurrentDirectory());
		string line;
		while(!Engine.quit && (line=Console.ReadLine())!=null){
			Command(line);
		}
	}

	// An 800x480 screen; the stars file lands beside the data folder, in the given folder.
	public static void Start(string folder){
		Screen.width=800;
		Screen.height=480;
		Application.dataPath=Path.Combine(folder,"Data");
		Application.persistentDataPath=Path.Combine(folder,"files");
		Scenes.Register();
		Application.LoadLevel("MenuPrincipal");
		Engine.Frame(FrameTime);
	}

	public static void Command(string line){
		string[] words=line.Trim().Split(new[]{ ' ' },2);
		string arg=words.Length>1 ? words[1] : "";
		GameObject target=GameObject.Find(arg);
		switch(words[0]){
		case "wait":
			for(float t=0;t<float.Parse(arg,CultureInfo.InvariantCulture)-FrameTime/2;t+=FrameTime) Engine.Frame(FrameTime);
			return;
		case "axis":
			Engine.vertical=float.Parse(arg,CultureInfo.InvariantCulture);
			break;
		case "look":
			foreach(GameObject go in Engine.objects) Console.WriteLine(Describe(go));
			return;
		case "tap":
		case "click":
		case "enter":
			if(target==null){
				Console.WriteLine("No object "+arg);
				return;
			}
			if(words[0]=="tap"){
				Engine.Tap(ScreenPoint(target));
				Engine.Frame(FrameTime);
			}else{
				GameObject player=GameObject.FindGameObjectWithTag("Player");
				object other=words[0]=="enter" && player!=null ? player.GetComponent<Collider>() : null;
				// A trigger whose collider is off gets no more entries.
				Collider trigger=target.GetComponent<Collider>();
				if(words[0]=="enter" && trigger!=null && !trigger.enabled) return;
				foreach(MonoBehaviour b in target.GetComponents<MonoBehaviour>()) Engine.Run(b,words[0]=="click" ? "OnMouseDown" : "OnTriggerEnter",other);
			}
			break;
		default:
			Console.WriteLine("Commands: tap NAME, click NAME, axis V, enter NAME, wait SECONDS, look");
			return;
		}
		Engine.Frame(FrameTime);
	}

	// A GUI element's centre, or the screen point over a 3D object.
	static Vector2 ScreenPoint(GameObject go){
		GUIElement gui=go.GetComponent<GUIElement>();
		if(gui!=null){
			Rect r=gui.GetScreenRect();
			return new Vector2(r.x+r.width/2,r.y+r.height/2);
		}
		return Camera.main.WorldToScreenPoint(go.transform.position);
	}

	static string Describe(GameObject go){
		string s=go.name+" "+go.transform.position;
		if(go.tag!="Untagged") s+=" tag "+go.tag;
		if(go.guiText!=null) s+=" text \""+go.guiText.text+"\" "+go.guiText.material.name;
		if(go.guiTexture!=null) s+=" "+go.guiTexture.GetScreenRect()+" "+(go.guiTexture.texture==null ? "" : go.guiTexture.texture.name+" ")+go.guiTexture.color;
		return s;
	}
}
