using UnityEngine;

public class HairToggleController : MonoBehaviour {

	private GameObject[] cats;
	private int preHair;
	private SelectionMenuHandler handler;
	// Use this for initialization
	void Start () 
	{

		
		GameObject MenuMermaids = GameObject.Find ("MenuMermaids");
		
		cats = new GameObject[Variables.totalCats];
		handler = GameObject.Find ("btn_Back").GetComponent<SelectionMenuHandler> ();
		
		for (int i = 0; i < Variables.totalCats; i++) {
		
			cats [i] = MenuMermaids.transform.GetChild (i).gameObject;
			// currShoes holds the hair choice, the same field HairTextureHandler reads.
			preHair = UserPrefs.catData [i].currShoes;
		}
		
		handler.updateRope ();
	}
	

	// Update is called once per frame
	void Update () {
		
	}


	public void onToggleClicked ( int currHair)
	{
		preHair = UserPrefs.catData[UserPrefs.playerID].currShoes;
		// Writes the same hair index to every character. showHair(i) then shows character i's
		// updated choice.
		for (int i = 0; i < Variables.totalCats; i++) {
			UserPrefs.catData[i].currShoes = currHair;
			cats [i].GetComponent<CuteCatOutfitController> ().showHair (i);


			
		}
		
		handler.UpdateBuyLabels ();
		if (!Variables.isShoesOn) {
			Variables.isShoesOn = true;
		}
		UserPrefs.Save();
	}
}
