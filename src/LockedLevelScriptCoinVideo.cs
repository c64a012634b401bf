/*
 * Handles the locked-level popup. Cancel returns to level selection, the video button starts a
 * rewarded ad marked as a level unlock, and the coin button spends 200 coins to unlock one more
 * level of the current episode.
 */
using UnityEngine;

public class LockedLevelScriptCoinVideo : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
	   
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    public void OnBtnCancel()
    {
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LEVELSELECTIONMENU);
        Destroy(GameObject.FindGameObjectWithTag("LockedLevelScriptCoinVideo"));
    }

    public void OnBtnVideo()
    {
        // The reward type is stored before the ad starts.
        Variables.videoAdRewardType = Variables.VideoAdReward.LEVEL_UNLOCK;
        UnityAdsHelper.ShowAd("rewardedVideo");
    }

    public void onBtnCoin()
    {
        if (UserPrefs.totalCoins >= 200)
        {
            SingeltonBase<GAManager>.Instance.LogResourceEvent(true, "Coin", 200, "Coin", "Coin");
            // currentEpisode counts from 1, so episode 1 uses slot 0, and that slot grows by one
            // per purchase.
            UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode - 1] += 1;
            SingeltonBase<GameManager>.Instance.SubtractCoins(200);
            UserPrefs.Save();
            Destroy(GameObject.FindGameObjectWithTag("LevelSelectionMenu"));
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LEVELSELECTIONMENU);

            // The fail screen may not be open, so it is destroyed only if it is found.
            if (GameObject.FindGameObjectWithTag("LevelFail"))
            {
                Destroy(GameObject.FindGameObjectWithTag("LevelFail"));
            }

            Destroy(GameObject.FindGameObjectWithTag("LockedLevelScriptCoinVideo"));
            SingeltonBase<MenuManager>.Instance.StartMenu();
        }
        else
        {
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.OUTOFCOINS);
        }


    }
}
