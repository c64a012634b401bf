// The host's part of the game: Unity's build settings, the scenes (built in code, the least their scripts
// need), and the player's input as typed commands read from standard input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Reads commands until standard input closes. Each result carries its own newlines, so it is
	/// written with Write.
	/// </summary>
	public static void Main ()
	{
		Setup ();
		string line;
		while ((line = Console.ReadLine ()) != null)
			try {
				Console.Write (Execute (line));
			} catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException) {
				Console.WriteLine ("bad arguments: " + line.Trim ());
			}
	}

	// Build settings, then the first scene a player sees.
	public static void Setup ()
	{
		Host.Reset ();
		// Each scene is registered under the name that the scene command passes to LoadScene.
		Host.RegisterScene ("Intro", Scenes.Intro);
		Host.RegisterScene ("MenuScene", Scenes.MenuScene);
		Host.RegisterScene ("Gameplay", Scenes.Gameplay);
		Host.RegisterScene ("Plugins", Scenes.Plugins);
		Host.LoadScene ("MenuScene");
		Host.Frame ();
	}

	// Runs one typed command; returns what `show` prints.
	public static string Execute (string line)
	{
		// Empty entries are dropped, so "  wait   2 " gives ["wait", "2"]; a blank line returns
		// nothing.
		string[] a = line.Trim ().Split (new [] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0) return "";
		switch (a [0]) {
		case "wait":
			// Invariant culture makes "0.5" parse the same in any locale; a missing number raises
			// IndexOutOfRangeException, which Main catches.
			Host.Step (float.Parse (a [1], System.Globalization.CultureInfo.InvariantCulture));
			break;
		case "click":
			// The rest of the line is the button name, rejoined with single spaces.
			string name = string.Join (" ", a.Skip (1));
			// Only enabled buttons in active hierarchies count, and the first match is clicked.
			Button button = ActiveButtons ().FirstOrDefault (b => b.name == name);
			if (button == null) return "no active button " + name + "\n";
			button.onClick.Invoke ();
			Host.Frame ();
			break;
		case "stick":
			Stick (Parse (a [1]), Parse (a [2]));
			break;
		case "release":
			Input.EndTouch ();
			Host.Frame ();
			break;
		case "key":
			// An unknown key name makes Enum.Parse throw ArgumentException.
			Input.PressKey ((KeyCode)Enum.Parse (typeof (KeyCode), a [1]));
			Host.Frame ();
			break;
		case "event":
			// Looks up by name first, then by tag; both find active objects only.
			GameObject target = GameObject.Find (a [1]) ?? GameObject.FindWithTag (a [1]);
			if (target == null) return "no active object " + a [1] + "\n";
			Host.AnimationEvent (target, a [2]);
			Host.Frame ();
			break;
		case "scene":
			Host.LoadScene (a [1]);
			Host.Frame ();
			break;
		case "show":
			return Show ();
		default:
			return "unknown command " + a [0] + "\n";
		}
		return "";
	}

	static IEnumerable<Button> ActiveButtons ()
	{
		return UnityEngine.Object.FindObjectsOfType<Button> ().Where (b => b.enabled && b.gameObject.activeInHierarchy);
	}

	static float Parse (string s) { return float.Parse (s, System.Globalization.CultureInfo.InvariantCulture); }

	// The finger goes down at the stick's centre, then drags to x, y (-1..1) of its radius.
	static void Stick (float x, float y)
	{
		// On a 1000 by 500 screen the centre is (150, 100).
		Vector2 centre = new Vector2 (Screen.width * 0.15f, Screen.height * 0.2f);
		// A new touch goes down only when none is held, so stick commands in a row continue one
		// drag.
		if (Input.touchCount == 0) {
			Input.SetTouch (centre);
			Host.Frame ();
		}
		EasyMobileJoystick stick = UnityEngine.Object.FindObjectOfType<EasyMobileJoystick> ();
		// With radius 100, stick 0.5 -1 moves the finger from (150, 100) to (200, 0), which the
		// joystick reads as (0.5, -1); values beyond ±1 are clamped there. 100 is also the
		// joystick's default radius.
		Input.SetTouch (centre + new Vector2 (x, y) * (stick != null ? stick.radius : 100));
		Host.Frame ();
	}

	public static string Show ()
	{
		var o = new StringWriter ();
		o.WriteLine ("scene: " + Host.SceneName (Host.sceneIndex) + "  state: " + GameManager.Instance.GetCurrentGameState ());
		// Screens are active root clones (Instantiate appends "(Clone)") that have a Canvas
		// somewhere below them, listed by tag.
		var screens = Host.Roots ().Where (g => g.activeInHierarchy && g.name.EndsWith ("(Clone)") && g.GetComponentInChildren<Canvas> () != null);
		o.WriteLine ("screens: " + string.Join (", ", screens.Select (g => g.tag)));
		// Distinct drops repeated button names.
		o.WriteLine ("buttons: " + string.Join (", ", ActiveButtons ().Select (b => b.name).Distinct ()));
		foreach (Text t in UnityEngine.Object.FindObjectsOfType<Text> ())
			if (t.enabled && t.text != "") o.WriteLine ("text " + t.name + ": " + t.text);
		o.WriteLine ("points: " + Variables.points + "  coins: " + UserPrefs.totalCoins + "  gems: " + UserPrefs.totalGems);
		GameObject player = GameObject.FindWithTag ("Player");
		EventHandler hud = UnityEngine.Object.FindObjectOfType<EventHandler> ();
		if (player != null)
			o.WriteLine ("player: " + player.name + " at " + player.transform.position + (hud != null ? "  health bar: " + hud.playerHealthBar.fillAmount.ToString ("F2") : ""));
		return o.ToString ();
	}
}
