/*
 * Starts loading the Plugins scene in the background while the intro movie plays full screen, then
 * lets the loaded scene activate.
 */
using UnityEngine;
using System.Collections;

public class IntroMoviePlayer : MonoBehaviour {

	[SerializeField]
	private string movieFileName;

	[SerializeField]
	private GameObject originalSplash;
	
	private AsyncOperation async = null;

	void Awake()
	{
		StartCoroutine(LoadPlugins());
		StartCoroutine(PlayIntroMovie());
		// StartCoroutine runs LoadPlugins up to its first yield immediately, so async is assigned
		// before this call reads it.
		ActivateScene ();
	}

	IEnumerator LoadPlugins(){
		async = Application.LoadLevelAsync("Plugins");
		async.allowSceneActivation = false;
		yield return async;
	}
	
	IEnumerator PlayIntroMovie(){
		if(!movieFileName.Contains(".mp4"))
		{
			movieFileName = movieFileName.Insert(movieFileName.Length,".mp4");
		}
		Handheld.PlayFullScreenMovie(movieFileName,Color.black, FullScreenMovieControlMode.Hidden,FullScreenMovieScalingMode.AspectFill);
		originalSplash.SetActive(true);
		yield return new WaitForEndOfFrame();
	}

	void ActivateScene(){
		async.allowSceneActivation = true;
	}
}
