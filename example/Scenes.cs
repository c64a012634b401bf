// The scenes of the build settings, built in code as the editor's scene files would hold them.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	// The intro movie and the splash shown under it while the Plugins scene loads.
	public static void Intro ()
	{
		GameObject splash = new GameObject ("Splash");
		splash.AddComponent<Canvas> ();
		splash.AddComponent<Image> ().sprite = new Sprite { name = "Splash" };
		splash.SetActive (false);
		IntroMoviePlayer player = new GameObject ("IntroMoviePlayer").AddComponent<IntroMoviePlayer> ();
		Inspector (player, "movieFileName", "Intro");
		Inspector (player, "originalSplash", splash);
	}

	// The plug-in services, kept for the whole game.
	public static void Plugins ()
	{
		new GameObject ("AdsManager").AddComponent<AdsManager> ();
		new GameObject ("GAManager").AddComponent<GAManager> ();
	}

	// A serialized private field, as the editor's inspector sets it.
	static void Inspector (Component c, string field, object value)
	{
		c.GetType ().GetField (field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).SetValue (c, value);
	}
}
