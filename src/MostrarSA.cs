using UnityEngine;

public class MostrarSA : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// This calls the Java method "foo" on the current Android activity; it only works on
		// Android players.
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
		    using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
		    {
		        jo.Call("foo");
		    }
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
