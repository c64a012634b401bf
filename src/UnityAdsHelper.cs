// Stand-in for the Unity Ads service, which is not rebuilt here: calls are logged, no ad is
// shown, and a rewarded video never grants its reward.
using UnityEngine;

public static class UnityAdsHelper {

	public static void ShowAd (string placement) {
		Debug.Log ("UnityAdsHelper: ShowAd(" + placement + ") asked, no ad shown, no reward ("
			+ Variables.videoAdRewardType + ")");
	}
}
