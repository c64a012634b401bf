using UnityEngine;

/// <summary>
/// Clicks (through OnClickHandlerScript) of the screens that have no listener of their own: the
/// level buttons of LevelSelectionMenu, Back, and the LevelSettings sound and music switches.
/// Buttons are told apart by name: btn_Level1 to btn_Level48 (level shown to the player, so
/// currentLevel is one less), btn_Back, btn_Sound and btn_Music. A plain class, made with new.
/// </summary>
public class SubMenusListener {

	public void myOnClick (GameObject obj) {
		string buttonName = obj.name;
		int level;
		if (buttonName.StartsWith ("btn_Level") && int.TryParse (buttonName.Substring ("btn_Level".Length), out level)) {
			OnLevelClick (level - 1);
		} else if (buttonName.Equals ("btn_Back")) {
			OnBackClick ();
		} else if (buttonName.Equals ("btn_Sound")) {
			UserPrefs.isSound = !UserPrefs.isSound;
			if (UserPrefs.isSound)
				SingeltonBase<SoundManager>.Instance.UnMuteSound ();
			else
				SingeltonBase<SoundManager>.Instance.MuteSound ();
			UserPrefs.Save ();
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
		} else if (buttonName.Equals ("btn_Music")) {
			UserPrefs.isMusic = !UserPrefs.isMusic;
			if (UserPrefs.isMusic)
				SingeltonBase<SoundManager>.Instance.UnMuteMusic ();
			else
				SingeltonBase<SoundManager>.Instance.MuteMusic ();
			UserPrefs.Save ();
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
		}
	}

	/// <summary>
	/// A level is open when its 0-based number is at most the episode's highest unlocked level.
	/// An open one goes on to the next MenusArray entry, Loading, which loads Gameplay; a locked
	/// one opens the unlock popup.
	/// </summary>
	void OnLevelClick (int level) {
		if (level <= UserPrefs.unlockLevelsArrays [UserPrefs.currentEpisode - 1]) {
			UserPrefs.currentLevel = level;
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
			SingeltonBase<MenuManager>.Instance.SwitchNextMenu ();
		} else if (!GameObject.FindWithTag ("LockedLevelScriptCoinVideo")) {
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LOCKEDLEVELUNLOCK);
			Object.Instantiate (Resources.Load ("uGUIMenus/LockedLevelScriptCoinVideo"));
		}
	}

	void OnBackClick () {
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
		if (SingeltonBase<GameManager>.Instance.GetCurrentGameState () == GameManager.GameState.LEVELSETTINGS) {
			// The settings popup closes and the screen under it gets its state back.
			GameObject settings = GameObject.FindWithTag ("LevelSettings");
			if (settings)
				Object.Destroy (settings);
			SingeltonBase<GameManager>.Instance.ChangeState (SingeltonBase<GameManager>.Instance.GetPreviousGameState ());
		} else {
			// Elsewhere Back does what the device back key does.
			SingeltonBase<MenuManager>.Instance.BackButtonHandling ();
		}
	}
}
