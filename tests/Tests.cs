using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-ins keep static state (prefs, volume, clock, standard output).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests
{
	/// <summary>
	/// Not readonly because the sound test replaces it; GameObject.Find then returns the newer
	/// objects of the same names.
	/// </summary>
	Scene scene = new Scene();
	readonly StringWriter output = new StringWriter();

	public MenuTests()
	{
		PlayerPrefs.DeleteAll();
		Console.SetOut(output);
	}

	// Sends the message, then checks that the objects named in shown show and those in hidden don't.
	void Sends(string method, string shown, string hidden, object arg = null)
	{
		scene.Send(method, arg);
		foreach (var name in (shown + " " + hidden).Trim().Split(' '))
			Assert.True(GameObject.Find(name).activeSelf == shown.Split(' ').Contains(name), name);
	}

	[Fact]
	public void AwakeAfterNextLevelOpensLevelSelectOnce()
	{
		Time.timeScale = 0;
		PauseGame.IsNextLevelButtonClick = true;
		Sends("Awake", "levelsel", "main");
		Assert.Equal(1f, Time.timeScale);
		Assert.Contains("ShowBottomRightNativeAd\nAd: ShowTopRightBanner", output.ToString());
		Sends("Awake", "main", "levelsel");
	}

	[Fact]
	public void SoundSwitchesAndIsRestoredAtStartUnlessUnsaved()
	{
		AudioListener.volume = 0.5f;
		Sends("Start", "SoundOn", "SoundOff");
		Assert.Equal(0.5f, AudioListener.volume);
		Sends("SoundOf", "SoundOff", "SoundOn");
		// A fresh scene rebuilds every object, so showing SoundOff after Start must come from
		// state kept outside them.
		scene = new Scene();
		Sends("Start", "SoundOff", "SoundOn");
		Assert.Equal(0f, AudioListener.volume);
		Sends("SoundOnn", "SoundOn", "SoundOff");
		AudioListener.volume = 0;
		scene.Send("Start");
		Assert.Equal(1f, AudioListener.volume);
	}

	[Fact]
	public void MissionCheckUnlocksOnlyButtonsBelowIt()
	{
		PlayerPrefs.SetInt("MissionCheck", 2);
		scene.menu.b[0].interactable = false;
		scene.menu.b[3].interactable = true;
		scene.Send("Start");
		// b0, cleared above, stays off and b3, set above, stays on, so for a MissionCheck of 2
		// Start is expected to turn on only b1 and turn nothing off.
		Assert.Equal(new[] { false, true, false, true }, scene.menu.b.Select(b => b.interactable));
	}

	[Fact]
	public void PanelsAndPagesLeadEachWay()
	{
		Sends("ActiveMissionFromMain", "mission", "main");
		Sends("BackMainFromMission", "main", "mission");
		Sends("ActiveLevelFromMain", "levelsel", "main");
		Sends("BackMainFromLevel", "main", "levelsel");
		Assert.Contains("ShowStartApp", output.ToString());
		Sends("MissionLevel", "levelsel level1", "level0", 1);
		Sends("BackToMissionFromLevel", "mission", "levelsel");
		Sends("Back_Button", "level0 Next_B", "level1 Back_B");
		Sends("Next_Button", "level1 Back_B", "level0 Next_B");
		scene.Send("setlevel", 1);
		scene.Send("NextCarB");
		Sends("BackToLevel4mPaint", "levelsel", "PaintPanel Car1 Car2");
	}

	[Fact]
	public void PickLevelAndBus()
	{
		scene.Send("NextCarB");
		scene.Send("ActiveLevelFromMain");
		// Car 0 is saved although NextCarB was sent first, so picking a level is expected to reset
		// the car.
		Sends("setlevel", "PaintPanel Car1", "Car2 levelsel", 2);
		Assert.Equal((2, 0), (PlayerPrefs.GetInt("Level"), PlayerPrefs.GetInt("CarNo")));
		Sends("NextCarB", "Car2 BackCar", "Car1 NextCar");
		Assert.Equal(1, PlayerPrefs.GetInt("CarNo"));
		Sends("BackCarB", "Car1 NextCar", "Car2 BackCar");
		Assert.Equal(0, PlayerPrefs.GetInt("CarNo"));
	}

	[Fact]
	public void PaintPutsColourOnBusUnlessUnknown()
	{
		var colours = new[] { "yellow", "blue", "red", "green", "pink" };
		for (int i = 0; i < 5; i++)
		{
			scene.Send("Paint", colours[i]);
			// The fifth colour, pink, is not in tex, so the bus is expected to keep green, the
			// texture at index 3.
			Assert.Same(scene.menu.tex[Math.Min(i, 3)], scene.menu.BusMaterial.GetTexture("_MainTex"));
		}
	}

	[Fact]
	public void PlayLoadsAfterFiveSeconds()
	{
		float start = Time.time;
		scene.Send("setlevel", 1);
		Sends("PlayGame", "loding", "PaintPanel Car1 Car2");
		Assert.Contains("ShowCenterNativeAd", output.ToString());
		Assert.Contains("RemoveCenterNativeAd\nLoad scene play at " + (start + 5) + " s", output.ToString());
	}

	[Fact]
	public void StoreLinksOpenAndQuitEndsRun()
	{
		bool quit = false;
		Application.quitting += () => quit = true;
		scene.Send("RateUs");
		scene.Send("MoreDev");
		scene.Send("Quit");
		Assert.Contains("Open market://details?id=com.example.modern.crazy.car.prado.bus.game\n"
			+ "Open https://play.google.com/store/apps/developer?id=Example+Studio", output.ToString());
		Assert.True(quit);
	}
}

public class MoveTests
{
	readonly Scene scene = new Scene();
	move walker => scene.walker;
	float X => walker.transform.position.x;

	void Frames(int count)
	{
		for (int i = 0; i < count; i++) scene.Send("Update");
	}

	[Fact]
	public void WalksToTargetWithoutPassingIt()
	{
		scene.Send("Start");
		Assert.True(walker.GetComponent<Animator>().GetBool("IsWalk"));
		Frames(60);
		// Sixty frames of a sixtieth of a second make one second, so the walker is expected to
		// cover 1.5 units a second.
		Assert.Equal(1.5f, X, 3);
		Assert.Same(walker.target, walker.transform.facing);
		Frames(100);
		// Another 100 frames would reach 4, but MoveTowards returns the target itself once within
		// reach, so the walker stops at exactly 3.
		Assert.Equal(3f, X);
		walker.MoveBusIsAtStop = false;
		walker.target = GameObject.Find("BusDoor").transform;
		Frames(10);
		Assert.Equal(3f, X);
	}

	[Fact]
	public void SentFromBusDoorAndBack()
	{
		var stop = walker.target;
		walker.transform.position = new Vector3(5, 0, 0);
		walker.MoveBusIsAtStop = false;
		scene.Send("NewTarget", stop);
		Assert.True(walker.GetComponent<Animator>().GetBool("IsWalk"));
		Frames(10);
		// The walker starts at 5, yet 0.25 fits ten frames of 0.025 from the origin, where BusDoor
		// stands.
		Assert.Equal(0.25f, X, 3);
		scene.Send("PassengersWalk");
		Frames(4);
		// Four frames of 0.025 take it from 0.25 down to 0.15, back toward the door.
		Assert.Equal(0.15f, X, 3);
		scene.Send("MoveBrideFinalStop", stop);
		Frames(10);
		Assert.Equal(0.4f, X, 3);
	}
}
