/*
 * Shared by several selection-menu buttons, with BtnOnClick choosing its action by this object's
 * name. Start finds labels, bar panels and canvas groups by tag or name, and makes sure a Referrer
 * object exists. It then calls SetStats for the current player ID. SetStats shows or hides the
 * lock and unlock groups based on UserPrefs.playerUnlockArray and resets all twenty stat bars to
 * the "disable" sprite.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class PlayerSelectionListener : MonoBehaviour {

	private GameObject moreGamesLabel;
	private GameObject levelLabel;
	private GameObject coinsLabel;
	
	private GameObject[] lionsArray;
	
	private PlayerSelectionCamera moveCamera;	
	
	private CanvasGroup unlockCG;
	private CanvasGroup lockCG;
	private GameObject healthBarPanel;
	private GameObject attackBarPanel;
	private GameObject wolfPrice;
	private GameObject wolfName;
	private GameObject wolfDesc;
	private GameObject unlockBtn;
	private ReferenceScript references;
	
	private static bool isDisable = false;
	
	
	// Use this for initialization
	void Start () {		

		moveCamera = Camera.main.GetComponent<PlayerSelectionCamera>();
		
		// This requires a Canvas component on this object, or GetComponent returns null and the
		// assignment throws.
		this.gameObject.GetComponent<Canvas>().worldCamera = Camera.main;
		
		// Only the unlock button hides itself here. SetStats then sets its visibility again from
		// the unlock state.
		if (this.gameObject.name.Equals ("btn_Unlock")) {
						unlockCG = this.GetComponent<CanvasGroup> ();
						unlockCG.alpha = 0f;
						unlockCG.interactable = false;
						unlockCG.blocksRaycasts = false;
				}
		
		// FindWithTag returns null when nothing active has the tag, so each tag-based lookup that
		// is used right away will throw if the object is missing.
		coinsLabel = GameObject.FindWithTag ("lbl_CoinsSelectionMenu");
		coinsLabel.GetComponent<UnityEngine.UI.Text> ().text = UserPrefs.totalCoins.ToString ();

		
		
		attackBarPanel = GameObject.Find("AttackBarPanel");
		healthBarPanel = GameObject.Find("HealthBarPanel");
		unlockBtn = GameObject.Find("btn_Unlock");
		
		wolfPrice = GameObject.FindWithTag("lbl_WolfPrice");
		
		wolfName = GameObject.FindWithTag("WolfName");
		wolfDesc = GameObject.FindWithTag("lbl_WolfDescription");
		
		// An existing Referrer-tagged object is reused. Otherwise the Referrer resource is
		// instantiated, so references is set on both paths.
		if (GameObject.FindWithTag("Referrer") == null)
		{
			GameObject referrerInstance = (GameObject) Instantiate(Resources.Load("Referrer"));
			
			references = referrerInstance.GetComponent<ReferenceScript>();
		}
		else {
			
			references = GameObject.FindWithTag("Referrer").GetComponent<ReferenceScript>();
		}
		
		unlockCG = unlockBtn.GetComponent<CanvasGroup>();
		lockCG = GameObject.FindWithTag("lock_SelectionMenu").GetComponent<CanvasGroup>() ;
		
		SetStats(UserPrefs.playerID);
		
	}
	
	public void BtnOnClick(){
		Debug.Log (this);
		if(this.name.Equals("btn_Play")){
			
			// A locked player blocks Play, and UserPrefs.playerID must be a valid index into the
			// unlock array.
			if(!UserPrefs.playerUnlockArray[UserPrefs.playerID])
				return;
			
			SingeltonBase<GAManager>.Instance.LogDesignEvent("PlayerSelection:Play");
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
			// The click sound is requested first, and then the sound state is set to NONE.
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.NONE);
			SingeltonBase<MenuManager>.Instance.SwitchNextMenu();
			
		}else if(this.name.Equals("btn_Back")){
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.NONE);
			SingeltonBase<MenuManager>.Instance.SwitchPreviousMenu();
			
		} else if(this.name.Equals("btn_Store")){
			SingeltonBase<GAManager>.Instance.LogDesignEvent("PlayerSelection:Store");
			// The selection menu is destroyed before the state changes to STORE.
			Destroy(GameObject.FindWithTag("PlayerSelectionMenu"));
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.STORE);
			
		}else if(this.name.Equals("btn_Unlock")){
			
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
			
				
		}

		
		
	}
	
	private void PurchasePackage(int requiredCoins){
		
	}
	
	
	public void SetStats(int index){
				
		// An unlocked player hides both groups, with alpha 0 and no interaction or raycast
		// blocking. A locked player shows both and makes them clickable.
		if(UserPrefs.playerUnlockArray [index]){
			unlockCG.alpha = 0f;
			unlockCG.interactable = false;
			unlockCG.blocksRaycasts = false;
			
			lockCG.alpha = 0f;
			lockCG.interactable = false;
			lockCG.blocksRaycasts = false;
			
		}else{
			unlockCG.alpha = 1f;
			unlockCG.interactable = true;
			unlockCG.blocksRaycasts = true;
			
			lockCG.alpha = 1f;
			lockCG.interactable = true;
			lockCG.blocksRaycasts = true;
			
		}
		
		
		// Bars are named WolfAttackbar_1 to WolfAttackbar_10. If one is missing, Find returns null
		// and reading .gameObject throws. Every bar gets the same sprite, whatever the index.
		for (int i=1;i<=10;i++) {
			GameObject  bar = attackBarPanel.transform.Find("WolfAttackbar_"+i.ToString()).gameObject;
			bar.GetComponent<Image>().sprite = references.GetSprite("disable");
		}

		
		
		for (int i=1;i<=10;i++) {
			GameObject  bar = healthBarPanel.transform.Find("WolfHealthbar_"+i.ToString()).gameObject;
			bar.GetComponent<Image>().sprite = references.GetSprite("disable");
		}

		
	}
	
	/// <summary>
	/// This re-reads UserPrefs.totalCoins into the label that Start cached.
	/// </summary>
	private void UpdateCoins(){
		
		coinsLabel.GetComponent<UnityEngine.UI.Text> ().text = UserPrefs.totalCoins.ToString ();
		
		
	}
	
	
	
}
