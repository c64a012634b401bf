// Stand-in for the ad service, which is not rebuilt here: calls are logged and no ad is shown.
using UnityEngine;

public class AdsManager : SingeltonBase<AdsManager> {

	public void DisplayAd () {
		Debug.Log ("AdsManager: DisplayAd asked, no ad shown");
	}
}
