/*
 * Shows and hides a score event panel by setting its CanvasGroup alpha. It is hidden at Start,
 * shown at once by ShowScore, and hidden two seconds after HideScore.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreEventManager : SingletonForScripts<ScoreEventManager>
{
	[SerializeField]
	private CanvasGroup eventCanvasGroup;
	private const float eventPanelTime = 4f;

	[SerializeField]
	private Text eventText;
	
	void Start () {
		HideEventPanel ();
	}

	public void ShowScore () {
		eventCanvasGroup.alpha = 1;
	}

	void HideEventPanel () {
		eventCanvasGroup.alpha = 0;
	}

	public void HideScore () {
		Invoke ("HideEventPanel", 2f);
	}
}
