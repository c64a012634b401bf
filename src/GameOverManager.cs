using UnityEngine;

/// <summary>
/// Ends the level (on the main camera): LevelComplete shows QuestComplete and opens the next
/// level; LevelFail offers a revive, and once reviveFailed is set the LevelFail screen shows.
/// </summary>
public class GameOverManager : MonoBehaviour {

	// Set by the revive popup when the player cancels it.
	public bool reviveFailed;

	void Update () {
		if (reviveFailed) {
			reviveFailed = false;
			Instantiate (Resources.Load ("uGUIMenus/LevelFail"));
		}
	}

	/// <summary>
	/// Runs once per level, however often it is called.
	/// </summary>
	public void LevelComplete () {
		if (Variables.isLevelComplete || Variables.isLevelFail) {
			return;
		}
		Variables.isLevelComplete = true;
		GameManager.Instance.ChangeState (GameManager.GameState.LEVELCOMPLETE);

		// Opens the next level of this episode (47 is the last one) and saves it.
		int episode = UserPrefs.currentEpisode - 1;
		int lastLevel = Constants.LevelTargetPoints.Length - 1;
		if (UserPrefs.currentLevel < lastLevel && UserPrefs.unlockLevelsArrays [episode] <= UserPrefs.currentLevel) {
			UserPrefs.unlockLevelsArrays [episode] = UserPrefs.currentLevel + 1;
		}
		UserPrefs.Save ();

		Instantiate (Resources.Load ("uGUIMenus/QuestComplete"));
	}

	/// <summary>
	/// Runs once per level: the player's death may report it on every later hit.
	/// </summary>
	public void LevelFail () {
		if (Variables.isLevelFail || Variables.isLevelComplete) {
			return;
		}
		Variables.isLevelFail = true;
		Instantiate (Resources.Load ("uGUIMenus/RevivePopup"));
	}
}
