using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds the game state, opens the popup that belongs to a state (the one
/// MenuManager.BackButtonHandling closes), plays sounds through SoundManager, sells the store's
/// packages and spends coins. The states are static, so they survive scene loads even though each
/// scene gets its own GameManager.
/// </summary>
public class GameManager : SingeltonBase<GameManager> {

	public enum GameState {
		MAINMENU, PLAYERSELECTIONMENU, VEHICLESELECTIONMENU, EPISODEMENU, LEVELSELECTIONMENU,
		LOADING, GAMEPLAY, PAUSEMENU, LEVELCOMPLETE, CAMERAROTATION, CRASHED, TIMEOVER,
		LEVELSETTINGS, OUTOFCOINS, STORE, EVOLVEMENU, FAMILYMENU, REWARDMENU, THANKYOU,
		EPISODEUNLOCK, RATEUS, LOCKEDLEVELUNLOCK
	}

	public enum SoundState {
		NONE, BUTTONCLICKSOUND, GAMEPLAYSOUND, PUNCHSOUND, STOMPSOUND, THUNDERSOUND,
		PLAYER_FIREBALL, PLAYERATTACKSOUND, PLAYEREATSOUND, PLAYERHITSOUND, LAUGH_SOUND,
		ALIENDEATH1, ALIENDEATH2, WATERSPLASHSOUND, THUNDERMAN_COMPLETION_SOUND
	}

	static GameState currentState = GameState.MAINMENU;
	static GameState previousState = GameState.MAINMENU;

	// Store package id -> { coins, gems } it credits once paid.
	static readonly Dictionary<string, int[]> packages = new Dictionary<string, int[]> {
		{ "android.test.purchased", new int[] { 1000, 0 } },
		{ "com.brilaro.creepyhalloweenclown.coins2500gems8", new int[] { 2500, 8 } },
		{ "com.brilaro.creepyhalloweenclown.coins6500", new int[] { 6500, 0 } },
		{ "com.brilaro.creepyhalloweenclown.gems35", new int[] { 0, 35 } },
		{ "com.brilaro.creepyhalloweenclown.coins7500gems45", new int[] { 7500, 45 } }
	};

	public GameState GetCurrentGameState () {
		return currentState;
	}

	public GameState GetPreviousGameState () {
		return previousState;
	}

	/// <summary>
	/// Setting the state the game already holds keeps the previous state as it is.
	/// </summary>
	public void ChangeState (GameState state) {
		if (state != currentState) {
			previousState = currentState;
		}
		currentState = state;

		// Only the pause menu (and a settings popup opened over it) keeps time stopped.
		if (state != GameState.LEVELSETTINGS) {
			Time.timeScale = 1;
			HornAlert.gamePaused = false;
		}

		switch (state) {
		case GameState.PAUSEMENU:
			OpenPopup ("uGUIMenus/LevelExit", "LevelExit");
			Time.timeScale = 0;
			HornAlert.gamePaused = true;
			// The horn plays on the main camera's source; it falls silent with the pause.
			if (Camera.main != null && Camera.main.GetComponent<AudioSource> () != null) {
				Camera.main.GetComponent<AudioSource> ().Stop ();
			}
			break;
		case GameState.LEVELSETTINGS:
			OpenPopup ("uGUIMenus/LevelSettings", "LevelSettings");
			break;
		case GameState.OUTOFCOINS:
			OpenPopup ("uGUIMenus/LevelOutOfCoins", "LevelOutOfCoins");
			break;
		case GameState.STORE:
			// StartMenu spawns uGUIMenus/StoreMenu for the STORE state.
			MenuManager.Instance.StartMenu ();
			break;
		}
	}

	public void ChangeState (SoundState sound) {
		if (sound != SoundState.NONE) {
			SoundManager.Instance.setGameLevelSounds (sound);
		}
	}

	public void ChangeState (SoundState sound, GameState state) {
		ChangeState (sound);
		ChangeState (state);
	}

	/// <summary>
	/// Asks the store for the package; its coins and gems are credited and saved only when the
	/// store answers paid. MenuManager gets the answer either way.
	/// </summary>
	public void PurchasePackage (string productId) {
		int[] amounts;
		if (!packages.TryGetValue (productId, out amounts)) {
			Debug.Log ("GameManager: unknown package " + productId);
			MenuManager.Instance.PurchaseProductResult (productId, false);
			return;
		}
		bool paid = InAppStore.Purchase (productId);
		if (paid) {
			UserPrefs.totalCoins += amounts [0];
			UserPrefs.totalGems += amounts [1];
			UserPrefs.Save ();
		}
		MenuManager.Instance.PurchaseProductResult (productId, paid);
	}

	/// <summary>
	/// Coins never go below 0. The caller saves.
	/// </summary>
	public void SubtractCoins (int coins) {
		UserPrefs.totalCoins = Mathf.Max (0, UserPrefs.totalCoins - coins);
	}

	// Spawns the popup unless one with its tag is already open.
	void OpenPopup (string path, string popupTag) {
		if (GameObject.FindWithTag (popupTag) == null) {
			Instantiate (Resources.Load (path));
		}
	}
}
