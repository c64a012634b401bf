using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Outfit screen (on its btn_Back). The rope shows the items the chosen cat owns, and each item's
/// buy label says whether it is worn, owned or still to buy. Arrays are by item index; the
/// shoes slot of Cat holds the hair.
/// </summary>
public class SelectionMenuHandler : MonoBehaviour {

	public Image[] ropeHats, ropeGlasses, ropeHair;
	public Text[] hatLabels, glassesLabels, hairLabels;

	public void updateRope () {
		Cat cat = UserPrefs.catData [UserPrefs.playerID];
		ShowOwned (ropeHats, cat.unlockedHats);
		ShowOwned (ropeGlasses, cat.unlockedGlasses);
		ShowOwned (ropeHair, cat.unlockedShoes);
		UpdateBuyLabels ();
	}

	public void UpdateBuyLabels () {
		Cat cat = UserPrefs.catData [UserPrefs.playerID];
		SetLabels (hatLabels, cat.currHat, cat.unlockedHats);
		SetLabels (glassesLabels, cat.currGlasses, cat.unlockedGlasses);
		SetLabels (hairLabels, cat.currShoes, cat.unlockedShoes);
	}

	void ShowOwned (Image[] icons, bool[] owned) {
		if (icons == null)
			return;
		for (int i = 0; i < icons.Length; i++) {
			if (icons [i])
				icons [i].enabled = Owned (owned, i);
		}
	}

	void SetLabels (Text[] labels, int worn, bool[] owned) {
		if (labels == null)
			return;
		for (int i = 0; i < labels.Length; i++) {
			if (labels [i])
				labels [i].text = i == worn ? "WEARING" : Owned (owned, i) ? "WEAR" : "BUY";
		}
	}

	static bool Owned (bool[] owned, int i) {
		return owned != null && i < owned.Length && owned [i];
	}
}
