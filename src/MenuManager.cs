/*
 * Drives the menu scene as a singleton. Start caches scene objects and the menu cars, sets the
 * MAINMENU state and spawns the matching menu prefab. Update reads the GameManager state each
 * frame and switches between the main-menu view (player walking, cars shown) and the
 * player-selection view (selection camera detached, laughing animation). Menu navigation moves an
 * index through MenusArray, spawns the new prefab and destroys the old one by a tag equal to the
 * prefab name, then derives the game state from that name. Escape goes to BackButtonHandling
 * unless a scene load has started, and LoadScene loads Gameplay asynchronously.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class MenuManager : SingeltonBase<MenuManager> {

	public GameObject bullPos;
	GameObject mainMenuPlayer;
	/// <summary>
	/// Ordered menu prefabs. Each prefab's name must match the tag on its spawned instance, because
	/// navigation finds and destroys instances by that tag. Upper-cased, the name must also match a
	/// GameManager.GameState name, because ChangeState parses it.
	/// </summary>
	public GameObject[] MenusArray;
	/// <summary>
	/// Index into MenusArray of the menu on screen. StartMenu sets it to 0, 1 or 2, depending on
	/// the state it opens.
	/// </summary>
	public int currentMenu;
	public bool isVehicleMenuPresent;
	GameObject bullObj;
	AsyncOperation async;
	/// <summary>
	/// Static, so one flag is shared by every instance. LoadScene sets it and Start clears it.
	/// While it is true, Update ignores Escape.
	/// </summary>
	public static bool loadingCalled;
	/// <summary>
	/// Records whether the player-selection camera is detached, so Update performs each camera
	/// switch once per state change rather than every frame.
	/// </summary>
	public bool isCameraShifted;

	/// <summary>
	/// Exactly three slots, filled from the referrer's menuCars in Start.
	/// </summary>
	GameObject[] MenuCars=new GameObject[3];
	Transform main_menu_camera_position;
	Transform selection_menu_camera_position;
	Transform main_camera;
	ReferenceScript refObj;

	// Use this for initialization
	void Start () {
		
		// Start requires an object tagged Referrer with a ReferenceScript, and its menuCars must
		// hold at least three entries.
		refObj=GameObject.FindWithTag("Referrer").GetComponent<ReferenceScript>();
		for(int i=0;i<MenuCars.Length;i++){
			MenuCars[i]=refObj.menuCars[i];
		}
		if(GameObject.Find("MenuPlayer")){
			mainMenuPlayer = GameObject.Find("MenuPlayer");
		}
		isCameraShifted=false;
		if (GameObject.Find("selection_menu_camera_position")) {
			selection_menu_camera_position=GameObject.Find("selection_menu_camera_position").transform;
		}

		if (GameObject.Find("main_menu_camera_position")) {
			main_menu_camera_position=GameObject.Find("main_menu_camera_position").transform;
		}

		main_camera=Camera.main.transform;


		// Forcing MAINMENU makes StartMenu take its first branch, which spawns MainMenu only if no
		// MainMenu-tagged object exists yet.
		GameManager.Instance.ChangeState (GameManager.GameState.MAINMENU);
		StartMenu ();

		loadingCalled=false;

		
	}


	void GoToGamePlay(){
		// Starts the Gameplay load without waiting for it and without changing the game state.
		async = Application.LoadLevelAsync("Gameplay");
	}
	


	// Update is called once per frame
	void Update () {
	
		// Once loadingCalled is set, back navigation cannot run during the scene load.
		if (Input.GetKeyDown (KeyCode.Escape) &&  !loadingCalled) {
			BackButtonHandling();
		}

		// The lookups below run only when the loaded scene index is not 3. Cached references are
		// fetched again whenever Unity reports them destroyed, so the marker objects must exist in
		// the scene.
		if (Application.loadedLevel != 3) {

			if (!main_camera) {
				main_camera=Camera.main.transform;
			}

			if (!selection_menu_camera_position) {
				selection_menu_camera_position=GameObject.Find("selection_menu_camera_position").transform;
			}
			
			if (!main_menu_camera_position) {
				main_menu_camera_position=GameObject.Find("main_menu_camera_position").transform;
			}
			
			if (GameManager.Instance.GetCurrentGameState ().Equals (GameManager.GameState.PLAYERSELECTIONMENU)) {

					if (!mainMenuPlayer) {
						mainMenuPlayer = GameObject.Find("MenuPlayer");
					}
					
					if (mainMenuPlayer) {
						mainMenuPlayer.GetComponent<MainMenuSeqeunce>().move=false;

						// First frame in player selection: hide the menu cars unless the menu
						// player was attacked, then enable the selection camera and unparent it so
						// it stays put while the player animates.
						if(!isCameraShifted){
							isCameraShifted=true;
					
							if (!mainMenuPlayer.GetComponent<MainMenuSeqeunce>().isAttacked) {
								foreach (GameObject x in MenuCars) {
									if(x){
										x.SetActive(false);
									}
								}
							}
							mainMenuPlayer.transform.FindChild("playerSelectionCamera").gameObject.SetActive (true);
							mainMenuPlayer.transform.FindChild("playerSelectionCamera").transform.parent =null;
						}
						
						mainMenuPlayer.GetComponent<Animator>().SetBool("isLaugh",true);
					}
			} else if (GameManager.Instance.GetCurrentGameState ().Equals (GameManager.GameState.MAINMENU)) {

					if (!mainMenuPlayer) {
						mainMenuPlayer = GameObject.Find("MenuPlayer");
					}
			        
					// Reverses the selection switch by reattaching the camera to the menu player
					// and disabling it. GameObject.Find only returns active objects, so this runs
					// only while the camera is still active and isCameraShifted is true.
					if (GameObject.Find("playerSelectionCamera") && isCameraShifted) {
						isCameraShifted=false;
						GameObject.Find("playerSelectionCamera").transform.parent=mainMenuPlayer.transform;
						GameObject.Find("playerSelectionCamera").gameObject.SetActive (false);
					}
					
					mainMenuPlayer.GetComponent<Animator>().SetBool("isLaugh",false);
					// Walking and the cars come back only if the menu player has not been
					// attacked.
					if (!mainMenuPlayer.GetComponent<MainMenuSeqeunce>().isAttacked) {
						mainMenuPlayer.GetComponent<MainMenuSeqeunce>().move=true;

						foreach (GameObject x in MenuCars) {
							if(x){
								x.SetActive(true);
							}
						}
					}
			}

		}
	}
	
	/// <summary>
	/// Spawns the menu prefab for the current GameManager state from Resources and sets currentMenu
	/// to that menu's index. STORE, EVOLVEMENU and FAMILYMENU leave currentMenu unchanged. Any
	/// state not listed gets the main menu and is reset to MAINMENU.
	/// </summary>
	public void StartMenu () {
		if (GameManager.Instance.GetCurrentGameState () == GameManager.GameState.MAINMENU) {
			if (!GameObject.FindWithTag ("MainMenu")) {
				Instantiate (Resources.Load ("uGUIMenus/MainMenu"));
			}
			currentMenu = 0;
		} else if (GameManager.Instance.GetCurrentGameState () == GameManager.GameState.LEVELSELECTIONMENU) {
			Destroy(bullObj);
			
			Instantiate (Resources.Load ("uGUIMenus/LevelSelectionMenu"));
			
			currentMenu = 2;
		} else if (GameManager.Instance.GetCurrentGameState () == GameManager.GameState.VEHICLESELECTIONMENU) {
			
			Instantiate (Resources.Load ("uGUIMenus/PlayerSelectionMenu"));
			currentMenu = 2;
		} else if (GameManager.Instance.GetCurrentGameState () == GameManager.GameState.STORE) {
			
			Instantiate (Resources.Load ("uGUIMenus/StoreMenu"));
			
			GAManager.Instance.LogDesignEvent("Store:Open");
		} else if (GameManager.Instance.GetCurrentGameState () == GameManager.GameState.EVOLVEMENU) {
			
			Instantiate (Resources.Load ("uGUIMenus/EvolveMenu"));
		} else if (GameManager.Instance.GetCurrentGameState () == GameManager.GameState.FAMILYMENU) {
			
			Instantiate (Resources.Load ("uGUIMenus/FamilyMenu"));
		} else if (GameManager.Instance.GetCurrentGameState () == GameManager.GameState.PLAYERSELECTIONMENU) {
			currentMenu = 1;
			Instantiate (Resources.Load ("uGUIMenus/PlayerSelectionMenu"));
			GameManager.Instance.ChangeState(GameManager.GameState.PLAYERSELECTIONMENU);
		} else {
			currentMenu = 0;
			Instantiate (Resources.Load ("uGUIMenus/MainMenu"));

			GameManager.Instance.ChangeState(GameManager.GameState.MAINMENU);
		}
	}
	
	/// <summary>
	/// Example: from index 0, currentMenu becomes 1, the state is parsed from MenusArray[1].name,
	/// that prefab is spawned, and the instance tagged MenusArray[0].name is destroyed. The method
	/// expects currentMenu+1 to be a valid index.
	/// </summary>
	public void SwitchNextMenu () {
		currentMenu++;
		ChangeState ();
		Instantiate (MenusArray [currentMenu]);
		// The lookup runs after Instantiate, so the new instance's tag must differ from the old
		// one's, or FindWithTag could return the new instance.
		Destroy (GameObject.FindWithTag (MenusArray [currentMenu - 1].name));
	}
	
	public void SwitchPreviousMenu () {
		// The index never goes below 0.
		if (currentMenu > 0) {
			currentMenu--;
		}
		ChangeState ();
		Instantiate (MenusArray [currentMenu]);
		
		Destroy (GameObject.FindWithTag (MenusArray [currentMenu + 1].name));
	}
	
	public void ReloadCurrentMenu () {
		// Destroy is deferred to the end of the frame, and the tag lookup runs before the new
		// instance exists, so only the old instance is found.
		Destroy (GameObject.FindWithTag (MenusArray [currentMenu].name));
		Instantiate (MenusArray [currentMenu]);
	}

	public void ChangeState () {
		// Example: a prefab named "MainMenu" parses to MAINMENU. A name with no matching GameState
		// throws. Each listed state is set with a click sound, LOADING also starts LoadScene, and
		// any other parsed state changes nothing.
		GameManager.GameState currentGameState = (GameManager.GameState)System.Enum.Parse (typeof(GameManager.GameState), MenusArray [currentMenu].name.ToUpper ());

		switch (currentGameState) {
		case GameManager.GameState.MAINMENU:
			GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.MAINMENU);
			break;
		case GameManager.GameState.PLAYERSELECTIONMENU:
			GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.PLAYERSELECTIONMENU);
			break;
		case GameManager.GameState.EPISODEMENU:
			GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.EPISODEMENU);
			break;
		case GameManager.GameState.VEHICLESELECTIONMENU:
			GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.VEHICLESELECTIONMENU);
			break;
		case GameManager.GameState.LEVELSELECTIONMENU:
			GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.LEVELSELECTIONMENU);
			break;
		case GameManager.GameState.LOADING:
			GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.LOADING);
			
			StartCoroutine(LoadScene(0.2f));
			break;
		}
	}
	/// <summary>
	/// Changes state without passing a sound state.
	/// </summary>
	public void ChangeState (GameManager.GameState state) {
		GameManager.Instance.ChangeState(state);
	}

	public void OpenStore(){
		// Sets the STORE state with a click sound, selects store screen 1, spawns the store prefab
		// from the Menus folder rather than uGUIMenus, and logs the Store:Open design event.
		GameManager.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.STORE);
		
		UserPrefs.currentStoreMenuScreen=1;
		Instantiate (Resources.Load ("Menus/StoreMenu"));
		GAManager.Instance.LogDesignEvent("Store:Open");
	}
	
	// Call Back for in-app product purchase completion
	public void PurchaseProductResult (string package, bool result) {

		// Failed purchases are ignored. On success, the screen for the current state is refreshed,
		// and then a LevelThankyou popup is shown unless one already exists.
		if (result == true) {

			switch(GameManager.Instance.GetCurrentGameState())
			{
			case GameManager.GameState.STORE:
				GameObject.FindWithTag("StoreMenu").GetComponentInChildren<StoreMenuListener>().UpdateCoinsGems();
				break;

			case GameManager.GameState.VEHICLESELECTIONMENU:
				Debug.Log("enter in purchase vehic");
				break;

			case GameManager.GameState.EPISODEMENU:
				Debug.Log("enter in purchase episdoe");
				break;

			case GameManager.GameState.GAMEPLAY:
				break;
			case GameManager.GameState.PLAYERSELECTIONMENU:
				// Needs a PlayerSelectionMenu-tagged object with a PlayerChoiceHandler. Its buy
				// panel, button states and coin total are refreshed.
				PlayerChoiceHandler playerChoiceHandler = GameObject.FindGameObjectWithTag("PlayerSelectionMenu").GetComponent<PlayerChoiceHandler> ();
				playerChoiceHandler.buyController.setBuyPanel();
				playerChoiceHandler.buyController.setButtonsStatus();
				playerChoiceHandler.buyController.setTotalCoins();
				break;
			}



			if(!GameObject.FindGameObjectWithTag("LevelThankyou")){
				Instantiate(Resources.Load("uGUIMenus/LevelThankyou"));
			}

			Debug.Log("enter in purchase thank you called.");

		}
	}

	/// <summary>
	/// Sets loadingCalled, starts the Gameplay load for episodes 1 to 3 (every case loads the same
	/// scene), waits for it to finish, then switches to GAMEPLAY with no sound.
	/// </summary>
	public IEnumerator LoadScene (float waitTime) {
		loadingCalled = true;
		switch (UserPrefs.currentEpisode) {
		case 1:
			async = Application.LoadLevelAsync("Gameplay");
			break;
		case 2:
			async = Application.LoadLevelAsync("Gameplay");
			break;
		case 3:
			async = Application.LoadLevelAsync("Gameplay");
			break;
		}
		// Yielding the AsyncOperation resumes the coroutine once loading completes.
		yield return async;
		GameManager.Instance.ChangeState(GameManager.SoundState.NONE,GameManager.GameState.GAMEPLAY);



	}
	
	public void DisplayAdFailPanel(){
		Instantiate (Resources.Load ("uGUIMenus/NoMoreAds"));
	}

	public void DisplaySuccessfullyPurchased () {
		Instantiate (Resources.Load ("uGUIMenus/Sucessfully Unlocked"));
	}

	public void DisplayCoinAdded () {
		Instantiate (Resources.Load ("uGUIMenus/CoinAddedPopup"));
	}
		
	/// <summary>
	/// Escape first closes a LevelThankyou popup if one is present. A NoMoreAds popup then takes
	/// priority over everything else. Otherwise the action depends on the current state, usually
	/// destroying that state's popup and returning to the previous state.
	/// </summary>
	public void BackButtonHandling () {
		
		GameObject popup;

		popup = GameObject.FindWithTag("LevelThankyou");
		if (popup != null){
			Destroy(popup);
		}
		if (GameObject.FindWithTag("NoMoreAds")) {
			Destroy(GameObject.FindWithTag("NoMoreAds"));
		}else {
			switch (GameManager.Instance.GetCurrentGameState ()) {
			case GameManager.GameState.LOADING:
				break;

			case GameManager.GameState.LEVELSETTINGS:
				popup = GameObject.FindWithTag("LevelSettings");
				if (popup != null){
					Destroy(popup);
					GameManager.Instance.ChangeState(GameManager.Instance.GetPreviousGameState());
				}
				break;
			case GameManager.GameState.OUTOFCOINS:
				popup = GameObject.FindWithTag("LevelOutOfCoins");
				if (popup != null){
					Destroy(popup);
					GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
					GameManager.Instance.ChangeState(GameManager.GameState.MAINMENU);
				}
				break;
			case GameManager.GameState.PLAYERSELECTIONMENU:
				if(GameObject.FindWithTag("NoMoreAds")){
					Destroy(GameObject.FindWithTag("NoMoreAds"));
				}else{
					// Delaying the switch by the fade time lets it happen behind FaddingMenu's
					// fade effect.
					Invoke("SwitchPreviousMenuInvoke", Variables.fadding_time);
					FaddingMenu.Instance.FadeInOutEffect();
				}
				break;
			case GameManager.GameState.EPISODEMENU:
				// Goes back at once, with no fade.
				MenuManager.Instance.SwitchPreviousMenu();
				break;
			case GameManager.GameState.LEVELSELECTIONMENU:
					Invoke("SwitchPreviousMenuInvoke", Variables.fadding_time);
				FaddingMenu.Instance.FadeInOutEffect();
				break;

			case GameManager.GameState.MAINMENU:

				// A tweet popup is closed first, and only a further Escape quits the application.
				if(GameObject.FindGameObjectWithTag("TweetPopup")){
					Destroy(GameObject.FindGameObjectWithTag("TweetPopup"));
				}else{
					Application.Quit();
				}
				break;
			case GameManager.GameState.REWARDMENU:
				Destroy(GameObject.FindWithTag("RewardMenu"));
				Application.Quit();
				break;
			case GameManager.GameState.STORE:
				Destroy(GameObject.FindWithTag("StoreMenu"));
				// Restores the previous state with a click sound, and StartMenu then rebuilds that
				// state's menu.
				GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.Instance.GetPreviousGameState());

				MenuManager.Instance.StartMenu();

				break;
			case GameManager.GameState.GAMEPLAY:
				// During gameplay Escape pauses, and in PAUSEMENU it resumes through the LevelExit
				// listener.
				GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.PAUSEMENU);
				break;
			case GameManager.GameState.PAUSEMENU:
				if(GameObject.FindWithTag("LevelExit")){
					GameObject.FindWithTag("LevelExit").GetComponentInChildren<LevelExitListener>().OnResumeClick();
				}
				break;
			case GameManager.GameState.THANKYOU:
				Destroy(GameObject.FindWithTag("LevelThankyou"));
				GameManager.Instance.ChangeState(GameManager.Instance.GetPreviousGameState());
				break;
			case GameManager.GameState.EPISODEUNLOCK:
				Destroy(GameObject.FindWithTag("LevelUnlockEpisode"));
				GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.Instance.GetPreviousGameState());
				break;
			case GameManager.GameState.RATEUS:
				GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.Instance.GetPreviousGameState());

				break;

			case GameManager.GameState.LOCKEDLEVELUNLOCK:
				Destroy(GameObject.FindWithTag("LockedLevelScriptCoinVideo"));
				// Frees assets left without references once the popup is destroyed.
				Resources.UnloadUnusedAssets();
				GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.Instance.GetPreviousGameState());
				break;
			default:
				break;
			}
		}
	}

	/// <summary>
	/// A parameterless wrapper, so Invoke can call it by name after a delay.
	/// </summary>
	void SwitchPreviousMenuInvoke(){
		MenuManager.Instance.SwitchPreviousMenu();
	}

}
