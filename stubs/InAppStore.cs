// Stand-in for the platform's in-app purchase store: every purchase is answered "not paid";
// only a test may set AnswerPaid to make it answer paid.
using UnityEngine;

public static class InAppStore {

	// False unless a test sets it.
	public static bool AnswerPaid = false;

	public static bool Purchase (string productId) {
		Debug.Log ("InAppStore: purchase of " + productId + " answered " + (AnswerPaid ? "paid" : "not paid"));
		return AnswerPaid;
	}
}
