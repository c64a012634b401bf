using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Root of the PlayerSelectionMenu. After a purchase MenuManager refreshes the screen through
/// buyController: the lock overlay and unlock button, the Play and Unlock buttons and the coins
/// label, all for the character in UserPrefs.playerID.
/// </summary>
public class PlayerChoiceHandler : MonoBehaviour {

	public BuyController buyController = new BuyController ();

	public class BuyController {

		// The lock overlay and the unlock button show only for a locked character.
		public void setBuyPanel () {
			bool locked = !UserPrefs.playerUnlockArray [UserPrefs.playerID];
			SetGroup (GameObject.FindWithTag ("lock_SelectionMenu"), locked);
			SetGroup (GameObject.Find ("btn_Unlock"), locked);
		}

		// Play works only for an unlocked character, Unlock only for a locked one.
		public void setButtonsStatus () {
			bool unlocked = UserPrefs.playerUnlockArray [UserPrefs.playerID];
			SetButton ("btn_Play", unlocked);
			SetButton ("btn_Unlock", !unlocked);
		}

		public void setTotalCoins () {
			GameObject label = GameObject.FindWithTag ("lbl_CoinsSelectionMenu");
			if (label)
				label.GetComponent<Text> ().text = UserPrefs.totalCoins.ToString ();
		}

		void SetGroup (GameObject obj, bool shown) {
			if (!obj || !obj.GetComponent<CanvasGroup> ())
				return;
			CanvasGroup group = obj.GetComponent<CanvasGroup> ();
			group.alpha = shown ? 1f : 0f;
			group.interactable = shown;
			group.blocksRaycasts = shown;
		}

		void SetButton (string buttonName, bool on) {
			GameObject obj = GameObject.Find (buttonName);
			if (obj && obj.GetComponent<Button> ())
				obj.GetComponent<Button> ().enabled = on;
		}
	}
}
