using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Full-screen fade of the menus. FadeInOutEffect covers the screen over Variables.fadding_time
/// and clears it over the same time again, so a menu swapped after fadding_time changes while
/// the screen is covered. Fades the CanvasGroup on this object, else its Image.
/// </summary>
public class FaddingMenu : SingletonForScripts<FaddingMenu> {

	public void FadeInOutEffect () {
		StopAllCoroutines ();
		StartCoroutine (FadeInOut ());
	}

	IEnumerator FadeInOut () {
		float half = Variables.fadding_time;
		SetBlocking (true);
		for (float t = 0f; t < 2f * half; t += Time.deltaTime) {
			// Up to 1 over the first half, back to 0 over the second.
			SetAlpha (1f - Mathf.Abs (t / half - 1f));
			yield return null;
		}
		SetAlpha (0f);
		SetBlocking (false);
	}

	void SetAlpha (float alpha) {
		CanvasGroup group = GetComponent<CanvasGroup> ();
		if (group) {
			group.alpha = alpha;
			return;
		}
		Image image = GetComponent<Image> ();
		if (image) {
			Color color = image.color;
			color.a = alpha;
			image.color = color;
		}
	}

	// Taps are held off while the fade runs.
	void SetBlocking (bool block) {
		CanvasGroup group = GetComponent<CanvasGroup> ();
		if (group)
			group.blocksRaycasts = block;
	}
}
