using UnityEngine;

/// <summary>
/// Skip popup for a locked level. Confirming unlocks the next level and charges 200 coins.
/// </summary>
public class LockedLevelSkip : MonoBehaviour {

    public void OnBtnCancel()
    {
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.LEVELSELECTIONMENU);
    }

    public void onBtnYes()
    {
        // Unlike the coin-and-video popup, no balance check happens here before the unlock and
        // deduction.
        UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode - 1] += 1;
        SingeltonBase<GameManager>.Instance.SubtractCoins(200);
        UserPrefs.Save();
        Destroy(GameObject.FindGameObjectWithTag("LevelSelectionMenu"));

        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.LEVELSELECTIONMENU);
        SingeltonBase<MenuManager>.Instance.StartMenu();
    }
}
