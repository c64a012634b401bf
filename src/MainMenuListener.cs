/*
 * Handles main-menu button clicks by the button's name string, and on Start applies the stored
 * sound and music preferences to SoundManager. The Play path logs an event, changes the game state
 * and starts a fade. It then uses Invoke to switch to the next menu after Variables.fadding_time,
 * so the switch waits for the fade. The other buttons log events, play a click sound through
 * GameManager, and open the settings state or an external page.
 */
using UnityEngine;
using System;

public class MainMenuListener : MonoBehaviour {

	// Use this for initialization
	void Start () {
		AudioHandler ();
	}

    /// <summary>
    /// The match is exact and case-sensitive, so a name that matches no branch does nothing. A null
    /// name throws because Equals is called on it.
    /// </summary>
    public void BtnOnClick(string name)
    {
        if (name.Equals("btn_PlayMM"))
        {
            SingeltonBase<GAManager>.Instance.LogDesignEvent("MainMenu:Play");
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.VEHICLESELECTIONMENU);

            SingletonForScripts<FaddingMenu>.Instance.FadeInOutEffect();
            // Invoke finds the method by its name string, so renaming SwitchNextMenuInvoke stops
            // the menu switch without any compile error.
            Invoke("SwitchNextMenuInvoke", Variables.fadding_time);
        }
        else if (name.Equals("btn_Settings"))
        {
            SingeltonBase<GAManager>.Instance.LogDesignEvent("MainMenu:Settings");
            ShowSettingMenu();
        }
        else if (name.Equals("btn_Facebook"))
        {
            SingeltonBase<GAManager>.Instance.LogDesignEvent("Mainmenu");
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
            SingeltonBase<GAManager>.Instance.LogDesignEvent("MainMenu:Facebook");
            ShowFacebook();
        }
        else if (name.Equals("btn_Twitter"))
        {
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
            SingeltonBase<GAManager>.Instance.LogDesignEvent("MainMenu:Twitter");
            ShowTwitter();
        }
        else if (name.Equals("btn_MoreGames"))
        {
            SingeltonBase<GAManager>.Instance.LogDesignEvent("MainMenu:MoreGames");
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
            MoreGames();
        }
    }

    public void ShowFacebook()
    {
        // The flag is set before the page opens, so it is set whether or not the URL actually
        // launches.
        UserPrefs.isFbFan = true;
        Application.OpenURL("http://www.facebook.com/examplestudio");
    }

    public void ShowTwitter()
    {
        UserPrefs.isTwitterAnnouncer = true;
        Application.OpenURL("http://www.twitter.com/Brilaro");
    }

    public void ShowSettingMenu()
    {
        // This ChangeState overload takes the click sound and the LEVELSETTINGS state in a single
        // call.
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LEVELSETTINGS);
    }

    public void MoreGames()
    {
        // UserPrefs.isAmazonBuild decides which of the two store links opens.
        if (UserPrefs.isAmazonBuild)
            Application.OpenURL("amzn://apps/android?s=com.brilaro");
        else
            Application.OpenURL("https://play.google.com/store/apps/developer?id=Brilaro%2C%20Inc.%20(Ticker%3A%20RENREDOR)");
    }

    public void DisableSignInButton()
    {
        // The object is hidden only when both hold: the signed-in flag is set and this object's
        // name is btn_MoreGames.
        if (UserPrefs.isGoogleSignedIn && this.gameObject.name.Equals("btn_MoreGames"))
            this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Sound and music are set separately, so each one can be muted while the other plays.
    /// </summary>
    private void AudioHandler()
    {
        if (UserPrefs.isSound)
            SingeltonBase<SoundManager>.Instance.UnMuteSound();
        else
            SingeltonBase<SoundManager>.Instance.MuteSound();

        if (UserPrefs.isMusic)
            SingeltonBase<SoundManager>.Instance.UnMuteMusic();
        else
            SingeltonBase<SoundManager>.Instance.MuteMusic();
    }

    /// <summary>
    /// This method is reached only through Invoke by name, so it can stay private.
    /// </summary>
    private void SwitchNextMenuInvoke()
    {
        SingeltonBase<MenuManager>.Instance.SwitchNextMenu();
    }
}
