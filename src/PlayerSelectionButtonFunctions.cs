/*
 * Play and Back each play a click sound, start the fade, and then use Invoke to switch to the next
 * or previous menu after Variables.fadding_time. WatchVideoAd sets the FREE_COINS reward type
 * before it shows the rewarded ad.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerSelectionButtonFunctions : MonoBehaviour {

	public  void Play(){

		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);

		SingletonForScripts<FaddingMenu>.Instance.FadeInOutEffect();
		// The private target methods are called only through these Invoke name strings.
		Invoke("SwitchNextMenuInvoke", Variables.fadding_time);
	}

	public void Back(){

		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
		
		SingletonForScripts<FaddingMenu>.Instance.FadeInOutEffect();
		Invoke("SwitchPreviousMenuInvoke", Variables.fadding_time);
	}

	private void SwitchNextMenuInvoke(){
		SingeltonBase<MenuManager>.Instance.SwitchNextMenu();
	}

	private void SwitchPreviousMenuInvoke(){
		SingeltonBase<MenuManager>.Instance.SwitchPreviousMenu();
	}

	public void WatchVideoAd(){

		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
		// The reward type is set before ShowAd, so it is already in place when the ad is shown.
		Variables.videoAdRewardType = Variables.VideoAdReward.FREE_COINS;
		UnityAdsHelper.ShowAd ("rewardedVideo");
	}

}
