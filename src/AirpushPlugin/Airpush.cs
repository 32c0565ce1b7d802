/*
 * Wraps a Java singleton reached through Unity's Android bridge so C# can request, check and show
 * a smart wall; Init must run first, since every other call uses the stored instance.
 */
using UnityEngine;

namespace AirpushPlugin{
public class Airpush {
	
	private static AndroidJavaObject plugin;
	
	public static void Init(){
		AndroidJavaClass jc=new AndroidJavaClass("com.cymeza.airpush.AirpushPlugin");
		plugin=jc.CallStatic<AndroidJavaObject>("getInstance");
	}
	
	
	public static void RequestSmartWall(){
		
		if(plugin==null){
			Debug.Log("Like a toucin");	
		}else{
			Debug.Log("Petada en el java");
		}
		
		plugin.Call("requestSmartWall");
	}
	
	public static void ShowSmartWall(){
		plugin.Call("showSmartWall");	
	}
		
	
	public static bool IsSmartWallReady(){
		return plugin.Call<bool>("isSmartWallReady");
	}
	
}

}
