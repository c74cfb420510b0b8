/*
 * Plays the example's scenes through the same typed commands a person would enter, then checks
 * active objects, labels, saved values and printed lines. Each test starts from Engine.Begin,
 * which clears every object and routine, and gets its own temporary PlayerPrefs file. Console
 * output goes to one StringWriter that Printed reads and empties. Static fields of the game
 * scripts, such as Loading.LeveltoLoad, Manager.distanceTravelled1 and the SystemInfo sizes,
 * outlive Begin, so tests that depend on them set them first. Time passes only through wait
 * commands, in frames of 0.02 seconds.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// One short test for each thing a player does, typed as the example's commands into the example's scenes, then the rules they rest on.
public class GameTests : IDisposable {
	/// <summary>
	/// xUnit builds a new instance for each test, so each test gets a fresh writer. Debug.Log also
	/// writes to the console, so exceptions caught in scripts show up here too.
	/// </summary>
	readonly StringWriter log = new StringWriter ();

	public GameTests () {
		// Each test gets a new empty file, so saved distances or unlocks never carry over.
		// PlayerPrefs reloads its values whenever the path changes.
		PlayerPrefs.path = Path.GetTempFileName ();
		Console.SetOut (log);
	}

	public void Dispose () {
		File.Delete (PlayerPrefs.path);
	}

	/// <summary>
	/// A second Begin in the same test starts the scene over, but static script fields keep their
	/// values.
	/// </summary>
	static void Begin (int scene, params string[] commands) {
		Engine.Begin (Scenes.All, scene);
		Run (commands);
	}

	static void Run (params string[] commands) {
		foreach (var c in commands) Scenes.Command (c);
	}

	/// <summary>
	/// Find sees only active objects, and Object's implicit bool turns null into false, so a
	/// missing object and an inactive one both give false.
	/// </summary>
	static bool Active (string name) {
		return GameObject.Find (name);
	}

	/// <summary>
	/// This throws, failing the test, if the object is inactive or has no Text.
	/// </summary>
	static string Label (string name) {
		return GameObject.Find (name).GetComponent<Text> ().text;
	}

	// What the stand-ins printed since the last call.
	string Printed () {
		var text = log.ToString ();
		// The writer keeps appending to this builder, so clearing it makes the next call start
		// empty.
		log.GetStringBuilder ().Clear ();
		return text;
	}

	// The level as a player reaches it: through Loading, which readies the ad networks.
	void LevelThroughLoading () {
		// The first test shows the switch coming between 3.9 and 4.1 seconds. The ad setup lines
		// printed on the way are then discarded.
		Loading.LeveltoLoad = 2;
		Begin (0, "wait 4.1");
		Printed ();
	}

	string[] AdsShown () {
		// This matches lines such as "Heyzap: interstitial shown" and "StartApp: ad shown" but not
		// loaded, started or banner lines. Calling it also empties the log.
		return Regex.Matches (Printed (), @"\w[\w ]*: (interstitial|ad) shown").Select (m => m.Value).ToArray ();
	}

	[Fact]
	public void LoadingStartsAdsThenLoadsTheMenuAfterFourSeconds () {
		Loading.LeveltoLoad = 1;
		Begin (0, "wait 3.9");
		// 3.9 seconds is 195 frames, and the level must switch within the next 10.
		Assert.Equal (0, Application.loadedLevel);
		var printed = Printed ();
		foreach (var line in new[] { "StartApp: splash shown", "AdMob: native banner Loading_Large shown", "Unity Ads: started", "AdMob: started", "Heyzap: started", "AppLovin: started", "StartApp: started" })
			Assert.Contains (line, printed);
		Run ("wait 0.2");
		Assert.Equal (1, Application.loadedLevel);
		Assert.True (Active ("Menu"));
	}

	[Theory]
	[InlineData (2048, 1024, "Recomended: Low Quality ", "LButton")]
	[InlineData (512, 3072, "Recomended: Medium Quality", "MButton")]
	[InlineData (1024, 4096, "Recomended: High Quality", null)]
	public void MenuAdvisesQualityFromMemory (int graphics, int system, string advice, string red) {
		// Each row pairs memory sizes with the advice expected. The button matching low or medium
		// advice turns red, and for high advice none does.
		SystemInfo.graphicsMemorySize = graphics;
		SystemInfo.systemMemorySize = system;
		Begin (1, "wait 0.1");
		Assert.Equal (advice, Label ("RecomendedSettings"));
		foreach (var button in new[] { "LButton", "MButton", "HButton" })
			Assert.Equal (button == red, GameObject.Find (button).GetComponent<Image> ().color.Equals (Color.red));
	}

	[Fact]
	public void SoundButtonTogglesAudioAndIcons () {
		// The first press pauses the listener and shows soundOn, and the second press undoes both.
		Begin (1, "wait 0.1", "send Menu SoundButton", "wait 0.1");
		Assert.True (AudioListener.pause && Active ("soundOn") && !Active ("soundOff"));
		Run ("send Menu SoundButton", "wait 0.1");
		Assert.True (!AudioListener.pause && !Active ("soundOn") && Active ("soundOff"));
	}

	[Theory]
	[InlineData ("SettingsPanel", "Settings", "back")]
	[InlineData ("SettingsPanel", "Settings", "CloseSettingPanel")]
	[InlineData ("SoundPanel", "Sounds", "Soundback")]
	[InlineData ("GraphicsPanel", "Graphics", "Graphicsback")]
	public void MenuPanelsOpenAndClose (string panel, string open, string close) {
		Begin (1, "wait 0.1");
		Assert.False (Active (panel));
		Run ("send Menu " + open, "wait 0.1");
		Assert.True (Active (panel));
		// Close names differ by panel, and the settings panel has two of them.
		Run ("send Menu " + close, "wait 0.1");
		Assert.False (Active (panel));
	}

	[Fact]
	public void GraphicsChoiceSetsQualityAndMovesHighlight () {
		Begin (1, "wait 0.1");
		// Each pair is a button's name and the quality level its press must pass to
		// QualitySettings.
		var choices = new[] { ("Low", 0), ("Medium", 3), ("High", 5) };
		foreach (var (name, level) in choices) {
			Run ("send Menu " + name + "Graphics");
			// Since Printed empties the log, each pass sees only the level its own press set.
			Assert.Contains ("QualitySettings: level " + level, Printed ());
			foreach (var (other, _) in choices)
				Assert.Equal (other == name, Active (other + "Highlight"));
		}
	}

	[Fact]
	public void PlayGoesThroughLoadingToTheLevel () {
		Loading.LeveltoLoad = 1;
		// LeveltoLoad starts at 1, yet the level after Loading is 2, so Play sends the game
		// through scene 0 and points it at the level.
		Begin (1, "wait 0.1", "send Menu Play", "wait 0.1");
		Assert.Equal (0, Application.loadedLevel);
		Run ("wait 4");
		Assert.Equal (2, Application.loadedLevel);
		Assert.True (Active ("Horse"));
	}

	[Fact]
	public void LinksOpenTheirAddresses () {
		Begin (1, "wait 0.1", "send Menu RateUs", "send Menu MorebyUs", "send Menu PrivacyPolicy");
		// The second Begin wipes the menu but not the log, so all four openings are collected in
		// order.
		Begin (2, "wait 0.1", "send Horse RateUs");
		// 21 is the length of "Application: opening ".
		var opened = Printed ().Split ('\n').Where (l => l.StartsWith ("Application: opening ")).Select (l => l.Substring (21).Trim ());
		Assert.Equal (new[] { "https://play.google.com/store/apps/details?id=com.example.horseoffroad", "https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en",
			"https://privacy.example/", "https://play.google.com/store/apps/details?id=com.example.horseoffroad" }, opened);
	}

	[Fact]
	public void CameraHintGivesWayToMountingAndMountingToggles () {
		Begin (2, "wait 0.1");
		Assert.True (Active ("cameratext") && Active ("hand") && !Active ("mounttext") && !Active ("mount"));
		// Putting maincam at x 16 and reporting the Horse inside the player's trigger together
		// swap the camera hint for the mount prompt.
		Run ("move maincam 16 0 0", "send Player OnTriggerStay Horse", "wait 0.1");
		Assert.True (!Active ("cameratext") && !Active ("hand") && Active ("mounttext") && Active ("mount"));
		Run ("send Horse mountings", "wait 0.1");
		Assert.True (!Active ("mounttext") && Active ("unmount") && !Active ("mount"));
		Run ("send Horse mountings", "wait 0.1");
		Assert.True (!Active ("unmount") && Active ("mount"));
		Run ("send Player OnTriggerExit Horse", "wait 0.1");
		Assert.False (Active ("mount"));
	}

	[Fact]
	public void DistanceIsShownAndSavedAcrossLoads () {
		// The total is static and survives Begin, so it is zeroed here. 250 units read as 2.50 km,
		// which makes 100 units one kilometre.
		Manager.distanceTravelled1 = 0;
		Begin (2, "wait 0.1", "move Horse 250 0 0", "wait 0.1");
		Assert.Equal ("2.50 km", Label ("distance"));
		Assert.Equal ("2.50 km ", Label ("distancetext"));
		// After the reload, 100 more units raise the display from 2.50 to 3.50 km, and the file
		// keeps the raw 350.
		Begin (2, "wait 0.1", "move Horse 100 0 0", "wait 0.1");
		Assert.Equal ("3.50 km", Label ("distance"));
		Assert.Equal ("3.50 km ", Label ("distancetext"));
		Assert.Contains ("distanceTravelled1 350", File.ReadAllText (PlayerPrefs.path));
	}

	[Fact]
	public void NothingCountsWhileTheHorseStands () {
		Begin (2, "wait 0.1");
		// No command reaches the field, so Stand is set directly. The 300 units moved while
		// standing stay uncounted after it clears.
		GameObject.Find ("Horse").GetComponent<HorseController> ().Stand = true;
		Run ("move Horse 300 0 0", "wait 0.1");
		GameObject.Find ("Horse").GetComponent<HorseController> ().Stand = false;
		Run ("wait 0.1");
		Assert.Equal ("0.00 km ", Label ("distancetext"));
		// Moving from 300 to 400 is 100 units, so 1.00 km counts only the move made after Stand
		// cleared.
		Run ("move Horse 400 0 0", "wait 0.1");
		Assert.Equal ("1.00 km ", Label ("distancetext"));
	}

	[Fact]
	public void HorseUnlocksWithEnoughDistanceElseSorry () {
		Begin (2, "wait 0.1", "move Horse 1500 0 0", "wait 0.1", "send Player OnTriggerEnter Horse2");
		Assert.True (Active ("UnlockPanel") && Active ("PS1") && !Active ("h2mount"));
		Run ("send Player Unlock", "wait 0.1");
		Assert.True (!Active ("UnlockPanel") && !Active ("PS1") && Active ("h2mount"));
		// The 3 is a precision in decimal places. The saved distance drops to 100 after the
		// unlock.
		Assert.Equal (100, PlayerPrefs.GetFloat ("distanceTravelled1"), 3);
		// With only that left, the Horse3 unlock fails, and its sorry panel stays up past 3.9
		// seconds but is gone by 4.1.
		Run ("send Player OnTriggerEnter Horse3", "send Player Unlock2", "wait 3.9");
		Assert.True (!Active ("UnlockPanel2") && Active ("sorryPanel") && Active ("PS2") && !Active ("h3mount"));
		Run ("wait 0.2");
		Assert.False (Active ("sorryPanel"));
	}

	[Fact]
	public void RoundCountsDownThenFailsAndCompletesInTurnWithOneAdEach () {
		LevelThroughLoading ();
		// After 121 seconds the countdown shows three, and each number lasts about two seconds
		// before the round ends.
		Run ("wait 121");
		Assert.True (Active ("three") && Active ("text"));
		Run ("wait 2");
		Assert.True (Active ("two") && !Active ("three"));
		Run ("wait 2");
		Assert.True (Active ("one") && !Active ("two"));
		Printed ();
		Run ("wait 3.1");
		Assert.False (Active ("one") || Active ("text"));
		Assert.Equal (new[] { "Heyzap: interstitial shown" }, AdsShown ());
		// A shown interstitial is used up, so Heyzap is loaded again by hand before the next round
		// ends.
		Heyzap.HZInterstitialAd.Fetch ();
		Run ("wait 128");
		Assert.Equal (new[] { "Unity Ads: interstitial shown" }, AdsShown ());
	}

	[Fact]
	public void RoundAdsFallThroughToTheNextReadyNetwork () {
		LevelThroughLoading ();
		// The pause spends the Unity Ads interstitial, so the round end that follows goes to
		// Heyzap.
		Run ("send Horse Pause", "send Horse Resume", "wait 128.1");
		Assert.Equal (new[] { "Unity Ads: interstitial shown", "Heyzap: interstitial shown" }, AdsShown ());
		Heyzap.HZInterstitialAd.Fetch ();
		Run ("wait 128");
		Assert.Equal (new[] { "Heyzap: interstitial shown" }, AdsShown ());
		admob.Admob.Instance ().loadInterstitial ();
		// Each wait of 128 seconds ends one round. StartApp's calls have no ready state to spend.
		Run ("wait 128", "wait 128", "wait 128");
		Assert.Equal (new[] { "AdMob: interstitial shown", "StartApp: ad shown", "AppLovin: interstitial shown" }, AdsShown ());
	}

	[Fact]
	public void PauseMenuStopsTimeAndResumesRestartsOrLeaves () {
		LevelThroughLoading ();
		Run ("send Horse Pause");
		var manager = GameObject.Find ("Horse").GetComponent<Manager> ();
		float timer = manager.timer;
		Run ("wait 1");
		// A time scale of 0 makes deltaTime 0, so a second of frames leaves the timer where it
		// was.
		Assert.True (Active ("PausePanel") && AudioListener.pause && Time.timeScale == 0 && manager.timer == timer);
		Assert.Equal (new[] { "Unity Ads: interstitial shown" }, AdsShown ());
		Run ("send Horse Resume", "wait 0.1");
		Assert.True (!Active ("PausePanel") && Time.timeScale == 1);
		// A second pause in the same level shows no ad.
		Run ("send Horse Pause", "send Horse Resume");
		Assert.Empty (AdsShown ());
		// Restart reloads the level, so a new Manager is found. Unity Ads loads only in
		// Initialize, so once spent it stays unready and this pause's ad comes from Heyzap.
		Run ("send Horse Restart", "wait 0.1", "send Horse Pause");
		Assert.NotSame (manager, GameObject.Find ("Horse").GetComponent<Manager> ());
		Assert.Equal (new[] { "Heyzap: interstitial shown" }, AdsShown ());
		Run ("send Horse Menu", "wait 0.1");
		// Menu goes through Loading with LeveltoLoad set to 1, so the menu appears four seconds
		// later.
		Assert.True (Application.loadedLevel == 0 && Loading.LeveltoLoad == 1);
		Run ("wait 4");
		Assert.True (Active ("Menu"));
	}

	[Fact]
	public void ToggleanimShowsTheNextOfThree () {
		Begin (2, "wait 0.1");
		// Starting from the first of three, each call moves on by one and wraps from the last back
		// to the first.
		foreach (int shown in new[] { 1, 2, 0 }) {
			Run ("send Horse toggleanim", "wait 0.1");
			for (int i = 0; i < 3; i++)
				Assert.Equal (i == shown, Active ("Toggleanim " + i));
		}
	}

	[Fact]
	public void FallZoneSetsFall () {
		// Both fall fields are static, so they are read without finding objects, and they keep
		// their values into later tests.
		Begin (2, "wait 0.1", "send Horse OnTriggerEnter Cliff", "send Player OnTriggerEnter Cliff");
		Assert.True (Manager.fall && PlayerTrigger.fall);
	}

	[Fact]
	public void OneMusicLivesAcrossLoads () {
		Begin (1, "wait 0.1");
		var music = GameObject.Find ("Music");
		// The menu builds a new Music each time it loads. After menu, loading, level, loading and
		// menu again, only the first Music remains.
		Run ("send Menu Play", "wait 4.1", "send Horse Menu", "wait 4.1");
		Assert.Equal (1, Application.loadedLevel);
		Assert.Same (music, Engine.objects.Single (o => o.name == "Music"));
	}

	[Fact]
	public void HintIsTypedOneLetterAtATimeWithItsClip () {
		// After one frame the label reads D, and after five frames it reads Dra. The 19 plays
		// match the 19 characters of the hint.
		Begin (2, "wait 0.02");
		Assert.Equal ("D", Label ("cameratext"));
		Run ("wait 0.08");
		Assert.Equal ("Dra", Label ("cameratext"));
		Run ("wait 1");
		Assert.Equal ("Drag to look around", Label ("cameratext"));
		Assert.Equal (19, Regex.Matches (Printed (), "AudioSource: type played").Count);
	}
}
