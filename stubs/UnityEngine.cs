// Stand-in for the Unity engine: only the members that the game's scripts call, plain, and as Unity
// behaves where a script depends on it. No renderer, physics engine or device is here. Engine, at the
// end, is the part that the example and the tests use to register scenes, run frames and give input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

public struct Vector2 {
	public float x, y;
	public Vector2(float x, float y){ this.x=x; this.y=y; }
	public static implicit operator Vector3(Vector2 v){ return new Vector3(v.x,v.y,0); }
}

public struct Vector3 {
	public float x, y, z;
	public Vector3(float x, float y, float z){ this.x=x; this.y=y; this.z=z; }
	public static Vector3 up { get { return new Vector3(0,1,0); } }
	public static Vector3 forward { get { return new Vector3(0,0,1); } }
	public static Vector3 operator +(Vector3 a, Vector3 b){ return new Vector3(a.x+b.x,a.y+b.y,a.z+b.z); }
	public static Vector3 operator -(Vector3 a, Vector3 b){ return new Vector3(a.x-b.x,a.y-b.y,a.z-b.z); }
	public static implicit operator Vector2(Vector3 v){ return new Vector2(v.x,v.y); }
	public static Vector3 Lerp(Vector3 a, Vector3 b, float t){
		t=Mathf.Clamp01(t);
		return new Vector3(a.x+(b.x-a.x)*t,a.y+(b.y-a.y)*t,a.z+(b.z-a.z)*t);
	}
	public override string ToString(){ return string.Format(CultureInfo.InvariantCulture,"({0:F1}, {1:F1}, {2:F1})",x,y,z); }
}

public struct Quaternion {
	public float x, y, z, w;
	public Quaternion(float x, float y, float z, float w){ this.x=x; this.y=y; this.z=z; this.w=w; }
	public static Quaternion identity { get { return new Quaternion(0,0,0,1); } }
	public static Quaternion AngleAxis(float angle, Vector3 axis){
		double h=angle*Math.PI/360;
		float s=(float)Math.Sin(h);
		return new Quaternion(axis.x*s,axis.y*s,axis.z*s,(float)Math.Cos(h));
	}
	public static Quaternion operator *(Quaternion a, Quaternion b){
		return new Quaternion(a.w*b.x+a.x*b.w+a.y*b.z-a.z*b.y, a.w*b.y-a.x*b.z+a.y*b.w+a.z*b.x,
			a.w*b.z+a.x*b.y-a.y*b.x+a.z*b.w, a.w*b.w-a.x*b.x-a.y*b.y-a.z*b.z);
	}
	public static Vector3 operator *(Quaternion q, Vector3 v){
		Quaternion r=q*new Quaternion(v.x,v.y,v.z,0)*new Quaternion(-q.x,-q.y,-q.z,q.w);
		return new Vector3(r.x,r.y,r.z);
	}
}

public struct Rect {
	public float x, y, width, height;
	public Rect(float x, float y, float width, float height){ this.x=x; this.y=y; this.width=width; this.height=height; }
	public bool Contains(Vector3 p){ return p.x>=x && p.x<x+width && p.y>=y && p.y<y+height; }
	/// <summary>
	/// Prints as (x, y, widthxheight), not in Unity's labelled form with x:, y:, width: and height:
	/// to two decimals.
	/// </summary>
	public override string ToString(){ return string.Format(CultureInfo.InvariantCulture,"({0}, {1}, {2}x{3})",x,y,width,height); }
}

public struct Color {
	public float r, g, b, a;
	public Color(float r, float g, float b, float a){ this.r=r; this.g=g; this.b=b; this.a=a; }
	public override string ToString(){ return string.Format(CultureInfo.InvariantCulture,"RGBA({0:F2}, {1:F2}, {2:F2}, {3:F2})",r,g,b,a); }
}

public static class Mathf {
	public static float Clamp01(float value){ return value<0 ? 0 : value>1 ? 1 : value; }
}

public class Object {
	public virtual string name { get; set; }
	internal bool destroyed;

	// A destroyed object compares equal to null, as in Unity.
	static bool Dead(Object o){ return ReferenceEquals(o,null) || o.destroyed; }
	public static bool operator ==(Object a, Object b){ return (Dead(a) && Dead(b)) || (!Dead(a) && ReferenceEquals(a,b)); }
	public static bool operator !=(Object a, Object b){ return !(a==b); }
	public override bool Equals(object o){ return base.Equals(o); }
	public override int GetHashCode(){ return base.GetHashCode(); }

	public static Object Instantiate(Object original){ return Engine.Clone(original,null,null); }
	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation){ return Engine.Clone(original,position,rotation); }
	/// <summary>
	/// Takes effect at once here, so the object reads as null on the very next line; Unity waits
	/// until the current Update loop has ended.
	/// </summary>
	public static void Destroy(Object obj){ Engine.Remove(obj); }
	public static void Destroy(Object obj, float t){ Engine.RemoveLater(obj,t); }
}

public class Material : Object {}
public class Texture : Object {}
public class Texture2D : Texture {}

public sealed class GameObject : Object {
	public string tag="Untagged";
	internal bool live=true;
	internal readonly List<Component> components=new List<Component>();
	public readonly Transform transform;

	public GameObject(string name){
		this.name=name;
		transform=AddComponent<Transform>();
		Engine.objects.Add(this);
	}
	public T AddComponent<T>() where T : Component, new() {
		T c=new T();
		c.gameObject=this;
		components.Add(c);
		// Only OnEnable is sent here and Awake never is; Unity sends Awake and then OnEnable to a
		// new behaviour.
		if(live && c is MonoBehaviour) Engine.Call((MonoBehaviour)(object)c,"OnEnable",null);
		return c;
	}
	public Component GetComponent(Type type){ return components.FirstOrDefault(type.IsInstanceOfType); }
	public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
	public T[] GetComponents<T>() where T : Component { return components.OfType<T>().ToArray(); }
	public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
	public GUIText guiText { get { return GetComponent<GUIText>(); } }

	public void SendMessage(string methodName, object value){
		bool received=false;
		foreach(MonoBehaviour b in GetComponents<MonoBehaviour>()) received|=Engine.Call(b,methodName,value);
		if(!received) Engine.Print("SendMessage "+methodName+" has no receiver!");
	}

	public static GameObject Find(string name){ return Engine.objects.FirstOrDefault(g => g.name==name); }
	/// <summary>
	/// Any tag is accepted here and gives null when no object carries it; Unity throws for a tag
	/// that is not defined.
	/// </summary>
	public static GameObject FindGameObjectWithTag(string tag){ return Engine.objects.FirstOrDefault(g => g.tag==tag); }
	public static GameObject[] FindGameObjectsWithTag(string tag){ return Engine.objects.Where(g => g.tag==tag).ToArray(); }
}

public class Component : Object {
	public GameObject gameObject;
	public override string name { get { return gameObject.name; } set { gameObject.name=value; } }
	public Transform transform { get { return gameObject.transform; } }
	public string tag { get { return gameObject.tag; } }
	public GUITexture guiTexture { get { return gameObject.guiTexture; } }
	public GUIText guiText { get { return gameObject.guiText; } }
	public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	public T[] GetComponents<T>() where T : Component { return gameObject.GetComponents<T>(); }
	public void SendMessage(string methodName, object value){ gameObject.SendMessage(methodName,value); }
	internal virtual Component CloneTo(GameObject go){
		// Fields are copied as they stand, so a reference into the cloned hierarchy still points
		// at the original; Unity points it at the matching copy.
		Component c=(Component)MemberwiseClone();
		c.gameObject=go;
		return c;
	}
}

public class Behaviour : Component {
	/// <summary>
	/// A plain field here, so changing it sends no OnEnable or OnDisable, as Unity's property does.
	/// </summary>
	public bool enabled=true;
	internal bool started;
	internal override Component CloneTo(GameObject go){
		Behaviour b=(Behaviour)base.CloneTo(go);
		b.started=false;
		return b;
	}
}

public class MonoBehaviour : Behaviour {}

public class Transform : Component {
	internal Transform parentTransform;
	internal readonly List<Transform> children=new List<Transform>();
	public Vector3 localPosition;
	public Quaternion rotation=Quaternion.identity;
	public Vector3 localScale=new Vector3(1,1,1);

	// A child's position follows its parent's.
	public Vector3 position {
		// The parent's rotation and scale are ignored here; Unity turns and scales localPosition
		// by them before adding the parent's position.
		get { return parentTransform==null ? localPosition : parentTransform.position+localPosition; }
		set { localPosition=parentTransform==null ? value : value-parentTransform.position; }
	}
	public Transform parent {
		get { return parentTransform; }
		set {
			Vector3 p=position;
			parentTransform=value;
			// Null throws here, while Unity takes null as detaching the child.
			value.children.Add(this);
			position=p;
			if(!value.gameObject.live) Engine.Prefab(gameObject);
		}
	}
	public Transform root { get { return parentTransform==null ? this : parentTransform.root; } }
	/// <summary>
	/// Matches a direct child's name only; Unity's lookup also takes a path such as a/b.
	/// </summary>
	public Transform FindChild(string name){ return children.FirstOrDefault(c => c.name==name); }
	public void RotateAround(Vector3 point, Vector3 axis, float angle){
		Quaternion q=Quaternion.AngleAxis(angle,axis);
		position=point+q*(position-point);
		rotation=q*rotation;
	}
}

public class GUIElement : Behaviour {
	public virtual Rect GetScreenRect(){ return new Rect(); }
	public bool HitTest(Vector3 screenPosition){ return GetScreenRect().Contains(screenPosition); }
}

// Both GUI elements sit at their viewport position (0 to 1) on the screen, moved by their pixel offset.
public class GUITexture : GUIElement {
	public Texture texture;
	public Rect pixelInset;
	public Color color=new Color(0.5f,0.5f,0.5f,0.5f);
	public override Rect GetScreenRect(){
		Vector3 p=transform.position;
		// The transform's scale is ignored here, while Unity adds localScale times the screen size
		// to the inset. On 800x480 a 40x40 star scaled 0.01 by 0.015 stays 40x40 here, but is
		// 48x47.2 in Unity.
		return new Rect(p.x*Screen.width+pixelInset.x,p.y*Screen.height+pixelInset.y,pixelInset.width,pixelInset.height);
	}
}

// A text is 10 pixels wide a character and 20 pixels high.
public class GUIText : GUIElement {
	public string text="";
	public Material material=new Material();
	public Vector2 pixelOffset;
	public override Rect GetScreenRect(){
		Vector3 p=transform.position;
		return new Rect(p.x*Screen.width+pixelOffset.x,p.y*Screen.height+pixelOffset.y,10*text.Length,20);
	}
}

public class AudioSource : Behaviour {
	public bool isPlaying;
	/// <summary>
	/// isPlaying stays true from here on, while Unity clears it once the clip ends.
	/// </summary>
	public void Play(){ isPlaying=true; }
}

public class ParticleEmitter : Component {}

public class Collider : Component {
	public bool enabled=true;
}

// Its box is centred on its transform and sized by its scale.
public class BoxCollider : Collider {}

// A camera looks along +z; 100 screen pixels are one world unit, the screen's centre in front of it.
public class Camera : Behaviour {
	public float far=1000;
	public static Camera main {
		get {
			GameObject go=GameObject.FindGameObjectWithTag("MainCamera");
			return go==null ? null : go.GetComponent<Camera>();
		}
	}
	public Ray ScreenPointToRay(Vector3 p){
		return new Ray(transform.position+new Vector3((p.x-Screen.width/2f)/100,(p.y-Screen.height/2f)/100,0),Vector3.forward);
	}
	public Vector3 WorldToScreenPoint(Vector3 p){
		Vector3 c=transform.position;
		return new Vector3((p.x-c.x)*100+Screen.width/2f,(p.y-c.y)*100+Screen.height/2f,p.z-c.z);
	}
}

public struct Ray {
	public Vector3 origin, direction;
	public Ray(Vector3 origin, Vector3 direction){ this.origin=origin; this.direction=direction; }
}

public struct RaycastHit {
	public Collider collider;
	public float distance;
	public Transform transform { get { return collider.transform; } }
}

public static class Physics {
	public static bool Raycast(Ray ray, out RaycastHit hitInfo){ return Raycast(ray.origin,ray.direction,out hitInfo); }

	// The nearest enabled box collider that the ray meets, by the slab test.
	public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo){
		hitInfo=new RaycastHit();
		float best=float.MaxValue;
		foreach(BoxCollider box in Engine.objects.SelectMany(g => g.GetComponents<BoxCollider>()).Where(b => b.enabled)){
			Vector3 c=box.transform.position, s=box.transform.localScale;
			float[] o={origin.x,origin.y,origin.z}, d={direction.x,direction.y,direction.z};
			float[] lo={c.x-s.x/2,c.y-s.y/2,c.z-s.z/2}, hi={c.x+s.x/2,c.y+s.y/2,c.z+s.z/2};
			// Because near starts at 0, a box holding the origin is hit at distance 0, while Unity
			// misses colliders a ray starts inside. Box rotation is also ignored.
			float near=0, far=best;
			for(int i=0;i<3;i++){
				if(d[i]==0){
					if(o[i]<lo[i] || o[i]>hi[i]) far=-1;
					continue;
				}
				float t1=(lo[i]-o[i])/d[i], t2=(hi[i]-o[i])/d[i];
				near=Math.Max(near,Math.Min(t1,t2));
				far=Math.Min(far,Math.Max(t1,t2));
			}
			if(near<=far){
				best=near;
				hitInfo.collider=box;
				hitInfo.distance=near;
			}
		}
		return hitInfo.collider!=null;
	}
}

public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

public struct Touch {
	public int fingerId;
	public Vector2 position;
	public TouchPhase phase;
}

public static class Input {
	internal static Touch[] current=new Touch[0];
	public static Touch[] touches { get { return current; } }
	public static int touchCount { get { return current.Length; } }
	public static Touch GetTouch(int index){ return current[index]; }
	public static float GetAxis(string axisName){ return axisName=="Vertical" ? Engine.vertical : 0; }
}

public static class Time {
	public static float deltaTime;
	public static float time;
}

public static class Screen {
	public static int width;
	public static int height;
}

public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

public static class Application {
	public static RuntimePlatform platform=RuntimePlatform.LinuxPlayer;
	public static string dataPath="";
	public static string persistentDataPath="";
	public static void LoadLevel(string name){ Engine.pending=name; }
	public static void OpenURL(string url){ Engine.Print("OpenURL "+url); }
	public static void Quit(){
		Engine.Print("Quit");
		Engine.quit=true;
	}
}

public static class PlayerPrefs {
	/// <summary>
	/// Kept in memory only and lost when the process ends, while Unity saves preferences on the
	/// device.
	/// </summary>
	static readonly Dictionary<string,string> values=new Dictionary<string,string>();
	public static void SetString(string key, string value){ values[key]=value; }
	public static string GetString(string key){ return GetString(key,""); }
	public static string GetString(string key, string defaultValue){
		string v;
		return values.TryGetValue(key,out v) ? v : defaultValue;
	}
	public static void DeleteAll(){ values.Clear(); }
}

public static class Debug {
	public static void Log(object message){ Engine.Print(Convert.ToString(message,CultureInfo.InvariantCulture)); }
}

// The renderer's part: the rectangles drawn in this frame.
public static class GUI {
	public static readonly List<Rect> drawn=new List<Rect>();
	public static void DrawTexture(Rect position, Texture image){ drawn.Add(position); }
}

// The Java side of an Android device: each call is printed and answers its type's default value,
// or a new Java object where one is asked for.
public class AndroidJavaObject : IDisposable {
	readonly string className;
	public AndroidJavaObject(string className){ this.className=className; }
	public void Call(string methodName, params object[] args){ Answer<object>(methodName,null); }
	public T Call<T>(string methodName, params object[] args){ return Answer<T>(methodName,methodName); }
	public T CallStatic<T>(string methodName, params object[] args){ return Answer<T>(methodName,className); }
	public T GetStatic<T>(string fieldName){ return Answer<T>(fieldName,fieldName); }
	T Answer<T>(string member, string javaClass){
		Engine.Print("Java "+className+"."+member);
		return typeof(T)==typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(javaClass) : default(T);
	}
	public void Dispose(){}
}

public class AndroidJavaClass : AndroidJavaObject {
	public AndroidJavaClass(string className) : base(className){}
}

// What the example and the tests use to play the engine's part: scenes, frames and input.
public static class Engine {
	static readonly Dictionary<string,Action> scenes=new Dictionary<string,Action>(StringComparer.OrdinalIgnoreCase);
	public static readonly List<GameObject> objects=new List<GameObject>();
	static readonly List<KeyValuePair<Object,float>> timed=new List<KeyValuePair<Object,float>>();
	static readonly Queue<Touch> taps=new Queue<Touch>();
	internal static string pending;
	public static readonly List<string> printed=new List<string>();
	public static string scene;
	public static bool quit;
	public static float vertical;

	public static void Register(string name, Action build){ scenes[name]=build; }

	public static void Print(string line){
		printed.Add(line);
		Console.WriteLine(line);
	}

	// Back to a clean state: no scene, no input, no preferences, a desktop player.
	public static void Reset(){
		foreach(GameObject go in objects.ToArray()) Remove(go);
		timed.Clear(); taps.Clear(); printed.Clear(); GUI.drawn.Clear(); PlayerPrefs.DeleteAll();
		pending=null; scene=null; quit=false; vertical=0; Time.time=0;
		Input.current=new Touch[0];
		Application.platform=RuntimePlatform.LinuxPlayer;
	}

	// A touch that begins on the next frame and ends on the one after.
	public static void Tap(Vector2 position){
		taps.Enqueue(new Touch { position=position, phase=TouchPhase.Began });
		taps.Enqueue(new Touch { position=position, phase=TouchPhase.Ended });
	}

	// A linked prefab: kept out of the scene with its children.
	public static GameObject Prefab(GameObject go){
		go.live=false;
		objects.Remove(go);
		foreach(Transform child in go.transform.children) Prefab(child.gameObject);
		return go;
	}

	public static void Frame(float deltaTime){
		Time.deltaTime=deltaTime;
		Time.time+=deltaTime;
		if(pending!=null){
			string name=pending;
			pending=null;
			Action build;
			if(!scenes.TryGetValue(name,out build)){
				Print("Level '"+name+"' couldn't be loaded");
			}else{
				foreach(GameObject go in objects.ToArray()) Remove(go);
				scene=scenes.Keys.First(k => string.Equals(k,name,StringComparison.OrdinalIgnoreCase));
				Print("LoadLevel "+scene);
				build();
			}
		}
		Input.current=taps.Count>0 ? new[]{ taps.Dequeue() } : new Touch[0];
		MonoBehaviour[] all=objects.SelectMany(g => g.GetComponents<MonoBehaviour>()).ToArray();
		foreach(MonoBehaviour b in all){
			if(!b.started && b.enabled && !b.destroyed){
				b.started=true;
				Run(b,"Start",null);
			}
		}
		foreach(MonoBehaviour b in all) Run(b,"Update",null);
		foreach(MonoBehaviour b in all) Run(b,"LateUpdate",null);
		GUI.drawn.Clear();
		foreach(MonoBehaviour b in all) Run(b,"OnGUI",null);
		foreach(KeyValuePair<Object,float> t in timed.Where(t => t.Value<=Time.time).ToArray()){
			timed.Remove(t);
			Remove(t.Key);
		}
	}

	// A message to a running behaviour; what it throws is printed, as Unity's console does.
	public static void Run(MonoBehaviour b, string message, object value){
		if(!b.started || !b.enabled || b.destroyed) return;
		try {
			Call(b,message,value);
		} catch(Exception e) {
			Print(e.GetType().Name+": "+e.Message);
		}
	}

	// Messages are found by name, private methods too; false when the behaviour has none.
	internal static bool Call(MonoBehaviour b, string message, object value){
		MethodInfo m=b.GetType().GetMethod(message,BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic);
		if(m==null) return false;
		m.Invoke(b,BindingFlags.DoNotWrapExceptions,null,m.GetParameters().Length==0 ? null : new[]{ value },null);
		return true;
	}

	internal static void Remove(Object obj){
		if(obj==null) return;
		GameObject go=obj as GameObject;
		Component c=obj as Component;
		if(go==null && !(c is Transform)){
			c.destroyed=true;
			c.gameObject.components.Remove(c);
			return;
		}
		if(go==null) go=c.gameObject;
		foreach(Transform child in go.transform.children.ToArray()) Remove(child.gameObject);
		if(go.transform.parentTransform!=null) go.transform.parentTransform.children.Remove(go.transform);
		go.destroyed=true;
		foreach(Component each in go.components) each.destroyed=true;
		objects.Remove(go);
	}

	internal static void RemoveLater(Object obj, float t){ timed.Add(new KeyValuePair<Object,float>(obj,Time.time+t)); }

	internal static Object Clone(Object original, Vector3? position, Quaternion? rotation){
		GameObject source=original as GameObject ?? ((Component)original).gameObject;
		GameObject go=Copy(source,null);
		go.name=source.name+"(Clone)";
		if(position!=null){
			go.transform.position=position.Value;
			go.transform.rotation=rotation.Value;
		}
		foreach(MonoBehaviour b in go.GetComponents<MonoBehaviour>()) Call(b,"OnEnable",null);
		return original is GameObject ? go : go.GetComponent(original.GetType());
	}

	static GameObject Copy(GameObject source, Transform parent){
		GameObject go=new GameObject(source.name);
		go.tag=source.tag;
		if(parent!=null) go.transform.parent=parent;
		Transform t=source.transform;
		go.transform.localPosition=t.localPosition;
		go.transform.rotation=t.rotation;
		go.transform.localScale=t.localScale;
		foreach(Component c in source.components.Where(c => !(c is Transform))) go.components.Add(c.CloneTo(go));
		foreach(Transform child in t.children) Copy(child.gameObject,go.transform);
		return go;
	}
}

}
