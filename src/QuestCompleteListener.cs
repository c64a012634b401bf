/*
 * Runs the buttons on the quest-complete screen, with each button carrying its own copy of this
 * script and acting according to its GameObject name. At start, the social share buttons and the
 * recording button are hidden or left visible depending on UserPrefs.canRecord. The share image is
 * shown while the Twitter share gem is still unclaimed, and it starts a repeating punch animation.
 * Clicks remove the overlay and change GameManager sound and game state, or log an analytics event
 * and open a social page.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/* Class Name: QuestCompleteListener.cs
 * Class Desc: This class handles all interaction with the quest complete screen
 *             
 * Parent    : NA
 */

public class QuestCompleteListener : MonoBehaviour 
{
    GameObject manager;
    GameObject Share;

	// Use this for initialization
	void Start () 
    {
        manager = GameObject.Find("Manager");
        Share = GameObject.Find("img_Share");
        PunchLogo();

        // A button is hidden by setting its alpha to zero and turning off interaction and raycast
        // blocking, so the invisible button cannot receive clicks.
        if (gameObject.name.Equals("btn_Facebook") && UserPrefs.canRecord)
        {
            CanvasGroup canvasGroup = gameObject.GetComponent<CanvasGroup>();
            canvasGroup.alpha = 0;
            canvasGroup.interactable = false;
            canvasGroup.blocksRaycasts = false;
        }
        if (gameObject.name.Equals("btn_Twitter"))
        {
            if (UserPrefs.canRecord)
            {
                CanvasGroup canvasGroup = gameObject.GetComponent<CanvasGroup>();
                canvasGroup.alpha = 0;
                canvasGroup.interactable = false;
                canvasGroup.blocksRaycasts = false;
            }
            // The share image only becomes visible while UserPrefs shows that the gem for sharing
            // has not been awarded yet.
            if (!UserPrefs.gemAwardedOnTwitterShare)
            {
                GameObject shareImage = GameObject.Find("img_Share");
                shareImage.GetComponent<CanvasGroup>().alpha = 1;

            }
        }
        if (gameObject.name.Equals("btn_Everyplay") && !UserPrefs.canRecord)
        {
            CanvasGroup canvasGroup = gameObject.GetComponent<CanvasGroup>();
            canvasGroup.alpha = 0;
            canvasGroup.interactable = false;
            canvasGroup.blocksRaycasts = false;
        }
	}

    public void OnBtnClick()
    {
        // Resume, Cancel and Next all follow one path: remove the overlay and return to gameplay
        // state.
        if (name.Equals("btn_Resume") || name.Equals("btn_Cancel") || name.Equals("btn_Next"))
        {
            Destroy(GameObject.FindWithTag("QuestComplete"));
            GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
        }
        else if (name.Equals("btn_Restart"))
        {
            Destroy(GameObject.FindWithTag("QuestComplete"));
            Application.LoadLevel(2);
            GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
        }
        else if (name.Equals("btn_Home"))
        {
            // Sound goes to NONE before the overlay is destroyed and the menu scene is loaded. The
            // click sound and the MAINMENU state come after that.
            GameManager.Instance.ChangeState(GameManager.SoundState.NONE);
            Destroy(GameObject.FindWithTag("QuestComplete"));
            Application.LoadLevel("MenuScene");
            GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
        }
        else if (name.Equals("btn_Facebook"))
        {
            GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
            GAManager.Instance.LogDesignEvent("MainMenu:Facebook");
            ShowFacebook();
        }
        else if (name.Equals("btn_Twitter"))
        {
            GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
            GAManager.Instance.LogDesignEvent("MainMenu:Twitter");
            ShowTwitter();
        }
    }

    public void PunchLogo()
    {
        // The next call is scheduled before the animation runs, so a 2-second punch repeats every
        // 2.5 seconds, leaving a half-second pause between punches.
        Invoke("PunchLogo", 2.5f);
        iTween.PunchScale(Share, new Vector3(1.5f, 1.5f, 1.5f), 2.0f);
    }


    private void ShowFacebook()
    {
        // The flag is set as soon as the button is pressed, before the page opens, whatever the
        // user does afterwards.
        UserPrefs.isFbFan = true;
        Application.OpenURL("http://www.facebook.com/examplegamepage");
    }
    private void ShowTwitter()
    {
        UserPrefs.isTwitterAnnouncer=true;
        Application.OpenURL("http://www.twitter.com/Brilaro");
    }
}
