/*
 * Shows the ad notice and its background unless ad-free status is set in UserPrefs, in which case
 * it hides both and clears the text.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingMenuAdLabel : MonoBehaviour {

    public Text AdText;
    public GameObject labelBG;
	// Use this for initialization
	void Start () {
        if (UserPrefs.isIgnoreAds)
        {
            labelBG.SetActive(false);
            AdText.text = string.Empty;
        }
        else
        {
            labelBG.SetActive(true);
            AdText.text = "Any Purchase will remove ads";
        }
	}
}
