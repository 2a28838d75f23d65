/*
 * Drives the game end to end through Program.Start and Program.Run, capturing everything printed
 * and checking it line by line. The engine state, PlayerPrefs, Time and StateManager are static
 * and last for the whole run, so the constructor resets them and test parallelization is turned
 * off. Passing a scene to Play loads it fresh; passing null continues in the scene left by the
 * previous call, so the Play calls inside one test must stay in order. Any script exception that
 * Engine prints fails the test that caused it.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job of shared/jobs.md, each started and driven as the example is, then the branches the jobs rest on
public class JobTests
{
	// A new player on a machine that is online
	public JobTests()
	{
		// xUnit builds a new instance for every test, so this reset runs before each one.
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		StateManager.gameState = GameState.PLAYING;
		// Forcing reachability keeps the online branches from depending on the test machine's
		// network.
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		// The menu is expected to initialise ads itself at start, as MenuOpens checks.
		Advertisement.isInitialized = false;
	}

	// Starts the scene as the example does when one is named, runs the typed lines and returns what was printed
	static string Play(string scene, params string[] lines)
	{
		StringWriter output = new StringWriter();
		// Output is redirected for each call, so the returned string holds only what this call
		// printed.
		Console.SetOut(output);
		if (scene != null) Program.Start(scene);
		foreach (string line in lines) Program.Run(line);
		// Engine.Call prints an exception as its type name followed by ": ", so for example
		// "NullReferenceException: ..." contains "Exception:".
		Assert.DoesNotContain("Exception:", output.ToString());
		return output.ToString();
	}

	static void Contains(string output, params string[] lines)
	{
		// Matching the whole line with its newline stops "TextTotalCoinsInFreebies: 5000" from
		// also matching "50000".
		foreach (string line in lines) Assert.Contains(line + "\n", output);
	}

	/// <summary>
	/// Returns the saved coins, or 0 when none were ever set.
	/// </summary>
	static int Coins => PlayerPrefs.GetInt("PlayerCoins");

	[Fact]
	public void MenuOpens()
	{
		// Saved before the scene starts, so the menu can read them during its Start.
		PlayerPrefs.SetInt("PlayerCoins", 42);
		PlayerPrefs.SetInt("IsEffectSoundOn", 0);
		string output = Play("MainScreen");
		Contains(output, "PanelMain shown", "TextPlay: Play", "TextQuit: Are you sure?", "sound MenuMusic plays (loop)",
			"TextTotalCoinsInFreebies: 42", "Unity Ads initialised", "AdMob banner shown", "AdMob interstitial loaded");
		// Music defaults to on, while the effects toggle follows the saved 0.
		Assert.True(GameObject.Find("_UIMenuCanvas/ToggleMusicOnOff").GetComponent<Toggle>().isOn);
		Assert.False(GameObject.Find("_UIMenuCanvas/ToggleEffectsOnOff").GetComponent<Toggle>().isOn);
	}

	[Fact]
	public void LanguageIsChosen()
	{
		// Argument parses "3" as an int, so the handler receives a number rather than text.
		string output = Play("MainScreen", "_UIMenuCanvas SelectLanguageCommand 3");
		Assert.Equal(3, PlayerPrefs.GetInt("lng"));
		Contains(output, "sound Click plays", "TextPlay: Spielen", "TextSayNoNewCareer: Nein");
		string[] keys = { "TextPlay", "TextOptions", "TextExit", "TextInfo", "TextFrees", "TextDojo", "TextLanguages", "TextSettings",
			"TextMusic", "TextEffects", "TextResetData", "TextOptionsBACK", "TextQuit", "TextSayYes", "TextSayNo", "TextVideo", "TextInstall",
			"TextShop", "TextBuyRemoveAds", "TextBuyBlueSkin", "TextBuyResult", "TextRestorePurchases", "NoConnection", "TextTheEnd" };
		// Every key is read in every enum language. A key missing from the file throws from the
		// dictionary and fails the test directly.
		lngManager texts = GameObject.Find("_LanguageManager").GetComponent<lngManager>();
		foreach (Languages lang in Enum.GetValues<Languages>())
			foreach (string key in keys)
				Assert.NotEmpty(texts.ReadTextValuesFromLangFile(lang, key));
	}

	[Fact]
	public void PlayLoadsTheSavedLevel()
	{
		// With nothing saved, Level-0 loads. The second Play starts a fresh menu that reads the
		// saved Level-3.
		Contains(Play("MainScreen", "_UIMenuCanvas GotoLevel"), "ImageLoadingBackground shown", "scene Level-0 loaded");
		PlayerPrefs.SetString("lastLevelName", "Level-3");
		Contains(Play("MainScreen", "_UIMenuCanvas GotoLevel"), "scene Level-3 loaded");
	}

	[Fact]
	public void PanelsShowAndHide()
	{
		// The inactive shop passes as text, while the shown PanelOptions passes as an object by
		// its path.
		string output = Play("MainScreen", "_UIMenuCanvas ShowPanel PanelShopDojo", "_UIMenuCanvas ShowPanel PanelCredits",
			"_UIMenuCanvas ShowPanel PanelOptions", "_UIMenuCanvas HideUIPanelGoBack _UIMenuCanvas/PanelOptions");
		Contains(output, "PanelShopDojo shown", "PanelShopDojo animator trigger ShowPanel", "TextBuyResult: ", "ButtonRestorePurchases hidden",
			"PanelCredits animator trigger ShowPanel", "PanelOptions animator trigger HidePanel");
		// With no purchase saved, the remove-ads button prints nothing.
		Assert.DoesNotContain("ButtonRemoveAds", output);
		// HidePanel is sent to the panel itself, as its animation event would be.
		Contains(Play(null, "_UIMenuCanvas/PanelOptions HidePanel"), "PanelOptions hidden");
		//The shop opens again with its restore button already hidden
		Contains(Play(null, "_UIMenuCanvas ShowPanel PanelShopDojo"), "PanelShopDojo animator trigger ShowPanel");
	}

	[Fact]
	public void QuitDialog()
	{
		// The first Escape opens the quit dialog and shows the loaded interstitial; the second
		// closes it.
		string output = Play("MainScreen", "key Escape");
		Contains(output, "PanelDialogBox shown", "PanelDialogBox animator trigger showDialogBox", "AdMob interstitial shown");
		Contains(Play(null, "key Escape"), "PanelDialogBox animator trigger HidePanel");
		Contains(Play(null, "_UIMenuCanvas ExitGame", "_UIMenuCanvas ExitGameSayNo"), "PanelDialogBox shown", "PanelDialogBox animator trigger HidePanel");
		Contains(Play(null, "_UIMenuCanvas ExitGame", "_UIMenuCanvas ExitGameSayYes"), "application quits");
		//A frame with two fixed steps reads the key once
		Play("MainScreen");
		// A timeScale of 2 adds two to fixedSteps, so FixedUpdate runs twice while Input.up holds
		// Escape for the whole frame.
		Time.timeScale = 2;
		Assert.DoesNotContain("HidePanel", Play(null, "key Escape"));
	}

	[Fact]
	public void NewCareerWipesAllButLanguageAndPurchases()
	{
		PlayerPrefs.SetInt("lng", 4);
		PlayerPrefs.SetInt("RemoveAds", 1);
		PlayerPrefs.SetInt("ShadowSkinPurchased", 1);
		PlayerPrefs.SetString("lastLevelName", "Level-2");
		PlayerPrefs.SetInt("PlayerCoins", 100);
		// Saying no keeps the coins. Saying yes resets the coins and the last level but keeps
		// language and purchases.
		Contains(Play("MainScreen", "_UIMenuCanvas OnNewCareerClick", "_UIMenuCanvas NewCareerSayNo"),
			"PanelDialogBoxNewCareer shown", "PanelDialogBoxNewCareer animator trigger HidePanel");
		Assert.Equal(100, Coins);
		Play(null, "_UIMenuCanvas OnNewCareerClick", "_UIMenuCanvas NewCareerSayYes");
		Assert.Equal(0, Coins);
		Assert.Equal("Level-0", PlayerPrefs.GetString("lastLevelName"));
		Assert.Equal(4, PlayerPrefs.GetInt("lng"));
		Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
		Assert.Equal(1, PlayerPrefs.GetInt("ShadowSkinPurchased"));
	}

	[Fact]
	public void SoundsTurnOffAndStayOff()
	{
		// Effect 5 is started looping so that turning effects off has a sound to stop.
		string output = Play("MainScreen", "_UIMenuCanvas/PanelMain PlaySpecificEffectLoopy 5", "click _UIMenuCanvas/ToggleMusicOnOff",
			"click _UIMenuCanvas/ToggleEffectsOnOff");
		Contains(output, "sound MenuMusic stops", "sound Effect5 stops");
		Assert.Equal(0, PlayerPrefs.GetInt("IsMusicSoundOn"));
		Assert.Equal(0, PlayerPrefs.GetInt("IsEffectSoundOn"));
		// A fresh menu with both saved as off plays no sound at all, not even its music.
		Assert.DoesNotContain("sound", Play("MainScreen", "_UIMenuCanvas ShowPanel PanelOptions"));
		Assert.False(GameObject.Find("_UIMenuCanvas/ToggleMusicOnOff").GetComponent<Toggle>().isOn);
		// Turning music back on starts the menu music again.
		Contains(Play(null, "click _UIMenuCanvas/ToggleMusicOnOff"), "sound MenuMusic plays (loop)");
	}

	[Fact]
	public void LinksOpen()
	{
		// Each link handler prints the address it opens.
		Contains(Play("MainScreen", "_UIMenuCanvas OnButtonFacebookClick", "_UIMenuCanvas OnButtonYoutubeClick", "_UIMenuCanvas OnButtonSayagamesSiteClick"),
			"URL opened: https://www.facebook.com/sayagames/", "URL opened: https://www.youtube.com/user/sayagamers", "URL opened: http://www.sayagames.example");
	}

	[Fact]
	public void SharingEarnsCoinsOnline()
	{
		// The tweet text arrives as one argument with its spaces. The expected address carries it
		// URL-escaped, and the three rewards add up to 15000 coins.
		string output = Play("MainScreen", "_UIMenuCanvas OnButtonFacebookLikeClick", "_UIMenuCanvas OnShareToTwitter Slice & dice", "_UIMenuCanvas OnButtonSubscribeClick");
		Contains(output, "URL opened: https://www.facebook.com/sharer/sharer.php?u=https%3A%2F%2Fplay.google.com%2Fstore%2Fapps%2Fdetails%3Fid%3Dcom.sayagames.samuraininjafighter",
			"URL opened: http://twitter.com/intent/tweet?text=Slice+%26+dice&url=https%3A%2F%2Fplay.google.com%2Fstore%2Fapps%2Fdetails%3Fid%3Dcom.sayagames.samuraininjafighter&lang=en",
			"URL opened: http://www.youtube.com/subscription_center?add_user=sayagamers");
		Assert.Equal(15000, Coins);
	}

	[Fact]
	public void VideoEarnsCoinsOrShowsTheBanner()
	{
		Contains(Play("MainScreen", "_UIMenuCanvas OnButtonFreeVideoClick"), "Unity Ads video shown", "TextTotalCoinsInFreebies: 5000");
		// With ads uninitialised IsReady is false, so the banner is shown instead and no coins are
		// added.
		Advertisement.isInitialized = false;
		string output = Play(null, "_UIMenuCanvas OnButtonFreeVideoClick");
		Contains(output, "AdMob banner shown");
		Assert.DoesNotContain("video", output);
		Assert.Equal(5000, Coins);
	}

	[Fact]
	public void InstallAndEarn()
	{
		// A known app opens its store page, and each install click earns 5000.
		Contains(Play("MainScreen", "_UIMenuCanvas OnInstallAndEarnClick Draw"), "URL opened: https://play.google.com/store/apps/details?id=com.sayagames.drawmindlines",
			"TextTotalCoinsInFreebies: 5000");
		//An unknown app opens nothing but still earns
		string output = Play(null, "_UIMenuCanvas OnInstallAndEarnClick Chess");
		Assert.DoesNotContain("URL", output);
		Contains(output, "TextTotalCoinsInFreebies: 10000");
	}

	[Fact]
	public void OfflineNothingIsEarned()
	{
		Play("MainScreen");
		// Reachability changes after the menu has started, so the handlers themselves must check
		// it on every click.
		Application.internetReachability = NetworkReachability.NotReachable;
		string output = Play(null, "_UIMenuCanvas OnButtonFacebookLikeClick", "_UIMenuCanvas OnShareToTwitter hi", "_UIMenuCanvas OnButtonSubscribeClick",
			"_UIMenuCanvas OnInstallAndEarnClick Football");
		// Offline, no link opens, an error text shows and no coins are earned.
		Assert.DoesNotContain("URL", output);
		Contains(output, "TextInstall: No internet connection");
		Assert.Equal(0, Coins);
	}

	[Fact]
	public void RemovedAdsStayRemoved()
	{
		// With ads removed, neither the shop nor the quit dialog prints anything from AdMob.
		PlayerPrefs.SetInt("RemoveAds", 1);
		string output = Play("MainScreen", "_UIMenuCanvas ShowPanel PanelShopDojo", "_UIMenuCanvas ExitGame");
		Assert.DoesNotContain("AdMob", output);
		Contains(output, "ButtonRemoveAds disabled", "PanelDialogBox shown");
	}

	[Fact]
	public void PauseInLevel()
	{
		string output = Play("Level-0", "key Escape");
		Contains(output, "touch control Walk hidden", "touch control A hidden", "touch control B hidden", "PanelDialogBoxInLevels shown", "TextQuit: Are you sure?");
		// Escape in a level pauses the game and hides the touch controls.
		Assert.Equal(GameState.PAUSED, StateManager.gameState);
		Play(null, "wait 1");
		// A second later the pause has stopped time.
		Assert.Equal(0, Time.timeScale);
		Contains(Play(null, "_UILevelCanvas ExitGameSayNoInLevels"), "PanelDialogBoxInLevels hidden", "touch control Walk shown");
		Assert.Equal(GameState.PLAYING, StateManager.gameState);
		Assert.Equal(1, Time.timeScale);
		// Two pause commands in one frame leave the game running.
		Play(null, "_UILevelCanvas OnPauseTheGame", "_UILevelCanvas OnPauseTheGame", "wait 1");
		Assert.Equal(GameState.PLAYING, StateManager.gameState);
		Assert.Equal(1, Time.timeScale);
		//Time runs again however the dialog closes after it stopped
		Play(null, "key Escape", "wait 1", "key Escape");
		Assert.Equal(1, Time.timeScale);
		Play(null, "_UILevelCanvas OnPauseTheGame", "wait 1", "_UILevelCanvas OnPauseTheGame");
		Assert.Equal(GameState.PLAYING, StateManager.gameState);
		Assert.Equal(1, Time.timeScale);
		// Quitting from the pause loads the menu with time running again.
		Contains(Play(null, "_UILevelCanvas OnPauseTheGame", "wait 1", "_UILevelCanvas ExitGameSayYesInLevels"), "scene MainScreen loaded");
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void NoPauseDialogOverThePauseAndStatsPanel()
	{
		Play("Level-0");
		// Setting the animator integer by hand marks the stats panel as open. Neither Escape nor
		// the pause command then opens the dialog.
		GameObject.Find("_UILevelCanvas/PanelPauseAndStats").GetComponent<Animator>().SetInteger("PanelPauseAndStats", 1);
		Assert.DoesNotContain("PanelDialogBoxInLevels", Play(null, "key Escape", "_UILevelCanvas OnPauseTheGame"));
		Assert.Equal(GameState.PLAYING, StateManager.gameState);
	}

	[Fact]
	public void InstantMessageGoesIdle()
	{
		Play("Level-0");
		// The message going idle puts a paused game back to playing.
		StateManager.gameState = GameState.PAUSED;
		Contains(Play(null, "_UILevelCanvas/PanelInstantMessage GotoPanelInstantMessageStateIdle"), "PanelInstantMessage animator PanelInstantMessageState = 0");
		Assert.Equal(GameState.PLAYING, StateManager.gameState);
	}

	[Fact]
	public void PanelAnimationEvents()
	{
		string output = Play("Level-0", "_UILevelCanvas/PanelPauseAndStats PlayStoryPanelSound", "_UILevelCanvas/PanelPauseAndStats PlaySpecificEffect 7",
			"_UILevelCanvas/PanelPauseAndStats PlaySpecificEffectLoopy 8", "_UILevelCanvas/PanelPauseAndStats PlayRandomSoundEffect",
			"_UILevelCanvas/PanelInstantMessage HidePanel", "_UILevelCanvas/PanelPauseAndStats LoadTheScene TheEnd");
		Contains(output, "sound Effect3 plays", "sound Effect7 plays", "sound Effect8 plays (loop)", "PanelInstantMessage hidden", "scene TheEnd loaded");
		// Splitting on "sound " and subtracting one counts the sound lines: four events give four
		// sounds.
		Assert.Equal(4, output.Split("sound ").Length - 1);
	}

	[Fact]
	public void PlayerAnimationEvents()
	{
		Play("Level-0", "Player PlayerSlashing");
		// Animation events set the shared slash state, and idling also clears the player's cut
		// flag.
		Assert.Equal(SlashState.SLASHING, StateManager.slashState);
		PlayerControllerScript player = GameObject.Find("Player").GetComponent<PlayerControllerScript>();
		player.cutCompletedButInTriggerStayForEnemies = true;
		Play(null, "Player PlayerIdle");
		Assert.Equal(SlashState.IDLE, StateManager.slashState);
		Assert.False(player.cutCompletedButInTriggerStayForEnemies);
		Contains(Play(null, "Player PlayerPushing"), "sound Effect20 plays");
	}

	[Fact]
	public void TantoKillsAnEnemy()
	{
		//A knife hits once, though it overlaps the ninja for two physics steps
		string output = Play("Level-0", "spawn Tanto", "Tanto OnTriggerStay2D WhiteNinja", "Tanto OnTriggerStay2D WhiteNinja");
		// The tanto starts at (1,1), one unit ahead and up from the player at the origin.
		Contains(output, "sound Throw plays", "Tanto velocity (6.0, 0.0)", "PanelBloodForEnemy shown", "sound Blood plays", "Plus1Object animator Plus1OnlyShow = 1", "Tanto destroyed");
		// One hit leaves health 1, earns one coin and destroys the tanto.
		Assert.Equal(1, GameObject.Find("WhiteNinja").GetComponent<BlackNinjaScript>().GetHealth());
		Assert.Equal(1, Coins);
		// The second hit kills the ninja, removes it and counts one kill for the level.
		Contains(Play(null, "spawn Tanto", "Tanto OnTriggerStay2D WhiteNinja"), "DisappearObject animator ShowDisappearPlus1 = 1", "WhiteNinja destroyed");
		Assert.Null(GameObject.Find("WhiteNinja"));
		Assert.Equal(2, Coins);
		Assert.Equal(1, PlayerPrefs.GetInt("PlayerKillsLevel-0"));
	}

	[Fact]
	public void TantoKillsTheLastSamurai()
	{
		// Starting at health 2, the samurai survives the first tanto and the game keeps playing.
		// The second tanto kills it and pauses the game.
		Contains(Play("Level-0", "spawn Tanto", "Tanto OnTriggerStay2D Samurai_Katana"), "Tanto destroyed");
		Assert.Equal(GameState.PLAYING, StateManager.gameState);
		Contains(Play(null, "spawn Tanto", "Tanto OnTriggerStay2D Samurai_Katana"), "Samurai_Katana destroyed");
		Assert.Equal(GameState.PAUSED, StateManager.gameState);
	}

	[Fact]
	public void TantoPushesBarriersAndIgnoresUntagged()
	{
		Play("Level-0");
		foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy")) enemy.tag = "Untagged";
		//No enemy: thrown ahead of the player
		Assert.Contains("Tanto velocity (8.0, ", Play(null, "spawn Tanto"));
		// A contact with an untagged body prints nothing at all.
		Assert.Equal("", Play(null, "Tanto OnTriggerStay2D Ground"));
		// A tanto pushes an Explode body and is destroyed.
		Contains(Play(null, "Tanto OnTriggerStay2D Explode"), "Explode velocity (2.0, 2.0)", "Tanto destroyed");
		Contains(Play(null, "spawn Tanto", "Tanto OnTriggerStay2D Pushable"), "sound Effect23 plays", "Tanto destroyed");
		//Facing left, thrown ahead to the left at the same heights
		GameObject.Find("Player").GetComponent<PlayerControllerScript>().facingRight = false;
		Play(null, "spawn Tanto");
		Vector2 velocity = GameObject.Find("Tanto").GetComponent<Rigidbody2D>().velocity;
		Assert.Equal(-8.0, velocity.x, 1);
		// Only x is fixed for a throw to the left; y is only checked within a range.
		Assert.InRange(velocity.y, -3 * 1.99f, 4.5 * 1.99f);
		// A tanto that hits nothing is destroyed within half a second.
		Contains(Play(null, "wait 0.5"), "Tanto destroyed");
	}

	[Fact]
	public void ShurikenFliesAndHurtsOnlyWhenReflected()
	{
		string output = Play("Level-0", "spawn Shuriken");
		// Thrown by AirNinja from (7,4), the shuriken flies left and down toward the player.
		Contains(output, "sound Throw plays", "Shuriken velocity (-6.9, -2.5)");
		Transform shuriken = GameObject.Find("Shuriken").transform;
		Assert.NotEqual(0, shuriken.eulerAngles.z);
		StateManager.gameState = GameState.PAUSED;
		float angle = shuriken.eulerAngles.z;
		// While paused, an unreflected shuriken neither hurts the ninja nor turns.
		Assert.DoesNotContain("Plus1Object", Play(null, "Shuriken OnTriggerStay2D WhiteNinja"));
		Assert.Equal(angle, shuriken.eulerAngles.z);
		// "true" parses to a bool. Once reflected, the shuriken hits once and is destroyed, even
		// though it touches the ninja twice.
		Contains(Play(null, "Shuriken SetReflectedWeapon true", "Shuriken OnTriggerStay2D WhiteNinja", "Shuriken OnTriggerStay2D WhiteNinja"),
			"sound Blood plays", "Plus1Object animator Plus1OnlyShow = 1", "Shuriken destroyed");
		Assert.Equal(1, GameObject.Find("WhiteNinja").GetComponent<BlackNinjaScript>().GetHealth());
		// A shuriken that hits nothing is destroyed within a second.
		Contains(Play(null, "spawn Shuriken", "wait 1"), "Shuriken destroyed");
		// Hitting a Pushable gives it a push and destroys the shuriken.
		Contains(Play(null, "spawn Shuriken", "Shuriken OnTriggerStay2D Pushable"), "Pushable velocity (-35.0, -12.5)", "Shuriken destroyed");
	}

	[Fact]
	public void TimberFallsUnderThePlayer()
	{
		Play("Level-0");
		// An enemy entering the trigger prints nothing, even after 1.1 s.
		Assert.Equal("", Play(null, "Timber/TimberHolder OnTriggerEnter2D WhiteNinja", "wait 1.1"));
		Play(null, "Timber/TimberHolder OnTriggerEnter2D Player");
		// The player sets off the fall; the timber is still there at first and is destroyed within
		// a second.
		Assert.NotNull(GameObject.Find("Timber"));
		Contains(Play(null, "wait 1"), "Timber destroyed");
	}

	[Fact]
	public void TheEndShowsTheStats()
	{
		PlayerPrefs.SetInt("PlayerCoins", 7);
		// The end screen shows the saved coins, and GotoMainLevel loads the menu.
		Contains(Play("TheEnd"), "TextHealth: 100", "TextCoins: 7", "TextTanto: 10", "TextTheEnd: The End");
		Contains(Play(null, "PanelHeadDisplay GotoMainLevel"), "scene MainScreen loaded");
	}
}
