using UnityEngine;

public class GlassesToggleController : MonoBehaviour {
	
	private GameObject[] cats;
	private SelectionMenuHandler handler;
	private int preGlasses = -1;
	// Use this for initialization
	void Start ()
	{
		GameObject MenuMermaids = GameObject.Find ("MenuMermaids");
		
		cats = new GameObject[Variables.totalCats];
		handler = GameObject.Find ("btn_Back").GetComponent<SelectionMenuHandler> ();
		
		for (int i = 0; i < Variables.totalCats; i++) {

			// MenuMermaids children must follow catData order, since child i is treated as
			// character i.
			cats [i] = MenuMermaids.transform.GetChild (i).gameObject;
			preGlasses = UserPrefs.catData [i].currGlasses;
		}
		
		handler.updateRope ();
	}
	
	
	// Update is called once per frame
	void Update ()
	{
		
		
	}

	public void onToggleClicked (int currGlasses)
	{
		preGlasses = UserPrefs.catData[UserPrefs.playerID].currGlasses;
		// The selected player's old glasses are hidden on every cat before the new ones show.
		for (int i = 0; i < Variables.totalCats; i++) {
			UserPrefs.catData[i].currGlasses = currGlasses;
			cats [i].GetComponent<CuteCatOutfitController> ().hideGlasses (preGlasses);
			cats [i].GetComponent<CuteCatOutfitController> ().showGlasses (i);

		}
		
		handler.UpdateBuyLabels ();
		if (!Variables.isGlassesOn) {
			Variables.isGlassesOn = true;
		}
		// Saves only after all three entries are updated, so the shared choice persists as a
		// whole.
		UserPrefs.Save();
	}
}
