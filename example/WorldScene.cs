using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	// The Gameplay scene's world: ground, roads, buildings, props and traffic, the NPC manager and the
	// world-effect objects. The player starts near the origin; the street runs along x at z = 50.
	static void GameplayWorld ()
	{
		Slab ("Ground", "Ground", new Vector3 (0, -0.5f, 0), new Vector3 (400, 1, 400));
		Slab ("Road", "Road", new Vector3 (0, -0.5f, 50), new Vector3 (400, 1, 12));
		Slab ("SideWalkSouth", "SideWalk", new Vector3 (0, -0.5f, 42.5f), new Vector3 (400, 1, 3));
		Slab ("SideWalkNorth", "SideWalk", new Vector3 (0, -0.5f, 57.5f), new Vector3 (400, 1, 3));

		Place ("World/Building", new Vector3 (-40, 0, 25));
		Place ("World/Building", new Vector3 (40, 0, 25));
		Place ("World/Building", new Vector3 (0, 0, 80));

		Place ("World/Bench", new Vector3 (-30, 0, 42));
		Place ("World/Fence", new Vector3 (-22, 0, 42));
		Place ("World/StreetLight", new Vector3 (-14, 0, 42));
		Place ("World/Tree", new Vector3 (14, 0, 42));
		Place ("World/Hydrant", new Vector3 (22, 0, 42));
		Place ("World/Hurdle", new Vector3 (30, 0, 42));
		Place ("World/TrafficCar", new Vector3 (60, 0, 46));
		Place ("World/Balloon", new Vector3 (0, 15, -30));
		Place ("World/Pedestrian", new Vector3 (-8, 0, 58));
		Place ("World/Mannequin", new Vector3 (35, 0, 58));
		Place ("World/CrashDummy", new Vector3 (45, 0, 58));

		// A car drives east along the north lane through three waypoints and honks at the crossing.
		GameObject route = new GameObject ("CarRoute");
		for (int i = 0; i < 3; i++)
			Zone ("Waypoint" + (i + 1), "Waypoint", new Vector3 (-30 + 30 * i, 0, 52), new Vector3 (1, 4, 12)).transform.parent = route.transform;
		GameObject car = Place ("World/Car", new Vector3 (-60, 0, 52));
		car.transform.rotation = Quaternion.Euler (0, 90, 0);
		car.GetComponent<CarMove> ().PointsParent = route;
		Zone ("Crossing", "Untagged", new Vector3 (-45, 0, 50), new Vector3 (4, 6, 12)).AddComponent<HornAlert> ();

		new GameObject ("NPCManager").AddComponent<NPCManager> ();
		// The level-0 tutorial watches the ground around the player's start.
		Zone ("TutorialZone", "Untagged", Vector3.zero, new Vector3 (40, 20, 40)).AddComponent<TutorialDetector> ();
		GameObject arrow = new GameObject ("HintArrow");
		arrow.transform.position = new Vector3 (0, 5, -5);
		arrow.AddComponent<ArrowController> ();
		GameObject cinematic = new GameObject ("CinematicCamera");
		cinematic.AddComponent<Animator> ();
		cinematic.AddComponent<HideHud> ();
		new GameObject ("JoystickSpawner").AddComponent<JoyStickInsantiate> ();
		new GameObject ("LoadingObjects").AddComponent<LoadingObjects> ().ObjectToLoad = new [] {
			Resources.Load<GameObject> ("World/Skyline"), Resources.Load<GameObject> ("World/Clouds") };

		GameObject fps = new GameObject ("FPSCanvas");
		fps.AddComponent<Canvas> ();
		GameObject fpsText = new GameObject ("FPS");
		fpsText.transform.parent = fps.transform;
		fpsText.AddComponent<Text> ();
		fpsText.AddComponent<CSharpFPS> ();

		GameObject scoreEvent = new GameObject ("ScoreEventPanel");
		scoreEvent.AddComponent<Canvas> ();
		GameObject eventText = new GameObject ("EventText");
		eventText.transform.parent = scoreEvent.transform;
		ScoreEventManager events = scoreEvent.AddComponent<ScoreEventManager> ();
		Inspector (events, "eventCanvasGroup", scoreEvent.AddComponent<CanvasGroup> ());
		Inspector (events, "eventText", eventText.AddComponent<Text> ());

		// The main camera carries the horn the crossing plays, the underwater bubbles and, around it,
		// the zone where enemies and people run their behaviour trees.
		GameObject camera = GameObject.FindWithTag ("MainCamera");
		if (camera == null) return;
		GameObject zone = Zone ("AIActivationZone", "Untagged", Vector3.zero, new Vector3 (120, 40, 120));
		zone.transform.SetParent (camera.transform, false);
		zone.AddComponent<InvokeBehaviorTree> ();
		AudioSource horn = camera.GetComponent<AudioSource> () ?? camera.AddComponent<AudioSource> ();
		if (horn.clip == null) {
			horn.clip = new AudioClip { name = "Horn" };
			horn.playOnAwake = false;
		}
		GameObject bubbles = new GameObject ("Bubbles");
		bubbles.AddComponent<ParticleSystem> ().playOnAwake = false;
		bubbles.transform.SetParent (camera.transform, false);
		bubbles.transform.SetAsFirstSibling ();
		camera.AddComponent<UnderWater> ();
	}

	// A prefab instance in the scene keeps the prefab's name.
	static GameObject Place (string path, Vector3 position)
	{
		GameObject prefab = Resources.Load<GameObject> (path);
		GameObject go = (GameObject)Object.Instantiate (prefab, position, prefab.transform.rotation);
		go.name = prefab.name;
		return go;
	}

	// Static ground the player lands on.
	static GameObject Slab (string name, string tag, Vector3 position, Vector3 size)
	{
		GameObject go = new GameObject (name) { tag = tag, isStatic = true };
		go.transform.position = position;
		go.AddComponent<BoxCollider> ().size = size;
		return go;
	}

	// A trigger box.
	static GameObject Zone (string name, string tag, Vector3 position, Vector3 size)
	{
		GameObject go = new GameObject (name) { tag = tag };
		go.transform.position = position;
		BoxCollider box = go.AddComponent<BoxCollider> ();
		box.size = size;
		box.isTrigger = true;
		return go;
	}
}
