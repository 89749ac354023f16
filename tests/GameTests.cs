/*
 * Each test types lines into a Player through Command and checks what was printed, the styles in
 * GUI.drawn, or static state such as PlayerPrefs and Engine.scene. Console output goes to a
 * StringWriter for the whole test, and Do clears it before each batch of lines. The constructor
 * and Hunt create a Player, which resets Engine, PlayerPrefs and Screen. Static script fields such
 * as Controller.gameOver and SelectGameMode.selectedObject are not reset by that, so the tests
 * that rely on them set them directly.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>Each job of the game, typed into the player as a user would, then the rules under them.</summary>
public class GameTests
{
	static readonly string[] Animals = { "Rabbit", "Zebra", "Fox", "Bear" };
	/// <summary>
	/// The level objects are named "Zebar" by Player.Build, unlike the button style "btnZebra"
	/// built from Animals.
	/// </summary>
	static readonly string[] LevelObjects = { "Rabbit", "Zebar", "Fox", "Bear" };
	readonly StringWriter output = new();
	Player player;

	public GameTests()
	{
		Console.SetOut(output);
		player = new Player();
	}

	/// <summary>Types the lines into the player and returns what they printed.</summary>
	string Do(params string[] lines)
	{
		output.GetStringBuilder().Clear();
		foreach (var line in lines)
			player.Command(line);
		return output.ToString();
	}

	/// <summary>From a new menu into the mission of an animal's level, its unlock key then cleared.</summary>
	void Hunt(int animal, int level)
	{
		player = new Player();
		// For example animal 2 and level 3 give "Level3_3". Setting it to 1 first makes that
		// level's button UnlockLevel. Clearing it after entering the scene lets a test check what
		// the mission scene writes to the key afterwards.
		var key = $"Level{animal + 1}_{level}";
		Do($"pref {key} 1", "click btnstylePlay", "click btn" + Animals[animal], "click UnlockLevel" + level, $"pref {key} 0");
	}

	static string[] Styles() => GUI.drawn.Select(c => c.style).ToArray();

	/// <summary>The active mission and level objects of the mission scene.</summary>
	static string[] MissionAndLevelShown() =>
		Engine.Active().Select(o => o.name).Where(name => Regex.IsMatch(name, "^(Mission|Rabbit|Zebar|Fox|Bear)[0-9]$")).ToArray();

	[Fact]
	public void MenuShowsBestScoreAndButtons()
	{
		var screen = Do("pref BestHunt 7");
		// The default 1024 by 768 screen gives a GUI scale of 1, so this rect is printed as
		// written.
		Assert.Contains("Label def (15, 120, 64, 64) \"7\"", screen);
		Assert.Equal(new[] { "logo", "bestScore", "def", "btnstylePlay", "btnstyleMore", "btnstyleRate", "musicOnStyle", "soundOnStyle" }, Styles());
	}

	[Fact]
	public void PlayClicksLoadsSelectObjectiveAndShowsInterstitial()
	{
		var screen = Do("click btnstylePlay");
		// The click effect and the ad come inside the click's frame; the scene load is printed at
		// the end of that frame.
		Assert.Contains("play click\nad: interstitial shown\nload SelectObjective\n", screen);
		Assert.Equal("SelectObjective", Engine.scene);
	}

	[Fact]
	public void MoreGamesAndRateOpenTheStore()
	{
		foreach (var button in new[] { "btnstyleMore", "btnstyleRate" })
			Assert.Contains("open https://play.google.com/store/apps/developer?id=Example+Game+Studio", Do("click " + button));
	}

	[Fact]
	public void MusicPlaysAtStartAndToggles()
	{
		Assert.Contains("play music", output.ToString());
		Assert.Contains("stop music", Do("click musicOnStyle"));
		// For "Music", 1 means off, so a missing key reads as on.
		Assert.Equal(1, PlayerPrefs.GetInt("Music"));
		Assert.Contains("play music", Do("click musicOffStyle"));
		Assert.Equal(0, PlayerPrefs.GetInt("Music"));
	}

	[Fact]
	public void ClickPlaysOnlyWhileEffectsAreOn()
	{
		Assert.Contains("play click", Do("click btnstyleMore"));
		Assert.DoesNotContain("play click", Do("click soundOnStyle", "click btnstyleMore"));
		Assert.Equal(1, PlayerPrefs.GetInt("FX"));
		Assert.Contains("play click", Do("click soundOffStyle"));
		Assert.Equal(0, PlayerPrefs.GetInt("FX"));
	}

	[Fact]
	public void EscapeOnTheMenuQuits()
	{
		Assert.Contains("quit", Do("key Escape"));
		Assert.True(Engine.quit);
	}

	[Fact]
	public void AnimalButtonsSetSelectedObjectAndLoadLevelMap()
	{
		Do("click btnstylePlay");
		for (int animal = 0; animal < 4; animal++)
		{
			Assert.Contains("log: " + Animals[animal], Do("click btn" + Animals[animal]));
			Assert.Equal(animal, SelectGameMode.selectedObject);
			Do("click btnBack");
		}
	}

	[Fact]
	public void LevelMapOpensUnlockedLevelsOnlyAndGoesBack()
	{
		Do("pref Level2_4 1", "click btnstylePlay", "click btnZebra", "click LockLevel");
		Assert.Equal("LevelMap", Engine.scene);
		Do("click btnBack");
		Assert.Equal("SelectObjective", Engine.scene);
		Do("click btnZebra", "click UnlockLevel4");
		Assert.Equal("ObjectiveScene", Engine.scene);
		Assert.Equal(4, LevelMapScript.seletedLevel);
	}

	[Fact]
	public void MissionSceneShowsTheChosenMissionAndLevelAndUnlocksIt()
	{
		Hunt(2, 3);
		Assert.Null(GameObject.Find("Sound"));
		Assert.Equal(new[] { "Mission3", "Fox3" }, MissionAndLevelShown());
		Assert.Equal(1, PlayerPrefs.GetInt("Level3_3"));
	}

	[Fact]
	public void MissionCompletesAfterTheLoadingDelayWithNoEnemyLeft()
	{
		Hunt(0, 1);
		Controller.gameOver = false;
		Do("destroy Enemy", "destroy Enemy", "destroy Enemy");
		Assert.False(MissionCompletion.IsMissionComplete);
		// 0.5 seconds is 25 frames of 0.02, run in one Frames call.
		var shown = Do("wait 0.5");
		Assert.True(MissionCompletion.IsMissionComplete);
		Assert.True(Controller.gameOver);
		Assert.Single(Regex.Matches(shown, "interstitial shown"));
		Assert.DoesNotContain("no interstitial ready", shown);

		// A new Player starts a fresh run, and this time one enemy survives.
		Hunt(0, 1);
		Do("destroy Enemy", "destroy Enemy", "wait 0.5");
		Assert.False(MissionCompletion.IsMissionComplete);
	}

	[Fact]
	public void MouseTurnsThePlayer()
	{
		Hunt(3, 1);
		var look = GameObject.Find("Player").GetComponent<MouseLook>();
		Assert.True(look.rigidbody.freezeRotation);
		Do("mouse 2 -5");
		// Angles are read back through localEulerAngles, which wraps them into 0 to 360, so a
		// negative turn appears as a value near 360.
		Assert.Equal(new Vector3(60, 30, 0), look.transform.localEulerAngles);
		look.axes = MouseLook.RotationAxes.MouseX;
		Do("mouse 1 1");
		Assert.Equal(new Vector3(60, 45, 0), look.transform.localEulerAngles);
		look.axes = MouseLook.RotationAxes.MouseY;
		Do("mouse 1 10");
		Assert.Equal(new Vector3(300, 45, 0), look.transform.localEulerAngles);
	}

	[Fact]
	public void ResetPreferncesLocksEveryLevelAgain()
	{
		// Range(2, 4) yields levels 2 to 5, so this is 16 keys, Level1_2 to Level4_5.
		var keys = Enumerable.Range(1, 4).SelectMany(animal => Enumerable.Range(2, 4).Select(level => $"Level{animal}_{level}")).ToArray();
		Do(keys.Select(key => $"pref {key} 1").Append("click btnstylePlay").Append("click btnBear").ToArray());
		// After the reset only level 1 stays open, so the level map redraws with the four other
		// levels locked.
		Assert.Equal(4, Regex.Matches(Do("send LevelMapScript ResetPrefernces"), "Button LockLevel").Count);
		Assert.All(keys, key => Assert.Equal(0, PlayerPrefs.GetInt(key)));
	}

	[Fact]
	public void EachAnimalsLevelShowsItsObjectsAndWritesItsOwnKeyAndLevelOneNone()
	{
		for (int animal = 0; animal < 4; animal++)
		{
			Hunt(animal, 2);
			Assert.Equal(new[] { "Mission" + (animal + 1), LevelObjects[animal] + 2 }, MissionAndLevelShown());
			Assert.Equal(1, PlayerPrefs.GetInt($"Level{animal + 1}_2"));
			Hunt(animal, 1);
			Assert.Equal(new[] { "Mission" + (animal + 1), LevelObjects[animal] + 1 }, MissionAndLevelShown());
			Assert.All(Enumerable.Range(1, 5), level => Assert.Equal(0, PlayerPrefs.GetInt($"Level{animal + 1}_{level}")));
		}
	}

	[Fact]
	public void LevelPrefNeitherZeroNorOneDrawsNeitherLevelNorLock()
	{
		Do("pref Level1_2 2", "click btnstylePlay", "click btnRabbit");
		// Level 2's key is 2, so it is drawn neither as unlocked nor as locked, leaving three
		// LockLevel buttons for levels 3 to 5.
		Assert.Equal(new[] { "stylebackGround", "UnlockLevel1", "LockLevel", "LockLevel", "LockLevel", "btnBack" }, Styles());
	}

	[Fact]
	public void LayoutDoublesOnADoubleScreen()
	{
		foreach (var next in new[] { "click btnstylePlay", "click btnFox", "" })
		{
			var rects = GUI.drawn.Select(c => c.rect).ToArray();
			// The screen command runs a frame itself. Its GUI.matrix scale becomes 2048/1024 and
			// 1536/768, doubling every coordinate.
			Do("screen 2048 1536");
			Assert.Equal(rects.Select(r => new Rect(r.x * 2, r.y * 2, r.width * 2, r.height * 2)), GUI.drawn.Select(c => c.rect));
			// The next entry moves to the following screen. The last entry, "", just redraws the
			// level map before the loop ends.
			Do("screen 1024 768", next);
		}
	}

	[Fact]
	public void AnimalOutsideZeroToThreeDrawsOnlyBackgroundAndBack()
	{
		Do("click btnstylePlay", "click btnRabbit");
		// No button sets 4, so the field is set directly and an empty command runs one frame to
		// redraw.
		SelectGameMode.selectedObject = 4;
		Do("");
		Assert.Equal(new[] { "stylebackGround", "btnBack" }, Styles());
	}
}
