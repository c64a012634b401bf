/*
 * While the popup is open, it mutes the sound and music channels that the preferences have
 * enabled. Cancel restores them, destroys the popup and sets reviveFailed on the main camera's
 * GameOverManager.
 */
using UnityEngine;

public class RevivePopupListener : MonoBehaviour
{

		// Use this for initialization
		void Start ()
		{
				// Only enabled channels are muted, so cancel unmutes exactly those same channels.
				if (UserPrefs.isSound)
						SingeltonBase<SoundManager>.Instance.MuteSound ();
				if (UserPrefs.isMusic)
						SingeltonBase<SoundManager>.Instance.MuteMusic ();

		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}

		public void OnWatchAdBtnClick ()
		{
				// The reward type must be REVIVE before the ad is shown.
				Variables.videoAdRewardType = Variables.VideoAdReward.REVIVE;
				UnityAdsHelper.ShowAd ("rewardedVideo");

		}

		public void OnCancelBtnClick ()
		{
				if (UserPrefs.isSound)
						SingeltonBase<SoundManager>.Instance.UnMuteSound ();
				if (UserPrefs.isMusic)
						SingeltonBase<SoundManager>.Instance.UnMuteMusic ();
		
				Destroy (this.gameObject);
				// Destroy takes effect at the end of the frame, so this line still runs after it.
				Camera.main.GetComponent<GameOverManager> ().reviveFailed = true;
		}
}
