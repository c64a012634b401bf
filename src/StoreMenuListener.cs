/*
 * Store buttons act by this object's name. Each package button passes a fixed product ID string to
 * GameManager.PurchasePackage. Back destroys the store menu and returns to the previous game
 * state, and calls MenuManager.StartMenu only when that state is neither CRASHED nor TIMEOVER.
 * Start and UpdateCoinsGems fill the coin and gem labels from UserPrefs.
 */
using UnityEngine;

public class StoreMenuListener : MonoBehaviour {


	private GameObject coinsLabel;
	private GameObject gemsLabel;
	private GameObject PurchasePanel;

	// Use this for initialization
	void Start () {

		coinsLabel = GameObject.FindWithTag ("lbl_CoinsStoreMenu");
		coinsLabel.GetComponent<UnityEngine.UI.Text> ().text = UserPrefs.totalCoins.ToString ();
		
		 gemsLabel = GameObject.FindWithTag ("lbl_GemsStoreMenu");
		gemsLabel.GetComponent<UnityEngine.UI.Text> ().text = UserPrefs.totalGems.ToString ();



	}



	public void BtnOnClick(){
		// Each package string is passed to PurchasePackage unchanged, so it must match the product
		// ID configured for that item.
		if(this.name.Equals("btn_Package1")){

			SingeltonBase<GameManager>.Instance.PurchasePackage(
				"android.test.purchased"
				);
			
		}else if(this.name.Equals("btn_Package2")){

			SingeltonBase<GameManager>.Instance.PurchasePackage(
				"com.brilaro.creepyhalloweenclown.coins2500gems8"
				);

		}else if(this.name.Equals("btn_Package3")){
				
			SingeltonBase<GameManager>.Instance.PurchasePackage(
				"com.brilaro.creepyhalloweenclown.coins6500"
				);
			
		}else if(this.name.Equals("btn_Package4")){
			
			SingeltonBase<GameManager>.Instance.PurchasePackage(
				"com.brilaro.creepyhalloweenclown.gems35"
				);
			
		}else if(this.name.Equals("btn_Package5")){
			
			SingeltonBase<GameManager>.Instance.PurchasePackage(
				"com.brilaro.creepyhalloweenclown.coins7500gems45"
				);
			
		}else if(this.name.Equals("btn_Back")){
			// Destroy is deferred to the end of the frame, so the state checks below still run in
			// this frame.
			Destroy(GameObject.FindWithTag("StoreMenu"));
			
			// After a CRASHED or TIMEOVER state, only the state is restored and the menu is not
			// restarted.
			if(SingeltonBase<GameManager>.Instance.GetPreviousGameState() != GameManager.GameState.CRASHED 
			   && SingeltonBase<GameManager>.Instance.GetPreviousGameState() != GameManager.GameState.TIMEOVER)
			{
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, SingeltonBase<GameManager>.Instance.GetPreviousGameState());
				SingeltonBase<MenuManager>.Instance.StartMenu();
			}else{
				
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, SingeltonBase<GameManager>.Instance.GetPreviousGameState());
			}
		}
		
	}

	public void Removeads(){
		
		// The flag is set before UserPrefs.Save, so the save includes it.
		UserPrefs.isIgnoreAds = true;
		
		UserPrefs.Save();
		
	}
	
	/// <summary>
	/// This relies on Start having cached both labels. Calling it before Start throws on the null
	/// fields.
	/// </summary>
	public void UpdateCoinsGems () {

		coinsLabel.GetComponent<UnityEngine.UI.Text> ().text = UserPrefs.totalCoins.ToString ();
		gemsLabel.GetComponent<UnityEngine.UI.Text> ().text = UserPrefs.totalGems.ToString ();
	}
 }
