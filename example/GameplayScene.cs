/*
 * Builds the Gameplay scene in code: most objects are new GameObjects made by PlayObj, with their
 * components added in the listed order, and then wired by setting the fields the gameplay scripts
 * read. Prefabs come from Resources under Characters/ and Effects/, private fields are set through
 * Inspector, and buttons get their click handlers through PlayButton. Objects that the scripts
 * switch on later are built and then disabled. GameplayWorld runs last because it finds the camera
 * by the MainCamera tag set here and hangs the AI zone, horn and bubbles on it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

public static partial class Scenes
{
	// The Gameplay scene: the main camera, the menu camera anchors MenuManager looks up, the manager
	// (points, the level's spawns, the player), the HUD, the joystick, then the world.
	public static void Gameplay ()
	{
		// Besides the follow and radar scripts, the camera carries the game-over, shake and
		// reference components; the radar's panel is assigned further down, once the HUD exists.
		GameObject camera = PlayObj ("Main Camera", null, typeof (Camera), typeof (AudioSource), typeof (SmoothFollowNew), typeof (Radar),
			typeof (GameOverManager), typeof (ObjectShake), typeof (References));
		// GameplayWorld looks the camera up by this tag at the end; without the tag, its zone,
		// horn and bubbles are skipped.
		camera.tag = "MainCamera";
		// The camera has no parent, so this is a world position.
		camera.transform.position = new Vector3 (0, 3, -8);
		camera.GetComponent<Radar> ().enabled = false;			// on once the loading image goes
		camera.GetComponent<ObjectShake> ().enabled = false;	// on for a stomp's shake
		PlayObj ("main_menu_camera_position", null);
		PlayObj ("selection_menu_camera_position", null);

		// The manager: PointsManager first (a level starts from 0 points), then the player, then the level's spawns.
		GameObject manager = PlayObj ("Manager", null, typeof (PointsManager), typeof (PlayerSpawnManager), typeof (LevelConfigurationManager));
		manager.tag = "Manager";
		PlayerSpawnManager spawn = manager.GetComponent<PlayerSpawnManager> ();
		// playerPrefab is set by reflection, so the field name must match exactly; the three cats
		// go in this order.
		Inspector (spawn, "playerPrefab", new [] { Character ("FluffyCat"), Character ("NormalCat"), Character ("BigCat") });
		// PlayMaterials names these Skin0 to Skin2; hair gets only Hair0 and Hair1.
		spawn.skins = PlayMaterials ("Skin", 3);
		spawn.frill = PlayMaterials ("Frill", 3);
		spawn.hair = PlayMaterials ("Hair", 2);
		LevelConfigurationManager level = manager.GetComponent<LevelConfigurationManager> ();
		level.Alien_Wander = Character ("Alien_Wander");
		level.Alien_Smilzo = Character ("Alien_Smilzo");
		level.Alien_Ciccio = Character ("Alien_Ciccio");
		level.Alien_Dog = Character ("Alien_Dog");
		level.Alien_Chase = Character ("Alien_Chase");
		level.Alien_ChaseMam = Character ("Alien_ChaseMam");
		level.Alien_ChaseCiccio = Character ("Alien_ChaseCiccio");
		level.tanks = new [] { Character ("Tank0"), Character ("Tank1"), Character ("Tank2"), Character ("Tank3"), Character ("Tank4") };
		level.super_villian_rockman = Character ("RockMan");
		level.super_villian_thunderman = Character ("ThunderMan");
		level.Human_Standing = Character ("Human_Standing");
		level.Human_Running = Character ("Human_Running");
		level.Soldier = Character ("Soldier");
		// Spawn points on rings around the player, as many as the most any level draws from each list.
		level.spawn_Points1 = SpawnRing (manager, "spawn_Points1", 12, 30, 0);
		level.spawn_Points2 = SpawnRing (manager, "spawn_Points2", 9, 40, 10);
		level.spawn_Points3 = SpawnRing (manager, "spawn_Points3", 17, 50, 5);
		level.spawn_Points4 = SpawnRing (manager, "spawn_Points4", 14, 35, 15);
		level.spawn_Humans = SpawnRing (manager, "spawn_Humans", 5, 20, 20);
		level.spawn_Static = SpawnRing (manager, "spawn_Static", 8, 25, 30);

		// The HUD: prey count, bars, loading image, buttons and tutorial hints.
		GameObject hud = PlayObj ("Hud", null, typeof (Canvas), typeof (CanvasGroup), typeof (EventHandler));
		hud.tag = "Hud";
		EventHandler handler = hud.GetComponent<EventHandler> ();
		handler.preyCountLabel = PlayObj ("lbl_PreyCount", hud, typeof (Text)).GetComponent<Text> ();
		// The fill Image is a child of the frame Image, and the handler keeps only the fill, whose
		// fillAmount Program.Show prints.
		handler.playerHealthBar = PlayObj ("bar_PlayerHealthFill", PlayObj ("bar_PlayerHealth", hud, typeof (Image)), typeof (Image)).GetComponent<Image> ();
		// The enemy bar's frame is kept as a GameObject with its fill under it, so switching the
		// frame also hides the fill.
		handler.enemy_health_bar = PlayObj ("enemy_health_bar", hud, typeof (Image));
		handler.enemyHealthBar = PlayObj ("bar_EnemyHealthFill", handler.enemy_health_bar, typeof (Image)).GetComponent<Image> ();
		handler.speical_attack_bar = PlayObj ("bar_SpecialAttackFill", PlayObj ("bar_SpecialAttack", hud, typeof (Image)), typeof (Image)).GetComponent<Image> ();
		handler.bloodyScreen = PlayObj ("img_BloodyScreen", hud, typeof (Image)).GetComponent<Image> ();
		// Red at zero alpha is invisible until a script raises the alpha.
		handler.bloodyScreen.color = new Color (1, 0, 0, 0);
		handler.LoadingImage = PlayObj ("LoadingImage", hud, typeof (Image));
		handler.GrabCallOut = PlayObj ("GrabCallOut", hud, typeof (Image));
		handler.GrabCallOut.SetActive (false);
		handler.Fireball = Character ("FireBall");
		handler.Lightning = (GameObject)Resources.Load ("Effects/Lightning");
		PlayButton ("btn_Attack", hud, handler.SimpleAttack);
		PlayButton ("btn_Pause", hud, handler.OnPauseClick);
		handler.thunderButton = PlayButton ("btn_Thunder", hud, handler.StompAttack);
		// While the button is inactive, Program's click and show commands skip it.
		handler.thunderButton.SetActive (false);
		handler.handGesture = PlayObj ("HandGesture", hud, typeof (Image));
		handler.handGesture.SetActive (false);
		handler.grab_button = PlayButton ("btn_Grab", hud, handler.GrabButton);
		handler.grab_button.SetActive (false);
		// This is a child of the grab button, so it stays hidden while that button is inactive.
		handler.grab_gesture = PlayObj ("GrabGesture", handler.grab_button, typeof (Image));
		PlayHint ("AttackNowImage", "AttackNowText", "Attack now!", hud);
		PlayHint ("RadarImage", "RadarText", "The radar shows the enemies", hud);
		// The level-0 joystick hint: its image and text show until the player first moves.
		GameObject popup = PlayObj ("JoystickPopup", hud, typeof (Image));
		popup.GetComponent<Image> ().enabled = false;
		PlayObj ("JoystickPopupText", popup, typeof (Text)).GetComponent<Text> ().text = "Drag the stick to move";
		// The text sits on the child, so the lookup searches children; the image and text start
		// disabled while the popup object itself stays active.
		popup.GetComponentInChildren<Text> ().enabled = false;
		PlayObj ("GrabTutorial", hud, typeof (Image)).SetActive (false);
		camera.GetComponent<Radar> ().radarPanel = PlayObj ("RadarPanel", hud, typeof (Image));

		// This is a root object, not under the HUD; Program.Stick finds it by type and reads its
		// radius.
		GameObject joystick = PlayObj ("Joystick", null, typeof (Image), typeof (EasyMobileJoystick));
		joystick.tag = "Joystick";

		GameObject fade = PlayObj ("FaddingMenu", null, typeof (Canvas), typeof (Image), typeof (CanvasGroup), typeof (FaddingMenu));
		// The fade starts clear and lets taps through; FaddingMenu raises both only while a fade
		// runs.
		fade.GetComponent<CanvasGroup> ().alpha = 0;
		fade.GetComponent<CanvasGroup> ().blocksRaycasts = false;

		GameplayWorld ();
	}

	/// <summary>
	/// SetParent with false keeps the child's local position at zero under its parent, and a null
	/// parent leaves the object at the scene root.
	/// </summary>
	static GameObject PlayObj (string name, GameObject parent, params System.Type[] components)
	{
		GameObject go = new GameObject (name);
		if (parent != null)
			go.transform.SetParent (parent.transform, false);
		foreach (System.Type t in components)
			go.AddComponent (t);
		return go;
	}

	/// <summary>
	/// Adds an Image and a Button and subscribes the action; callers keep the returned object to
	/// hide the button.
	/// </summary>
	static GameObject PlayButton (string name, GameObject parent, System.Action onClick)
	{
		GameObject go = PlayObj (name, parent, typeof (Image), typeof (Button));
		go.GetComponent<Button> ().onClick.AddListener (onClick);
		return go;
	}

	// A hint the scripts switch on and off: an image and a text, both off at first.
	static void PlayHint (string image, string text, string words, GameObject parent)
	{
		PlayObj (image, parent, typeof (Image)).GetComponent<Image> ().enabled = false;
		Text label = PlayObj (text, parent, typeof (Text)).GetComponent<Text> ();
		label.text = words;
		label.enabled = false;
	}

	static GameObject Character (string name)
	{
		// If Resources finds nothing at the path it returns null, and the cast passes that on
		// unchanged.
		return (GameObject)Resources.Load ("Characters/" + name);
	}

	static Material[] PlayMaterials (string name, int count)
	{
		// Names are the prefix plus the index from 0, for example PlayMaterials("Hair", 2) gives
		// Hair0 and Hair1.
		Material[] list = new Material[count];
		for (int i = 0; i < count; i++)
			list [i] = new Material { name = name + i };
		return list;
	}

	static System.Collections.Generic.List<Transform> SpawnRing (GameObject parent, string name, int count, float radius, float startAngle)
	{
		var points = new System.Collections.Generic.List<Transform> ();
		// Each ring is an empty child of the manager, holding its points as children named name_0,
		// name_1 and so on.
		GameObject ring = PlayObj (name, parent);
		for (int i = 0; i < count; i++) {
			GameObject point = PlayObj (name + "_" + i, ring);
			// The points are spread evenly by angle around the y axis. For 12 points at radius 30
			// starting at 0°, point 3 sits at 90°, which turns (0, 0, 30) into about (30, 0, 0).
			// The value set is a world position.
			point.transform.position = Quaternion.Euler (0, startAngle + 360f * i / count, 0) * new Vector3 (0, 0, radius);
			points.Add (point.transform);
		}
		return points;
	}
}
