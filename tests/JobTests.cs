/*
 * Drives the game end to end through the GameTest fixture: each fact may load a scene, seeding
 * PlayerPrefs from name and value pairs, then sends tap, click, wait, enter and axis commands. It
 * asserts on the engine's printed log, the current scene, counts of spawned objects, component
 * fields or the stars file in the test's own folder. Some facts depend on order within the fact: a
 * file line or a flag is set first, and the scene is then reloaded so the screen reads it.
 */
using System;
using System.IO;
using System.Linq;
using AirpushPlugin;
using UnityEngine;
using Xunit;

// One test a job of the game, through the example's scenes and commands.
public class JobTests : GameTest {

	[Fact]
	public void MainMenuStartsTheAdsAndItsThreeDButtonsWork(){
		// No scene is loaded here, so these checks read what Program.Start printed for the
		// starting menu.
		Assert.True(Printed("Admob Init") && Printed("Appodeal initialize"));
		Assert.True(Printed("Java com.cymeza.airpush.AirpushPlugin.getInstance"));
		Do("tap MoreGames3d");
		// The store link searches by publisher name, with the space percent-encoded.
		Assert.True(Printed("OpenURL market://search?q=pub:\"Tortebex%20Games\""));
		Do("tap Exit3d");
		Assert.True(Engine.quit);
		// Both the 3D and the plain Play buttons pass through the Loading scene before the worlds
		// screen, as the logged LoadLevel shows.
		Do("tap Play3d","wait 0.2");
		Assert.True(Printed("LoadLevel Loading"));
		Assert.Equal("Pantalla Mundos",Engine.scene);
	}

	[Fact]
	public void PlayGoesToTheWorldsThroughLoading(){
		Do("tap Play","wait 0.4");
		Assert.True(Printed("LoadLevel Loading"));
		Assert.Equal("Pantalla Mundos",Engine.scene);
	}

	[Fact]
	public void ExitQuits(){
		Do("tap Exit");
		Assert.True(Printed("Quit"));
	}

	[Fact]
	public void LoadingCentresItsTextAndLoadsTheSavedScene(){
		// Loading reads the scene to open from the selected_lvl preference.
		Load("Loading","selected_lvl","Select car");
		// 0.4375 is 0.5-100f/800/2, the same half-width form checked in CenterTextCentresItsText.
		Assert.Equal(0.4375f,Find("Loading").transform.position.x,3);
		// The Load frame only places the text, and a second frame is needed before the saved scene
		// replaces Loading.
		Engine.Frame(0.1f);
		Assert.Equal("Select car",Engine.scene);
	}

	[Fact]
	public void WorldButtonsSaveTheWorldOrKeepIt(){
		Load("Pantalla Mundos");
		Do("tap Mundo2","wait 0.4");
		Assert.Equal("Mundo2",PlayerPrefs.GetString("mundo"));
		Assert.Equal("Select car",Engine.scene);
		Load("Pantalla Mundos");
		// Continuar saves no world of its own, so the Mundo2 stored by the earlier tap is still
		// there.
		Do("tap Continuar","wait 0.4");
		Assert.Equal("Mundo2",PlayerPrefs.GetString("mundo"));
		Assert.Equal("Select car",Engine.scene);
	}

	[Fact]
	public void WorldsScreenPlacesTheWorldsAndShowsTheBannerOnceTheCarScreenStartedIt(){
		Load("Pantalla Mundos");
		// No banner is made on this screen until beginShowBanners is set, which the car screen
		// does.
		Assert.False(Printed("Admob CreateBanner 728x90 BOTTOM_CENTER"));
		Assert.Equal(new Rect(325,270,150,120),Get<GUITexture>("Mundo2").pixelInset);
		MobileCoreManager.instance.beginShowBanners=true;
		Load("Pantalla Mundos");
		Assert.True(Printed("Admob CreateBanner 728x90 BOTTOM_CENTER"));
	}

	[Fact]
	public void CarButtonsPanTheCameraAndChangeThePicture(){
		Load("Select car");
		Assert.Equal("militar",Get<GUITexture>("CarSelected").texture.name);
		// Three seconds let the camera pan finish, and the range allows it to stop just short of
		// 6.
		Do("tap Right","wait 3");
		Assert.InRange(Camera.main.transform.position.x,5.9f,6f);
		Assert.Equal("jeep",Get<GUITexture>("CarSelected").texture.name);
		Do("tap Left","wait 3");
		Assert.InRange(Camera.main.transform.position.x,0f,0.1f);
		Assert.Equal("militar",Get<GUITexture>("CarSelected").texture.name);
	}

	[Fact]
	public void RunSavesTheCarInFrontOfTheCameraAndGoesToTheLevels(){
		Load("Select car","mundo","Mundo1");
		// The saved name is Jeep, capitalised, although the picture's texture is named jeep.
		Do("tap Right","wait 3","tap ButtonRun","wait 0.4");
		Assert.Equal("Jeep",PlayerPrefs.GetString("coche"));
		Assert.Equal("levels",Engine.scene);
		Load("Select car","mundo","Mundo2");
		Do("tap ButtonRun","wait 0.4");
		// The level menu depends on the saved world: Mundo1 leads to levels, and Mundo2 leads to
		// levels2.
		Assert.Equal("levels2",Engine.scene);
	}

	[Fact]
	public void CarScreenStartsTheBannersAndLiftsItsButtonsOverIt(){
		Load("Select car");
		Assert.True(MobileCoreManager.instance.beginShowBanners);
		Assert.True(Printed("Admob CreateBanner 728x90 BOTTOM_CENTER") && Printed("Admob LoadInterstitial"));
		// The run button's y of 90 is the height of the 728x90 banner. The Start text sits at the
		// button's centre, 600+75 and 90+25.
		Assert.Equal(new Rect(600,90,150,50),Get<GUITexture>("ButtonRun").pixelInset);
		Assert.Equal(new Vector2(675,115),Get<GUIText>("Start").pixelOffset);
	}

	[Fact]
	public void LevelButtonsLockLevelsPastTheFurthestAndAFreeOneLoadsItsScene(){
		Load("levels","mundo","Mundo1");
		// With no level_pased saved, nine levels get a padlock, and the click shows that Lvl1
		// stays open.
		Assert.Equal(9,Count("Candado(Clone)"));
		Do("click Lvl1","wait 0.6");
		Assert.Equal("Lvl1",Engine.scene);
	}

	[Fact]
	public void WorldOneMenuShowsTheStarsOfTheFile(){
		Load("levels","mundo","Mundo1");
		// Index 2 is the third line, level 3, and the menu is reloaded so that it reads the
		// changed file.
		GestioArxius.ReplaceLine("level 3 :2",2,"mundo1");
		Load("levels");
		Do("wait 0.6");
		Vector3[] stars=Engine.objects.Where(g => g.name=="Star(Clone)").Select(g => g.transform.position).ToArray();
		Assert.Equal(2,stars.Length);
		// Two stars start 0.05 left of their button.
		Assert.Equal(Find("Lvl3").transform.position.x-0.05f,stars[0].x,3);
	}

	[Fact]
	public void AnyWorldMenuShowsTheStarsOfItsBlockOfTheFile(){
		Load("levels2","mundo","Mundo2");
		// World two still reads the file named mundo1, with level 12 at index 11.
		GestioArxius.ReplaceLine("level 12 :3",11,"mundo1");
		Load("levels2");
		Do("wait 1");
		Vector3[] stars=Engine.objects.Where(g => g.name=="Star(Clone)").Select(g => g.transform.position).ToArray();
		Assert.Equal(3,stars.Length);
		// With three stars, the last one sits 0.05 right of its button.
		Assert.Equal(Find("Lvl12").transform.position.x+0.05f,stars[2].x,3);
	}

	[Fact]
	public void LevelMenuPlacesItsBackButtonBesideTheBannerAndGoesBackToTheMainMenu(){
		MobileCoreManager.instance.beginShowBanners=true;
		Load("levels","mundo","Mundo1");
		Assert.True(Printed("Admob CreateBanner 468x60 BOTTOM_RIGHT"));
		Assert.Equal(172,Get<GUITexture>("Button").pixelInset.x);
		Do("tap Button","wait 0.4");
		Assert.Equal("MenuPrincipal",Engine.scene);
	}

	[Fact]
	public void LevelStartSpawnsTheChosenCarOnTheGroundAndTheCameraFollowsIt(){
		Load("Lvl3","selected_lvl","Lvl3","coche","Matv","mundo","Mundo1");
		GameObject car=Find("Matv(Clone)");
		Assert.Equal(2.28238f,car.transform.position.y,4);
		// The next level is the selected one with its number raised by one.
		Assert.Equal("Lvl4",Lvl.nextLvl);
		Assert.Equal(500,Camera.main.far);
		float x=Camera.main.transform.position.x;
		// Moving the car 10 in x moves the camera by the same 10 after a single frame.
		car.transform.position=car.transform.position+new Vector3(10,0,0);
		Engine.Frame(0.1f);
		Assert.Equal(x+10,Camera.main.transform.position.x,3);
	}

	[Fact]
	public void CountdownShowsTheTimeLeftAndEndsTheLevelWhenItRunsOut(){
		Load("Lvl1","selected_lvl","Lvl1","mundo","Mundo1");
		GUIText text=Get<GUIText>("Tiempo");
		// Mundo1 gives 65 seconds, and the load frame of 0.1 has already passed.
		Assert.Equal("Time 64.9",text.text);
		Assert.Equal("verde",text.material.name);
		// Once 65.2 seconds have gone by, the time has run out and the level menu of the world is
		// loaded.
		Do("wait 65.2");
		Assert.Equal("levels",Engine.scene);
	}

	[Fact]
	public void ClockAddsFiveSecondsOnce(){
		Load("Lvl1","selected_lvl","Lvl1","mundo","Mundo1");
		Tiempo tiempo=Get<Tiempo>("Tiempo");
		float before=tiempo.timeToFinish;
		// The second entry adds nothing, and the 0.1 that is taken off is the load frame.
		Do("enter Reloj","enter Reloj");
		Assert.Equal(before+5-0.1f,tiempo.timeToFinish,3);
		Do("wait 3");
		Assert.Null(Find("Reloj"));
	}

	[Fact]
	public void RestartPutsTheCarBackAndGivesTheFullTime(){
		Load("Lvl1","selected_lvl","Lvl1","mundo","Mundo1");
		GameObject car=GameObject.FindGameObjectWithTag("Player");
		car.transform.position=new Vector3(5,5,5);
		// Restart moves the car to the Level object's position and resets the clock to the world's
		// full time.
		Do("wait 2","tap Restart");
		Assert.Equal(Find("Level").transform.position,car.transform.position);
		Assert.Equal(65-0.1f,Get<Tiempo>("Tiempo").timeToFinish,3);
	}

	[Fact]
	public void FinishShowsTheFinishScreenSavesTheRunAndGoesBackToTheLevelMenu(){
		Load("Lvl1","selected_lvl","Lvl1","mundo","Mundo1");
		Do("enter Meta");
		Assert.Equal(1,Count("PantallaFinal(Clone)"));
		Assert.Null(GameObject.FindGameObjectWithTag("Player"));
		// A first finish of Lvl1 raises the furthest level to Lvl2. With about 65 seconds left,
		// the run earns three stars.
		Assert.Equal("Lvl2",PlayerPrefs.GetString("level_pased"));
		Assert.Equal("level 1 :3",StarsFile()[0]);
		// The three stars appear about 2 seconds after the finish, and the level menu loads after
		// 5.5 seconds in all.
		Do("wait 2");
		Assert.Equal(3,Count("Estrella(Clone)"));
		Do("wait 3.5");
		Assert.Equal("levels",Engine.scene);
	}

	[Fact]
	public void FinishStarGrowsPlaysItsSoundAndSpawnsParticles(){
		Load("Lvl1","selected_lvl","Lvl1","mundo","Mundo1");
		Do("enter Meta","wait 0.5");
		GameObject star=Find("Estrella(Clone)");
		// At 0.5 seconds the star is still silent, and by 1.2 seconds it has grown to 0.15 and its
		// sound plays.
		Assert.False(star.GetComponent<AudioSource>().isPlaying);
		Do("wait 0.7");
		Assert.Equal(0.15f,star.transform.localScale.y,3);
		Assert.True(star.GetComponent<AudioSource>().isPlaying);
		GameObject particles=Find("Particulas(Clone)");
		Assert.Equal(235.4f,particles.transform.position.x,3);
		Do("wait 1.1");
		// The emitter component is gone 1.1 seconds after the check, but the particles object
		// itself is still there.
		Assert.Null(particles.GetComponent<ParticleEmitter>());
	}

	[Fact]
	public void PedalIconsDimWithTheVerticalAxis(){
		Load("Lvl1","selected_lvl","Lvl1","mundo","Mundo1");
		// A positive axis dims the accelerator to 0.1 and a negative one dims the brake. At zero,
		// both come back to 0.9.
		Do("axis 1");
		Assert.Equal(0.1f,Get<GUITexture>("Acelerador").color.a);
		Do("axis -1");
		Assert.Equal(0.1f,Get<GUITexture>("Freno").color.a);
		Do("axis 0");
		Assert.Equal(0.9f,Get<GUITexture>("Freno").color.a);
		Assert.Equal(0.9f,Get<GUITexture>("Acelerador").color.a);
	}

	[Fact]
	public void ClockSpinsAboutUp(){
		Load("Lvl1","selected_lvl","Lvl1","mundo","Mundo1");
		float start=Find("Reloj").transform.rotation.y;
		Do("wait 4.5");
		// For a turn about the up axis, the quaternion's y is the sine of half the angle, so asin
		// times 360/π gives degrees. Ninety degrees in 4.5 seconds is 20 degrees a second.
		float degrees=(float)((Math.Asin(Find("Reloj").transform.rotation.y)-Math.Asin(start))*360/Math.PI);
		Assert.Equal(90,degrees,2);
	}

	[Fact]
	public void TimeBarShrinksOverSixtySeconds(){
		Load("Lvl1","selected_lvl","Lvl1","mundo","Mundo1");
		Do("wait 14.9");
		// After 15 seconds, with 14.9 waited plus the load frame, a quarter of sixty has passed
		// and a bar 75 wide and 10 high is drawn.
		Assert.Contains(GUI.drawn,r => r.width>74.9f && r.width<75.1f && r.height==10);
	}

	[Fact]
	public void InGameAdsClearTheBannerAndLoadAnInterstitial(){
		// The log is cleared first so that the comparison pins the exact sequence and nothing else
		// logged during the load.
		Engine.printed.Clear();
		Load("Lvl1","selected_lvl","Lvl1","mundo","Mundo1");
		Assert.Equal(new[]{ "LoadLevel Lvl1","Admob DestroyBanner","Admob LoadInterstitial" },Engine.printed);
	}

	[Fact]
	public void StarsFileIsCreatedReadAndOneLineReplaced(){
		// Reading a missing file creates 30 lines of the form "level N :0 ", each with a trailing
		// space that lines written by ReplaceLine do not have.
		string[] lines=GestioArxius.readStringFromFile("mundo1");
		Assert.Equal(30,StarsFile().Length);
		Assert.Equal("level 30 :0 ",lines[29]);
		GestioArxius.ReplaceLine("level 2 :1",1,"mundo1");
		lines=GestioArxius.readStringFromFile("mundo1");
		Assert.Equal(new[]{ "level 1 :0 ","level 2 :1","level 3 :0 " },lines.Take(3));
		// The array that is read can be longer than the file, with null entries at the end, so
		// only the non-null lines are counted.
		Assert.Equal(30,lines.Count(l => l!=null));
		File.Delete(Path.Combine(folder,"mundo1"));
		// When the file is missing, ReplaceLine first builds the full default file and then
		// replaces the line.
		GestioArxius.ReplaceLine("level 3 :2",2,"mundo1");
		Assert.Equal(new[]{ "level 2 :0 ","level 3 :2","level 4 :0 " },StarsFile().Skip(1).Take(3));
	}

	[Fact]
	public void AirpushCallsReachTheJavaPluginAfterInit(){
		Airpush.RequestSmartWall();
		Airpush.ShowSmartWall();
		// Each call is logged as a Java call on the plugin, and readiness comes back false.
		Assert.False(Airpush.IsSmartWallReady());
		string plugin="Java com.cymeza.airpush.AirpushPlugin.";
		Assert.True(Printed(plugin+"requestSmartWall") && Printed(plugin+"showSmartWall") && Printed(plugin+"isSmartWallReady"));
	}

	[Fact]
	public void MostrarSACallsFooOnTheActivity(){
		// At startup the current activity is fetched, and foo is then called on it.
		Assert.True(Printed("Java com.unity3d.player.UnityPlayer.currentActivity"));
		Assert.True(Printed("Java currentActivity.foo"));
	}

	[Fact]
	public void CenterTextCentresItsText(){
		Load("Pantalla Mundos");
		// The expected x is 0.5-140f/800/2, which is 0.4125.
		Assert.Equal(0.5f-140f/800/2,Find("Titulo").transform.position.x,4);
	}
}
