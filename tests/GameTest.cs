using System;
using System.IO;
using System.Linq;
using Assets.Appodeal.Scripts;
using Plugins.Admob;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The engine stand-in is static: each test starts it clean, with the example's scenes, in a folder of
// its own for the stars file, and drives it with the example's commands.
public abstract class GameTest : IDisposable {

	protected readonly string folder=Directory.CreateTempSubdirectory().FullName;

	protected GameTest(){
		Engine.Reset();
		DisplayMetricsAndroid.Density=1;
		MobileCoreManager.instance=new MobileCoreManager();
		AdmobPlugin.interstitialReady=false;
		Appodeal.loaded=false;
		Program.Start(folder);
	}

	public void Dispose(){ Directory.Delete(folder,true); }

	protected static void Do(params string[] commands){
		foreach(string c in commands) Program.Command(c);
	}

	protected static void Load(string scene, params string[] prefs){
		for(int i=0;i<prefs.Length;i+=2) PlayerPrefs.SetString(prefs[i],prefs[i+1]);
		Application.LoadLevel(scene);
		Engine.Frame(0.1f);
	}

	protected static GameObject Find(string name){ return GameObject.Find(name); }

	protected static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

	protected static int Count(string name){ return Engine.objects.Count(g => g.name==name); }

	protected static bool Printed(string line){ return Engine.printed.Contains(line); }

	protected string[] StarsFile(){ return File.ReadAllLines(Path.Combine(folder,"mundo1")); }
}
