/*
 * Applies a chosen hat to every cat in the selection menu and saves the choice. Start gathers the
 * cats as the first Variables.totalCats children of MenuMermaids and takes the menu handler from
 * btn_Back; onToggleClicked then updates each cat's UserPrefs.catData entry and outfit, refreshes
 * buy labels and persists.
 */
using UnityEngine;

public class HatsToggleController : MonoBehaviour
{
    GameObject[] cats;
	SelectionMenuHandler handler;
    int preHat = -1;
	// Use this for initialization
	void Start ()
	{
		GameObject menuMermaids = GameObject.Find ("MenuMermaids");
        cats = new GameObject[Variables.totalCats];
		handler = GameObject.Find ("btn_Back").GetComponent<SelectionMenuHandler> ();

		for (int i = 0; i < Variables.totalCats; i++) {
			cats [i] = menuMermaids.transform.GetChild (i).gameObject;
            preHat = UserPrefs.catData[i].currHat;
        }

        handler.updateRope(); 
    }
    // Update is called once per frame
    void Update()
    {

    }

    public void onToggleClicked(int currHat)
    {
        // The hat to hide is read from the current player's entry before the loop overwrites every
        // entry with currHat.
        preHat = UserPrefs.catData[UserPrefs.playerID].currHat;
        for (int i = 0; i < Variables.totalCats; i++)
        {
            UserPrefs.catData[i].currHat = currHat;
            cats[i].GetComponent<CuteCatOutfitController>().hideHat(preHat);
            cats[i].GetComponent<CuteCatOutfitController>().showHat(i);
        }
        handler.UpdateBuyLabels();
        if(!Variables.isHatOn)
        {
            Variables.isHatOn = true;
        }
        UserPrefs.Save();
    }

}
