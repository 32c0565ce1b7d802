/*
 * Pins the rules that the jobs rest on: star thresholds, progress from the furthest level only,
 * padlock placement, each world's time and far plane, timer colours, banner choice by screen width
 * and density, ad source priority, stars file paths, Android touch pedals and Airpush before its
 * set-up. Most facts loop over tuples of inputs and expected results and reload the scene on each
 * pass. Statics such as Screen.width and Density stay as the previous pass left them unless the
 * tuple sets them again.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using AirpushPlugin;
using Assets.Appodeal.Scripts;
using Plugins.Admob;
using UnityEngine;
using Xunit;

// The rules, branches and error paths that the jobs rest on.
public class RuleTests : GameTest {

	[Fact]
	public void StarsByTimeLeftAtTheThirtyAndTwentyBoundaries(){
		// Three stars need at least 30 seconds left, and two need at least 20. The time is set
		// after the load so that no frame runs before Meta.
		foreach(var (time,stars) in new[]{ (30f,"3"),(29.9f,"2"),(20f,"2"),(19.9f,"1") }){
			Load("Lvl1","selected_lvl","Lvl1","mundo","Mundo1");
			Get<Tiempo>("Tiempo").timeToFinish=time;
			Do("enter Meta");
			Assert.Equal("level 1 :"+stars,StarsFile()[0]);
		}
	}

	[Fact]
	public void FinishAdvancesProgressOnlyFromTheFurthestLevelAndGoesBackToItsWorldsMenu(){
		// Lvl15 is already saved as the furthest level, so finishing Lvl12 keeps it, yet the stars
		// are still written at index 11. Finishing Lvl15 itself, with Mundo2 still stored, does
		// advance progress.
		Load("Lvl12","selected_lvl","Lvl12","mundo","Mundo2","level_pased","Lvl15");
		Do("enter Meta");
		Assert.Equal("Lvl15",PlayerPrefs.GetString("level_pased"));
		Assert.Equal("level 12 :3",StarsFile()[11]);
		Do("wait 5.3");
		Assert.Equal("levels2",Engine.scene);
		Load("Lvl15","selected_lvl","Lvl15");
		Do("enter Meta");
		Assert.Equal("Lvl16",PlayerPrefs.GetString("level_pased"));
	}

	[Fact]
	public void PadlocksSitBehindEveryLevelPastTheSavedFurthestAndLockIt(){
		Load("levels","mundo","Mundo1","level_pased","Lvl3");
		Vector3[] padlocks=Engine.objects.Where(g => g.name=="Candado(Clone)").Select(g => g.transform.position).ToArray();
		// Lvl3 is the furthest, so Lvl4 to Lvl10 are locked, each with its padlock one unit behind
		// the button in z. Both sides are sorted because spawn order is not fixed.
		Vector3[] locked=Enumerable.Range(4,7).Select(n => Find("Lvl"+n).transform.position+new Vector3(0,0,1)).ToArray();
		Assert.Equal(locked.OrderBy(p => p.x+10*p.y),padlocks.OrderBy(p => p.x+10*p.y));
		Do("click Lvl4","wait 0.6");
		Assert.Equal("levels",Engine.scene);
	}

	[Fact]
	public void EachWorldHasItsTotalTimeOnStartAndRestartAndItsFarPlane(){
		// The totals are 65, 80 and 110 seconds, and the far planes are 500, 500 and 350. Restart
		// after a drop to 5 seconds brings back the full total.
		foreach(var (world,total,far) in new[]{ ("Mundo1",65,500),("Mundo2",80,500),("Mundo3",110,350) }){
			Load("Lvl1","selected_lvl","Lvl1","mundo",world);
			Tiempo tiempo=Get<Tiempo>("Tiempo");
			Assert.Equal(total-0.1f,tiempo.timeToFinish,3);
			Assert.Equal(far,Camera.main.far);
			tiempo.timeToFinish=5;
			Do("tap Restart");
			Assert.Equal(total-0.1f,tiempo.timeToFinish,3);
		}
	}

	[Fact]
	public void CountdownTurnsOrangeAtFortyRedAtTwentyAndEndsAtZero(){
		Load("Lvl11","selected_lvl","Lvl11","mundo","Mundo2");
		Tiempo tiempo=Get<Tiempo>("Tiempo");
		// Each frame takes 0.5 seconds off, so the checks run at exactly 40 and at exactly 20
		// seconds, the points where the colour changes.
		foreach(var (time,material) in new[]{ (40.5f,"naranja"),(20.5f,"rojo") }){
			tiempo.timeToFinish=time;
			Engine.Frame(0.5f);
			Assert.Equal(material,Get<GUIText>("Tiempo").material.name);
			Assert.Equal("Lvl11",Engine.scene);
		}
		// Two frames are run before the scene is checked against the world's level menu.
		tiempo.timeToFinish=0.5f;
		Engine.Frame(0.5f);
		Engine.Frame(0.5f);
		Assert.Equal("levels2",Engine.scene);
	}

	[Fact]
	public void WorldsBannerIsTheWidestThatLeavesTenPixelsAndTheWorldsSitAboveIt(){
		MobileCoreManager.instance.beginShowBanners=true;
		// The worlds' y is 360 minus the banner height times density: 360-90=270, 360-60=300,
		// 360-50*2=260, and 360 when there is no banner. At width 738, the 728 banner would leave
		// exactly ten pixels and is passed over.
		foreach(var (width,density,banner,y) in new[]{ (800,1f,"728x90",270f),(738,1f,"468x60",300f),(800,2f,"320x50",260f),(300,1f,"no size",360f) }){
			Screen.width=width;
			DisplayMetricsAndroid.Density=density;
			Load("Pantalla Mundos");
			Assert.True(Printed("Admob CreateBanner "+banner+" BOTTOM_CENTER"));
			Assert.Equal(y,Get<GUITexture>("Mundo1").pixelInset.y);
		}
	}

	[Fact]
	public void CarScreenBannerIsTheWidestThatFitsAndTheButtonsSitOnIt(){
		// Here the width only has to exceed the banner's width, so 729 takes 728x90 but 728 drops
		// to 468x60. ButtonBack's y equals the banner height.
		foreach(var (width,banner,y) in new[]{ (729,"728x90",90f),(728,"468x60",60f),(320,"no size",0f) }){
			Screen.width=width;
			Load("Select car");
			Assert.True(Printed("Admob CreateBanner "+banner+" BOTTOM_CENTER"));
			Assert.Equal(y,Get<GUITexture>("ButtonBack").pixelInset.y);
			Assert.Equal(y+25,Get<GUIText>("BackText").pixelOffset.y);
		}
	}

	[Fact]
	public void LevelMenuBannerIsTheWidestThatLeavesTenPixelsBesideTheButton(){
		MobileCoreManager.instance.beginShowBanners=true;
		// The button's x is whatever is left after the banner and 160 pixels: 800-468-160=172, as
		// in JobTests, and 481-320-160=1. At 480, and at 800 with density 2, nothing is left, so
		// there is no banner and x is 0.
		foreach(var (width,density,banner,x) in new[]{ (481,1f,"320x50",1f),(480,1f,"no size",0f),(800,2f,"no size",0f) }){
			Screen.width=width;
			DisplayMetricsAndroid.Density=density;
			Load("levels","mundo","Mundo1");
			Assert.True(Printed("Admob CreateBanner "+banner+" BOTTOM_RIGHT"));
			Assert.Equal(x,Get<GUITexture>("Button").pixelInset.x);
			Assert.Equal(x+75,Get<GUIText>("MenuButton").pixelOffset.x);
		}
	}

	[Fact]
	public void LevelMenuShowsOnlyTheFirstReadyAdSource(){
		Load("levels","mundo","Mundo1");
		Assert.False(MobileCoreManager.instance.seHaComidoUnNordoNegro);
		Appodeal.loaded=true;
		MobileCoreManager.instance.mobileCore.interstitialReady=true;
		AdmobPlugin.interstitialReady=true;
		// Priority runs Appodeal, then MobileCore, then Admob. After each pass the source that was
		// shown is switched off, MobileCore stays ready only after the Appodeal pass, and the flag
		// is cleared so the next load can show an ad again.
		foreach(string shown in new[]{ "Appodeal showBanner","MobileCore ShowInterstitial","Admob DisplayInterstitial" }){
			Engine.printed.Clear();
			MobileCoreManager.instance.seHaComidoUnNordoNegro=false;
			Load("levels");
			Assert.Equal(new[]{ shown },Engine.printed.FindAll(l => l.Contains("show") || l.Contains("Show") || l.Contains("Display")));
			Assert.True(MobileCoreManager.instance.seHaComidoUnNordoNegro);
			Appodeal.loaded=false;
			MobileCoreManager.instance.mobileCore.interstitialReady=shown.StartsWith("Appodeal");
		}
	}

	[Fact]
	public void RunByMouseTakesTheCarInFrontAndTheWorldsLevelMenu(){
		foreach(var (world,scene) in new[]{ ("Mundo2","levels2"),("Mundo3","levels3") }){
			Load("Select car","mundo",world);
			// Without a pan, the car in front is Matv, and clicking with the mouse needs 0.6
			// seconds where a tap needs 0.4.
			Do("click ButtonRun","wait 0.6");
			Assert.Equal("Matv",PlayerPrefs.GetString("coche"));
			Assert.Equal(scene,Engine.scene);
		}
	}

	[Fact]
	public void StarsFileSitsBesideTheDataFolderOnDesktopAboveItOnAndroidAndInDocumentsOnIPhone(){
		Application.dataPath="/app/Game/Data";
		Application.persistentDataPath="/data/game/files";
		// On desktop the file goes in the parent of dataPath, on Android in the parent of
		// persistentDataPath, and on iPhone in Documents two levels above dataPath.
		Assert.Equal("/app/Game/mundo1",GestioArxius.pathForDocumentsFile("mundo1"));
		Application.platform=RuntimePlatform.Android;
		Assert.Equal("/data/game/mundo1",GestioArxius.pathForDocumentsFile("mundo1"));
		Application.platform=RuntimePlatform.IPhonePlayer;
		Application.dataPath="/var/apps/ABC/Game.app/Data";
		Assert.Equal("/var/apps/ABC/Documents/mundo1",GestioArxius.pathForDocumentsFile("mundo1"));
	}

	[Fact]
	public void StarsFileThatExistsIsReadAsItIs(){
		File.WriteAllLines(Path.Combine(folder,"mundo1"),new[]{ "level 1 :2","level 2 :1" });
		string[] lines=GestioArxius.readStringFromFile("mundo1");
		// An existing file is left unchanged, and the array read from it is padded with nulls.
		Assert.Equal(new[]{ "level 1 :2","level 2 :1",null },lines[0..3]);
		Assert.Equal(2,StarsFile().Length);
	}

	[Fact]
	public void PedalIconsOnAndroidDimByTheHalfTouchedAndComeBackWhenTheTouchEnds(){
		Application.platform=RuntimePlatform.Android;
		Load("Lvl1","selected_lvl","Lvl1","mundo","Mundo1");
		GUITexture freno=Get<GUITexture>("Freno"), acelerador=Get<GUITexture>("Acelerador");
		// With the default width of 800, a touch at 700 dims the accelerator and a touch at 100
		// dims the brake. One frame after the touch ends, both return to 0.9.
		foreach(var (x,pedal) in new[]{ (700f,acelerador),(100f,freno) }){
			Engine.Tap(new Vector2(x,240));
			Engine.Frame(0.1f);
			Assert.Equal(0.1f,pedal.color.a);
			Engine.Frame(0.1f);
			Assert.Equal(0.9f,freno.color.a);
			Assert.Equal(0.9f,acelerador.color.a);
		}
		freno.color=new Color(1,1,1,0.1f);
		// A touch at x 400 dims neither pedal and brings back one that had been left dim.
		Engine.Tap(new Vector2(400,240));
		Engine.Frame(0.1f);
		Assert.Equal(0.9f,freno.color.a);
		Assert.Equal(0.9f,acelerador.color.a);
	}

	[Fact]
	public void AirpushBeforeInitFails(){
		// Clearing the private static plugin field makes the call throw, and the log still holds
		// the message.
		typeof(Airpush).GetField("plugin",BindingFlags.NonPublic|BindingFlags.Static).SetValue(null,null);
		Assert.Throws<NullReferenceException>(() => Airpush.RequestSmartWall());
		Assert.True(Printed("Like a toucin"));
	}
}
