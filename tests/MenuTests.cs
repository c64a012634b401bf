/*
 * Drives the menu scenes through typed host commands and checks the game state, saved prefs and
 * scene objects they leave behind. Each test starts from Play.Start, which clears the saved prefs,
 * reloads UserPrefs, seeds the random generator and sets the game up. UserPrefs.Load followed by
 * Program.Setup imitates a restart that keeps what was saved. Play.Do returns the text of any show
 * command, and tests search that text.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The menu side, played through the host's MenuScene and the project's menu prefabs.
public class MenuTests
{
	/// <summary>
	/// Tests treat a null from Tagged as the screen or popup with that tag being closed.
	/// </summary>
	static GameObject Tagged (string tag) { return GameObject.FindWithTag (tag); }
	static GameManager.GameState State { get { return GameManager.Instance.GetCurrentGameState (); } }
	/// <summary>
	/// Cat(i) is child i of MenuMermaids; the outfit tests use indices 0 to 2.
	/// </summary>
	static GameObject Cat (int i) { return GameObject.Find ("MenuMermaids").transform.GetChild (i).gameObject; }
	/// <summary>
	/// A wrong path makes Find return null, so the test fails on the next call instead of Shown
	/// returning false.
	/// </summary>
	static bool Shown (GameObject cat, string path) { return cat.transform.Find (path).GetComponent<MeshRenderer> ().enabled; }

	// MenuScene opens the main menu; Play fades over to the player selection screen.
	[Fact]
	public void MainMenuOpensAndPlayGoesToPlayerSelection ()
	{
		Play.Start ();
		string menu = Play.Do ("wait 0.1", "show");
		Assert.Contains ("scene: MenuScene  state: MAINMENU", menu);
		Assert.Contains ("screens: MainMenu", menu);
		string selection = Play.Do ("click btn_PlayMM", "wait 1", "show");
		Assert.Contains ("state: PLAYERSELECTIONMENU", selection);
		// The newline after the name rules out a second screen being listed after
		// PlayerSelectionMenu.
		Assert.Contains ("screens: PlayerSelectionMenu\n", selection);
		Assert.Contains ("text lbl_Coins: 0", selection);
		// An empty Debug.exceptions means no exception was recorded during the whole run of
		// commands.
		Assert.Empty (Debug.exceptions);
	}

	[Fact]
	public void MenuPlayerWalksToItsTriggerThenAttacksAndTheCameraMovesAfterThreeSeconds ()
	{
		Play.Start ();
		UnityEngine.Random.InitState (1);
		GameObject player = GameObject.Find ("MenuPlayer");
		Transform camera = Camera.main.transform;
		Play.Do ("wait 2");
		// After two seconds the player has walked to about z = 2 while the camera still waits at z
		// = -10.
		Assert.InRange (player.transform.position.z, 1.9f, 2.1f);
		Assert.Equal (-10f, camera.position.z);
		Play.Do ("wait 2");
		MainMenuSeqeunce sequence = player.GetComponent<MainMenuSeqeunce> ();
		Assert.True (sequence.isAttacked);
		Assert.False (sequence.move);
		Assert.True (player.GetComponent<Animator> ().GetBool ("isAttack"));
		float stoppedAt = player.transform.position.z;
		Assert.True (camera.position.z > -10f);
		// The attack's stomp event throws the cars around the street.
		Play.Do ("event MenuPlayer AdvancedStomp", "wait 0.2");
		Assert.Equal (stoppedAt, player.transform.position.z);
		Assert.True (GameObject.Find ("TrafficCar").transform.position.y > 0.6f);
		Assert.Empty (Debug.exceptions);
	}

	[Fact]
	public void SettingsSwitchesSaveAndMuteAndApplyOnTheNextStart ()
	{
		Play.Start ();
		Play.Do ("wait 0.1", "click btn_Settings");
		Assert.Equal (GameManager.GameState.LEVELSETTINGS, State);
		Play.Do ("click btn_Music", "click btn_Sound", "click btn_Back");
		Assert.Equal (GameManager.GameState.MAINMENU, State);
		Assert.Null (Tagged ("LevelSettings"));
		Assert.Equal (0, PlayerPrefs.GetInt ("isMusic"));
		Assert.Equal (0, PlayerPrefs.GetInt ("isSound"));
		Assert.True (SoundManager.Instance.BackgroundSoundSource.mute);
		// Because DeleteAll is skipped here, the muted music must come back muted after the
		// restart.
		UserPrefs.Load ();
		Program.Setup ();
		Play.Do ("wait 0.1");
		Assert.True (SoundManager.Instance.BackgroundSoundSource.mute);
		Play.Do ("click btn_Settings", "click btn_Music", "click btn_Back");
		Assert.False (SoundManager.Instance.BackgroundSoundSource.mute);
		Assert.True (SoundManager.Instance.BackgroundSoundSource.isPlaying);
	}

	[Fact]
	public void SocialButtonsOpenTheirPagesAndEscapeClosesThePopupThenQuits ()
	{
		Play.Start ();
		Play.Do ("wait 0.1", "click btn_Facebook", "click btn_Twitter", "click btn_MoreGames");
		// Each of the three buttons opens one URL, and the first two also set the fan and
		// announcer flags.
		Assert.Equal (3, Host.openedUrls.Count);
		Assert.True (UserPrefs.isFbFan && UserPrefs.isTwitterAnnouncer);
		// The first Escape only closes the settings popup; the second, from the bare main menu,
		// asks the host to quit.
		Play.Do ("click btn_Settings", "key Escape");
		Assert.Null (Tagged ("LevelSettings"));
		Assert.False (Host.quitRequested);
		Play.Do ("key Escape");
		Assert.True (Host.quitRequested);
	}

	// Coins, bars, lock overlay by character, the camera hand-off, the free-coins video, Back.
	[Fact]
	public void PlayerSelectionShowsTheCharacterAndHandsTheCameraOver ()
	{
		Play.Start ();
		UserPrefs.totalCoins = 120;
		Play.Do ("wait 0.1", "click btn_PlayMM", "wait 1");
		Assert.Equal ("120", Tagged ("lbl_CoinsSelectionMenu").GetComponent<Text> ().text);
		Assert.Equal ("disable", GameObject.Find ("WolfHealthbar_10").GetComponent<Image> ().sprite.name);
		// Alpha 0 keeps the lock hidden for the starting character, unlike playerID 1 in the next
		// test.
		Assert.Equal (0f, Tagged ("lock_SelectionMenu").GetComponent<CanvasGroup> ().alpha);
		GameObject selectionCamera = GameObject.Find ("playerSelectionCamera");
		// During selection the camera has no parent, the menu player stops and RightCar is absent;
		// Back undoes all three.
		Assert.Null (selectionCamera.transform.parent);
		Assert.False (GameObject.Find ("MenuPlayer").GetComponent<MainMenuSeqeunce> ().move);
		Assert.Null (GameObject.Find ("RightCar"));
		// Free coins only records FREE_COINS as the pending video reward; the balance stays 120
		// right after the click.
		Play.Do ("click btn_FreeCoins");
		Assert.Equal (Variables.VideoAdReward.FREE_COINS, Variables.videoAdRewardType);
		Assert.Equal (120, UserPrefs.totalCoins);
		Play.Do ("click btn_Back", "wait 0.1");
		Assert.Equal (GameManager.GameState.MAINMENU, State);
		Assert.NotNull (Tagged ("MainMenu"));
		Assert.False (selectionCamera.activeSelf);
		Assert.Equal ("MenuPlayer", selectionCamera.transform.parent.name);
		Assert.NotNull (GameObject.Find ("RightCar"));
		Assert.Empty (Debug.exceptions);
	}

	[Fact]
	public void LockedCharacterShowsTheLockAndRefusesPlay ()
	{
		Play.Start ();
		// playerID 1 starts locked, so the lock shows at full alpha and Play is refused.
		UserPrefs.playerID = 1;
		Play.Do ("wait 0.1", "click btn_PlayMM", "wait 1");
		Assert.Equal (1f, Tagged ("lock_SelectionMenu").GetComponent<CanvasGroup> ().alpha);
		Assert.True (GameObject.Find ("btn_Unlock").GetComponent<CanvasGroup> ().interactable);
		Play.Do ("click btn_Play", "wait 1");
		Assert.Equal (GameManager.GameState.PLAYERSELECTIONMENU, State);
		// Unlocking in memory is enough: the next Play goes through without reopening the screen.
		UserPrefs.playerUnlockArray [1] = true;
		Play.Do ("click btn_Play", "wait 0.1");
		Assert.Equal (GameManager.GameState.LEVELSELECTIONMENU, State);
		Assert.Null (Tagged ("PlayerSelectionMenu"));
	}

	// The toggles dress all three cats, hide the previous item, save, and the outfit returns.
	[Fact]
	public void OutfitTogglesDressTheCatsAndTheOutfitReturnsAfterARestart ()
	{
		Play.Start ();
		// Hat2 then Hat3, and Glasses1 then Glasses4, check that a later toggle of the same kind
		// replaces the earlier one.
		Play.Do ("wait 0.1", "click btn_PlayMM", "wait 1", "click btn_Hat2", "click btn_Hat3", "click btn_Glasses1", "click btn_Glasses4", "click btn_Hair2");
		for (int i = 0; i < 3; i++) {
			Assert.False (Shown (Cat (i), "Hats/Hat2"));
			Assert.True (Shown (Cat (i), "Hats/Hat3"));
			Assert.False (Shown (Cat (i), "Glasses/Glasses1"));
			Assert.True (Shown (Cat (i), "Glasses/Glasses4/LeftLens"));
			Assert.Equal ("Hair2", Cat (i).transform.Find ("Hair").GetComponent<MeshRenderer> ().material.name);
		}
		Assert.True (Variables.isHatOn && Variables.isGlassesOn && Variables.isShoesOn);
		Assert.Equal ("WEARING", GameObject.Find ("btn_Hat3").GetComponent<Text> ().text);
		// The player in gameplay wears it too.
		Play.Do ("scene Gameplay", "wait 0.5");
		Assert.Contains (GameObject.FindWithTag ("Player").GetComponentsInChildren<MeshRenderer> (), r => r.name == "Hat3" && r.enabled);
		UserPrefs.Load ();
		// The saved indices are one below the item names: Hat3 is 2, Glasses4 is 3, and the hair
		// toggle Hair2 is stored in currShoes as 1.
		Assert.Equal (new [] { 2, 3, 1 }, new [] { UserPrefs.catData [2].currHat, UserPrefs.catData [2].currGlasses, UserPrefs.catData [2].currShoes });
		Program.Setup ();
		Play.Do ("wait 0.1");
		Assert.True (Shown (Cat (1), "Hats/Hat3"));
		Assert.True (Shown (Cat (1), "Glasses/Glasses4/RightLens"));
		Assert.Equal ("Hair2", Cat (1).transform.Find ("Hair").GetComponent<MeshRenderer> ().material.name);
		Assert.Empty (Debug.exceptions);
	}

	// Packages are asked of the store, which answers not paid; Remove ads is saved; Back returns.
	[Fact]
	public void StoreCreditsNothingUnpaidSavesRemoveAdsAndGoesBack ()
	{
		Play.Start ();
		UserPrefs.totalGems = 3;
		string store = Play.Do ("wait 0.1", "click btn_PlayMM", "wait 1", "click btn_Store", "show");
		Assert.Contains ("screens: StoreMenu\n", store);
		Assert.Contains ("text lbl_Gems: 3", store);
		// With AnswerPaid false from Play.Start, none of the five packages credits coins or gems
		// or opens the thank-you popup.
		for (int i = 1; i <= 5; i++)
			Play.Do ("click btn_Package" + i);
		Assert.Equal (0, UserPrefs.totalCoins);
		Assert.Equal (3, UserPrefs.totalGems);
		Assert.Null (Tagged ("LevelThankyou"));
		Play.Do ("click btn_RemoveAds");
		// Remove ads is saved as isIgnoreAds = 1 even though the store answers not paid.
		Assert.Equal (1, PlayerPrefs.GetInt ("isIgnoreAds"));
		Assert.Contains ("screens: PlayerSelectionMenu\n", Play.Do ("click btn_Back", "wait 0.1", "show"));
		Assert.Equal (GameManager.GameState.PLAYERSELECTIONMENU, State);
		Assert.Empty (Debug.exceptions);
	}

	[Fact]
	public void PaidPackageCreditsRefreshesTheLabelsAndThanksOnce ()
	{
		Play.Start ();
		Play.Do ("wait 0.1", "click btn_PlayMM", "wait 1", "click btn_Store");
		// From here the store answers paid; Play.Start sets it back to false for later tests.
		InAppStore.AnswerPaid = true;
		// Two clicks on Package2 leave 5000 coins on the label and in the saved prefs, 16 gems,
		// and a single LevelThankyou.
		string paid = Play.Do ("click btn_Package2", "click btn_Package2", "show");
		Assert.Contains ("text lbl_Coins: 5000", paid);
		Assert.Contains ("text lbl_Gems: 16", paid);
		Assert.Equal (5000, PlayerPrefs.GetInt ("totalCoins"));
		Assert.Single (GameObject.FindGameObjectsWithTag ("LevelThankyou"));
		// Back closes the thank-you popup, and in the store the store too.
		Play.Do ("key Escape", "wait 0.1");
		Assert.Null (Tagged ("LevelThankyou"));
		Assert.Equal (GameManager.GameState.PLAYERSELECTIONMENU, State);
	}

	// An unlocked level goes through Loading to Gameplay at that level.
	[Fact]
	public void UnlockedLevelLoadsGameplayAtThatLevel ()
	{
		Play.Start ();
		// With unlockLevelsArrays[0] at 2, btn_Level3 is playable; button names count from 1, so
		// it sets currentLevel to 2.
		UserPrefs.unlockLevelsArrays [0] = 2;
		Play.Do ("wait 0.1", "click btn_PlayMM", "wait 1", "click btn_Play", "wait 0.1");
		Assert.Equal (GameManager.GameState.LEVELSELECTIONMENU, State);
		Assert.Equal (48, Tagged ("LevelSelectionMenu").GetComponentsInChildren<Button> ().Count (b => b.name.StartsWith ("btn_Level")));
		Play.Do ("click btn_Level3");
		Assert.Equal (2, UserPrefs.currentLevel);
		Assert.True (MenuManager.loadingCalled);
		Assert.Contains ("scene: Gameplay  state: GAMEPLAY", Play.Do ("wait 1", "show"));
	}

	[Fact]
	public void LockedLevelUnlocksForCoinsOrSkipAndOtherwiseOffersMore ()
	{
		Play.Start ();
		UserPrefs.totalCoins = 250;
		Play.Do ("wait 0.1", "click btn_PlayMM", "wait 1", "click btn_Play", "wait 0.1", "click btn_Level2");
		Assert.Equal (GameManager.GameState.LOCKEDLEVELUNLOCK, State);
		// The coin unlock costs 200 here: 250 becomes 50, index 0 becomes 1 and the popup closes.
		Play.Do ("click btn_Coin", "wait 0.1");
		Assert.Equal (1, UserPrefs.unlockLevelsArrays [0]);
		Assert.Equal (50, PlayerPrefs.GetInt ("totalCoins"));
		Assert.Null (Tagged ("LockedLevelScriptCoinVideo"));
		Assert.Equal (GameManager.GameState.LEVELSELECTIONMENU, State);
		// With 50 coins left, trying the video and then coins for btn_Level3 ends in OUTOFCOINS
		// with nothing unlocked.
		Play.Do ("click btn_Level3", "click btn_Video", "click btn_Coin");
		Assert.Equal (GameManager.GameState.OUTOFCOINS, State);
		Assert.NotNull (Tagged ("LevelOutOfCoins"));
		Assert.Equal (1, UserPrefs.unlockLevelsArrays [0]);
		// Escape closes the out-of-coins popup, and Cancel then closes the unlock popup.
		Play.Do ("key Escape", "click btn_Cancel", "wait 0.1");
		Assert.Null (Tagged ("LockedLevelScriptCoinVideo"));
		Assert.Equal (GameManager.GameState.LEVELSELECTIONMENU, State);
		// Skip with 50 coins is refused the same way and charges nothing.
		Play.Do ("click btn_Level3", "click btn_Skip");
		Assert.Equal (GameManager.GameState.OUTOFCOINS, State);
		Assert.Equal (1, UserPrefs.unlockLevelsArrays [0]);
		Assert.Equal (50, UserPrefs.totalCoins);
		UserPrefs.totalCoins = 200;
		// At 200 coins Skip goes through: the balance drops to 0 and the array is saved as the
		// string [2,0,0].
		Play.Do ("key Escape", "click btn_Skip", "wait 0.1");
		Assert.Equal ("[2,0,0]", PlayerPrefs.GetString ("unlockLevelsArrays"));
		Assert.Equal (0, UserPrefs.totalCoins);
		Assert.Null (Tagged ("LockedLevelScriptCoinVideo"));
		Assert.Single (GameObject.FindGameObjectsWithTag ("LevelSelectionMenu"));
		Play.Do ("click btn_Back", "wait 1");
		Assert.Equal (GameManager.GameState.PLAYERSELECTIONMENU, State);
		Assert.Empty (Debug.exceptions);
	}

	// The menu order is MenusArray; each state comes from the prefab's name.
	[Fact]
	public void MenuSwitchesTakeTheStateFromThePrefabNames ()
	{
		Play.Start ();
		Play.Do ("wait 0.1");
		MenuManager menus = MenuManager.Instance;
		// Two steps forward from index 0 reach index 2, whose prefab name gives
		// LEVELSELECTIONMENU, and the previous screen is removed.
		menus.SwitchNextMenu ();
		menus.SwitchNextMenu ();
		Play.Do ("wait 0.1");
		Assert.Equal (2, menus.currentMenu);
		Assert.Equal (GameManager.GameState.LEVELSELECTIONMENU, State);
		Assert.Null (Tagged ("PlayerSelectionMenu"));
		menus.ReloadCurrentMenu ();
		Play.Do ("wait 0.1");
		Assert.Single (GameObject.FindGameObjectsWithTag ("LevelSelectionMenu"));
		menus.SwitchPreviousMenu ();
		menus.SwitchPreviousMenu ();
		// At the first entry the index stays 0 and the main menu is spawned once more.
		menus.SwitchPreviousMenu ();
		Play.Do ("wait 0.1");
		Assert.Equal (0, menus.currentMenu);
		Assert.Equal (GameManager.GameState.MAINMENU, State);
		// The second step back spawns a main menu and the third spawns another, so two
		// MainMenu-tagged objects exist.
		Assert.Equal (2, GameObject.FindGameObjectsWithTag ("MainMenu").Length);
		// A name that is a state without a case leaves the state; one that is no state throws.
		menus.MenusArray [0] = (GameObject)Resources.Load ("uGUIMenus/LevelSettings");
		menus.ChangeState ();
		Assert.Equal (GameManager.GameState.MAINMENU, State);
		menus.MenusArray [0] = (GameObject)Resources.Load ("uGUIMenus/LevelThankyou");
		Assert.Throws<ArgumentException> (() => menus.ChangeState ());
	}

	/// <summary>
	/// Each row gives the earlier state, the state Escape is pressed in, the state after and
	/// whether quit was asked; OUTOFCOINS returns to MAINMENU, LOADING stays put, REWARDMENU stays
	/// and quits.
	/// </summary>
	[Theory]
	[InlineData (GameManager.GameState.MAINMENU, GameManager.GameState.MAINMENU, GameManager.GameState.MAINMENU, true)]
	[InlineData (GameManager.GameState.MAINMENU, GameManager.GameState.LEVELSETTINGS, GameManager.GameState.MAINMENU, false)]
	[InlineData (GameManager.GameState.LEVELSELECTIONMENU, GameManager.GameState.OUTOFCOINS, GameManager.GameState.MAINMENU, false)]
	[InlineData (GameManager.GameState.LEVELSELECTIONMENU, GameManager.GameState.LOCKEDLEVELUNLOCK, GameManager.GameState.LEVELSELECTIONMENU, false)]
	[InlineData (GameManager.GameState.STORE, GameManager.GameState.THANKYOU, GameManager.GameState.STORE, false)]
	[InlineData (GameManager.GameState.MAINMENU, GameManager.GameState.LOADING, GameManager.GameState.LOADING, false)]
	[InlineData (GameManager.GameState.MAINMENU, GameManager.GameState.REWARDMENU, GameManager.GameState.REWARDMENU, true)]
	public void BackClosesWhatTheStateOpenedOrQuits (GameManager.GameState before, GameManager.GameState state, GameManager.GameState after, bool quits)
	{
		Play.Start ();
		Play.Do ("wait 0.1");
		GameManager.Instance.ChangeState (before);
		GameManager.Instance.ChangeState (state);
		Play.Do ("key Escape", "wait 0.1");
		Assert.Equal (after, State);
		Assert.Equal (quits, Host.quitRequested);
		// The ?? makes the assertion pass only when neither the settings nor the out-of-coins
		// popup is open.
		Assert.Null (Tagged ("LevelSettings") ?? Tagged ("LevelOutOfCoins"));
	}

	[Fact]
	public void AnOpenNoMoreAdsPopupTakesTheWholeBackPress ()
	{
		Play.Start ();
		Play.Do ("wait 0.1");
		// At the bare main menu Escape would quit, as the first theory row shows; with the
		// NoMoreAds panel open it only closes the panel.
		MenuManager.Instance.DisplayAdFailPanel ();
		Play.Do ("key Escape", "wait 0.1");
		Assert.Null (Tagged ("NoMoreAds"));
		Assert.False (Host.quitRequested);
	}

	// Items outside 0..4 (or -1, nothing worn) show nothing; hair -1 is the plain material.
	[Fact]
	public void OutfitRangesShowNothingOutsideTheItemsAndHideOutfitClearsAll ()
	{
		Play.Start ();
		Play.Do ("wait 0.1");
		CuteCatOutfitController outfit = Cat (0).GetComponent<CuteCatOutfitController> ();
		Material hair = Cat (0).transform.Find ("Hair").GetComponent<MeshRenderer> ().material;
		Cat cat = UserPrefs.catData [0];
		// A hat index equal to totalHats is out of range, so no hat renderer ends up enabled.
		cat.currHat = Variables.totalHats;
		outfit.showHat (0);
		outfit.hideHat (-1);
		Assert.DoesNotContain (Cat (0).GetComponentsInChildren<MeshRenderer> (), r => r.name.StartsWith ("Hat") && r.enabled);
		cat.currShoes = 4;
		outfit.showHair (0);
		// With currShoes at 4, showHair keeps the very same material instance.
		Assert.Same (hair, Cat (0).transform.Find ("Hair").GetComponent<MeshRenderer> ().material);
		cat.currHat = 0;
		cat.currGlasses = 0;
		cat.currShoes = 3;
		// showOutfitOnStart applies all three from the cat data: hat 0 is Hat1, glasses 0 is
		// Glasses1, and currShoes 3 gives the material Hair4.
		outfit.showOutfitOnStart ();
		Assert.True (Shown (Cat (0), "Hats/Hat1") && Shown (Cat (0), "Glasses/Glasses1"));
		Assert.Equal ("Hair4", Cat (0).transform.Find ("Hair").GetComponent<MeshRenderer> ().material.name);
		cat.currGlasses = 1;
		outfit.showGlasses (0);
		outfit.hideOutfitNormal ();
		Assert.False (Shown (Cat (0), "Glasses/Glasses2/LeftLens"));
		// hideOutfit clears hat and glasses, sets currShoes to -1 and puts back Hair0, one above
		// -1 as with the other hair names.
		outfit.hideOutfit (0);
		Assert.False (Shown (Cat (0), "Hats/Hat1") || Shown (Cat (0), "Glasses/Glasses1"));
		Assert.Equal (-1, cat.currShoes);
		Assert.Equal ("Hair0", Cat (0).transform.Find ("Hair").GetComponent<MeshRenderer> ().material.name);
	}
}
