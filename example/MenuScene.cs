using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	// The menu scene: the street the menu player walks down to the cars, the camera and its anchors,
	// the three cats that wear the outfits, MenuManager with its screens, the fade and the Referrer.
	public static void MenuScene ()
	{
		GameObject camera = MenuObj ("Main Camera", new Vector3 (0, 3, -10), null, typeof (Camera), typeof (AudioSource),
			typeof (MainMenuCameraController), typeof (TranslateObject), typeof (ObjectShake), typeof (PlayerSelectionCamera));
		camera.tag = "MainCamera";
		camera.GetComponent<TranslateObject> ().enabled = false;	// MainMenuCameraController turns it on after 3 s
		MenuObj ("main_menu_camera_position", new Vector3 (0, 3, -10), null);
		MenuObj ("selection_menu_camera_position", new Vector3 (20, 2, -6), null);

		GameObject sound = MenuObj ("SoundManager", Vector3.zero, null, typeof (AudioSource));
		sound.GetComponent<AudioSource> ().clip = new AudioClip { name = "MenuMusic" };
		sound.AddComponent<SoundManager> ().BackgroundSoundSource = sound.GetComponent<AudioSource> ();

		// The street: ground, the trigger where the walk ends, the three menu cars and a street light.
		MenuObj ("Ground", new Vector3 (0, -0.5f, 10), null, typeof (BoxCollider)).GetComponent<BoxCollider> ().size = new Vector3 (40, 1, 60);
		GameObject trigger = MenuObj ("MenuPlayerTrigger", new Vector3 (0, 1, 4), null, typeof (BoxCollider));
		trigger.tag = "MainMenuPlayerTrigger";
		trigger.GetComponent<BoxCollider> ().isTrigger = true;
		GameObject[] cars = { MenuCar ("RightCar", new Vector3 (3, 0.5f, 6)), MenuCar ("LeftCar", new Vector3 (-3, 0.5f, 6)), MenuCar ("TrafficCar", new Vector3 (0, 0.5f, 12)) };
		GameObject streetLight = MenuObj ("StreetLight", new Vector3 (5, 3, 6), null, typeof (BoxCollider), typeof (Rigidbody));
		streetLight.tag = "Lights";
		streetLight.GetComponent<Rigidbody> ().isKinematic = true;

		// The menu player walks forward until the trigger, then attacks (its animation events hit the cars).
		GameObject player = MenuObj ("MenuPlayer", new Vector3 (0, 1, 0), null, typeof (Animator), typeof (BoxCollider), typeof (Rigidbody),
			typeof (MainMenuSeqeunce), typeof (MainMenuPlayer), typeof (PlayerTextureChanger));
		player.GetComponent<Rigidbody> ().isKinematic = true;
		MenuObj ("Body", Vector3.zero, player.transform, typeof (SkinnedMeshRenderer));
		MenuObj ("Frill", Vector3.zero, player.transform, typeof (SkinnedMeshRenderer));
		GameObject carHit = MenuObj ("carHitPosition", new Vector3 (0, 0, 2), player.transform);
		GameObject selectionCamera = MenuObj ("playerSelectionCamera", new Vector3 (0, 1, 4), player.transform, typeof (Camera));
		selectionCamera.SetActive (false);
		MainMenuPlayer menuPlayer = player.GetComponent<MainMenuPlayer> ();
		menuPlayer.speed = new Vector3 (0, 0, 1);
		menuPlayer.Lightning = (GameObject)Resources.Load ("Effects/Lightning");
		menuPlayer.camera = camera.GetComponent<ObjectShake> ();
		menuPlayer.carHitPosition = carHit.transform;
		PlayerTextureChanger skins = player.GetComponent<PlayerTextureChanger> ();
		skins.body_materials = MenuMaterials ("Body", 3);
		skins.Frill_materials = MenuMaterials ("Frill", 3);

		// The three cats of the outfit screen, in catData order.
		GameObject cats = MenuObj ("MenuMermaids", new Vector3 (20, 0, 0), null, typeof (InitializeMermaidData));
		Material[] hair = MenuMaterials ("Hair", 5);
		for (int i = 0; i < Variables.totalCats; i++)
			MenuCat ("Cat" + i, cats.transform, hair);

		// MenuManager's screens, in the order SwitchNextMenu walks them.
		GameObject manager = MenuObj ("MenuManager", Vector3.zero, null);
		manager.AddComponent<MenuManager> ().MenusArray = new GameObject[] {
			(GameObject)Resources.Load ("uGUIMenus/MainMenu"), (GameObject)Resources.Load ("uGUIMenus/PlayerSelectionMenu"),
			(GameObject)Resources.Load ("uGUIMenus/LevelSelectionMenu"), (GameObject)Resources.Load ("uGUIMenus/Loading") };

		GameObject fade = MenuObj ("FaddingMenu", Vector3.zero, null, typeof (Canvas), typeof (Image), typeof (CanvasGroup), typeof (FaddingMenu));
		fade.GetComponent<CanvasGroup> ().alpha = 0;
		fade.GetComponent<CanvasGroup> ().blocksRaycasts = false;

		// The Referrer prefab, its menu cars set to this scene's cars.
		GameObject referrer = (GameObject)Object.Instantiate (Resources.Load ("Referrer"));
		referrer.GetComponent<ReferenceScript> ().menuCars = cars;
	}

	static GameObject MenuObj (string name, Vector3 position, Transform parent, params System.Type[] components)
	{
		GameObject go = new GameObject (name);
		if (parent != null)
			go.transform.parent = parent;
		go.transform.localPosition = position;
		foreach (System.Type t in components)
			go.AddComponent (t);
		return go;
	}

	static Material[] MenuMaterials (string name, int count)
	{
		Material[] list = new Material[count];
		for (int i = 0; i < count; i++)
			list [i] = new Material { name = name + i };
		return list;
	}

	static GameObject MenuCar (string name, Vector3 position)
	{
		GameObject car = MenuObj (name, position, null, typeof (BoxCollider), typeof (Rigidbody), typeof (MeshRenderer));
		car.tag = "TrafficCar";
		MenuObj ("Wheels", Vector3.zero, car.transform, typeof (MeshRenderer));
		return car;
	}

	// A cat with its hats (Hat1-5), glasses (Glasses1 one mesh, Glasses2-5 a mesh per lens) and hair,
	// every item hidden until worn.
	static void MenuCat (string name, Transform parent, Material[] hair)
	{
		GameObject cat = MenuObj (name, Vector3.zero, parent, typeof (CuteCatOutfitController));
		CuteCatOutfitController outfit = cat.GetComponent<CuteCatOutfitController> ();
		outfit.hatContainer = MenuObj ("Hats", Vector3.zero, cat.transform).transform;
		outfit.glassesContainer = MenuObj ("Glasses", Vector3.zero, cat.transform).transform;
		GameObject hairObj = MenuObj ("Hair", Vector3.zero, cat.transform, typeof (MeshRenderer), typeof (HairTextureHandler));
		outfit.hairContainer = hairObj.transform;
		HairTextureHandler hairHandler = hairObj.GetComponent<HairTextureHandler> ();
		hairHandler.material1 = hair [0];
		hairHandler.material2 = hair [1];
		hairHandler.material3 = hair [2];
		hairHandler.material4 = hair [3];
		hairHandler.material5 = hair [4];
		for (int i = 1; i <= 5; i++) {
			MenuObj ("Hat" + i, Vector3.zero, outfit.hatContainer, typeof (MeshRenderer)).GetComponent<MeshRenderer> ().enabled = false;
			GameObject glasses = MenuObj ("Glasses" + i, Vector3.zero, outfit.glassesContainer, typeof (MeshRenderer));
			glasses.GetComponent<MeshRenderer> ().enabled = false;
			if (i > 1) {
				MenuObj ("LeftLens", Vector3.zero, glasses.transform, typeof (MeshRenderer)).GetComponent<MeshRenderer> ().enabled = false;
				MenuObj ("RightLens", Vector3.zero, glasses.transform, typeof (MeshRenderer)).GetComponent<MeshRenderer> ().enabled = false;
			}
		}
	}
}
