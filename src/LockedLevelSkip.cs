using UnityEngine;

/// <summary>
/// Skip popup for a locked level. Confirming unlocks the next level and charges 200 coins; with
/// fewer coins it opens the out-of-coins popup instead.
/// </summary>
public class LockedLevelSkip : MonoBehaviour {

    public void OnBtnCancel()
    {
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.LEVELSELECTIONMENU);
    }

    public void onBtnYes()
    {
        if (UserPrefs.totalCoins < 200)
        {
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.OUTOFCOINS);
            return;
        }
        UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode - 1] += 1;
        SingeltonBase<GameManager>.Instance.SubtractCoins(200);
        UserPrefs.Save();
        Destroy(GameObject.FindGameObjectWithTag("LevelSelectionMenu"));
        Destroy(GameObject.FindGameObjectWithTag("LockedLevelScriptCoinVideo"));

        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.LEVELSELECTIONMENU);
        SingeltonBase<MenuManager>.Instance.StartMenu();
    }
}
