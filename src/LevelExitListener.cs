using UnityEngine;

/// <summary>
/// Buttons of the pause popup LevelExit: resume the level, or leave it for the main menu.
/// </summary>
public class LevelExitListener : MonoBehaviour {

	public void OnResumeClick () {
		// GAMEPLAY lets time run again; the whole popup is found by its tag and removed.
		GameObject popup = GameObject.FindWithTag ("LevelExit");
		GameManager.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
		if (popup)
			Destroy (popup);
	}

	public void OnHomeClick () {
		// Mirrors QuestCompleteListener's Home; leaving the pause state lets time run again.
		GameManager.Instance.ChangeState (GameManager.SoundState.NONE);
		Destroy (GameObject.FindWithTag ("LevelExit"));
		Application.LoadLevel ("MenuScene");
		GameManager.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
	}
}
