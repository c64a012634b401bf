// Stand-in for the analytics service, which is not rebuilt here: events are only logged.
using UnityEngine;

public class GAManager : SingeltonBase<GAManager> {

	public void LogDesignEvent (string eventName) {
		Debug.Log ("GAManager: design event " + eventName);
	}

	// isSink: true when the currency is spent.
	public void LogResourceEvent (bool isSink, string currency, float amount, string itemType, string itemId) {
		Debug.Log ("GAManager: resource event " + (isSink ? "spent " : "gained ") + amount + " " + currency
			+ " (" + itemType + ", " + itemId + ")");
	}
}
