using System.Collections.Generic;
using System.Linq;
using BehaviorDesigner.Runtime;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Jobs 11 to 13: enemies and traffic, world effects, the intro; then the rules they rest on.
public class WorldTests
{
	// The Gameplay scene on a level, with a character, before its first frame (so a test may add to
	// it what the level would spawn).
	static GameObject Gameplay (int level = 0, int playerID = 0)
	{
		Play.Start ();
		Random.InitState (1);
		UserPrefs.currentLevel = level;
		UserPrefs.playerID = playerID;
		Host.LoadScene ("Gameplay");
		return GameObject.FindWithTag ("Player");
	}

	static GameObject Spawn (string path, Vector3 at)
	{
		return (GameObject)Object.Instantiate (Resources.Load (path), at, Quaternion.identity);
	}

	static bool Kinematic (GameObject body, string part) { return body.transform.Find (part).GetComponent<Rigidbody> ().isKinematic; }

	// A tank near the player chases it, knocks a bench out of its way and fires a rocket
	// that hurts the player.
	[Fact]
	public void TankChasesKnocksABenchAndItsRocketHurtsThePlayer ()
	{
		Gameplay ();
		GameObject bench = Spawn ("World/Bench", new Vector3 (0, 0, 15.5f));
		GameObject tank = Spawn ("Characters/Tank0", new Vector3 (0, 0, 19));
		Play.Do ("wait 1");
		Assert.Equal ("Untagged", bench.tag);
		Assert.True (bench.GetComponent<Rigidbody> ().velocity.z < -5);
		Assert.InRange (tank.transform.position.z, 15.5f, 16.5f);
		Assert.Contains ("health bar: 1.00", Play.Do ("show"));
		Assert.Contains ("health bar: 0.90", Play.Do ("wait 1", "show"));
	}

	// A building the player stays in shakes and loses health, gives debris below 8, then
	// explodes, sinks and is removed.
	[Fact]
	public void BuildingShakesLosesHealthGivesDebrisAndFalls ()
	{
		GameObject player = Gameplay ();
		Play.Do ("wait 0.1");
		GameObject building = GameObject.Find ("Building");
		ObjectShake shake = building.GetComponent<ObjectShake> ();
		player.transform.position = building.transform.position;
		Play.Do ("wait 0.5");
		Assert.Equal (26f, shake.buildingsHealth);
		Assert.NotEqual (new Vector3 (-40, 0, 25), building.transform.position);
		Assert.Null (GameObject.Find ("BrickExplosionEffect(Clone)"));
		Play.Do ("wait 0.4");
		Assert.NotNull (GameObject.Find ("BrickExplosionEffect(Clone)"));
		Play.Do ("wait 0.2");
		Assert.True (shake.buildingsHealth < 0);
		Assert.NotNull (GameObject.Find ("Explosion(Clone)"));
		Play.Do ("wait 1");
		Assert.True (building.transform.position.y < -2.5f);
		Play.Do ("wait 4");
		Assert.True (building == null);
	}

	// The intro plays the movie, shows the splash and goes on to the Plugins scene.
	[Fact]
	public void IntroPlaysTheMovieThenActivatesPlugins ()
	{
		Play.Start ();
		Assert.StartsWith ("scene: Plugins", Play.Do ("scene Intro", "show"));
		Assert.Equal ("Intro.mp4", Handheld.moviesPlayed.Last ());
		Assert.NotNull (Object.FindObjectOfType<AdsManager> ());
		// The splash is up while the movie plays, until Plugins comes in at the end of the frame.
		Host.LoadScene ("Intro");
		Assert.NotNull (GameObject.Find ("Splash"));
	}

	// A tank stays out of sight past 20, chases within it, fires within 15 only in the GAMEPLAY
	// state, at once and then every 3 s.
	[Fact]
	public void TankChasesWithin20AndFiresWithin15OnlyInGameplayEveryThreeSeconds ()
	{
		Gameplay ();
		GameObject tank = Spawn ("Characters/Tank0", new Vector3 (0, 0, 21));
		Play.Do ("wait 0.5");
		Assert.Equal (21f, tank.transform.position.z, 2);
		tank.transform.position = new Vector3 (0, 0, 17);
		Play.Do ("wait 0.5");
		Assert.True (tank.transform.position.z < 16.9f);
		Assert.Empty (Object.FindObjectsOfType<RocketController> ());
		GameManager.Instance.ChangeState (GameManager.GameState.LEVELCOMPLETE);
		tank.transform.position = new Vector3 (0, 0, 10);
		Play.Do ("wait 0.5");
		Assert.Empty (Object.FindObjectsOfType<RocketController> ());
		GameManager.Instance.ChangeState (GameManager.GameState.GAMEPLAY);
		Play.Do ("wait 0.02");
		Assert.Single (Object.FindObjectsOfType<RocketController> ());
		Play.Do ("wait 2.9");
		Assert.Empty (Object.FindObjectsOfType<RocketController> ());
		Play.Do ("wait 0.2");
		Assert.Single (Object.FindObjectsOfType<RocketController> ());
	}

	// A tank knocks the props it runs into once each: fences, and lights (with sparks) and trees
	// made light.
	[Fact]
	public void TankKnocksFencesLightsAndTreesItRunsInto ()
	{
		Gameplay ();
		GameObject[] props = { Spawn ("World/Fence", new Vector3 (0, 0, 16.3f)), Spawn ("World/StreetLight", new Vector3 (1, 0, 16.3f)), Spawn ("World/Tree", new Vector3 (-1, 0, 16.3f)) };
		Spawn ("Characters/Tank0", new Vector3 (0, 0, 19));
		Play.Do ("wait 0.3");
		Assert.All (props, p => Assert.Equal ("Untagged", p.tag));
		Assert.Equal (new [] { 1f, 0.5f, 0.5f }, props.Select (p => p.GetComponent<Rigidbody> ().mass));
		Assert.NotNull (GameObject.Find ("Sparks(Clone)"));
	}

	// A villain runs at the player, strikes as soon as it is within 4, then every 3 s; its blow (an
	// animation event) lowers the player's health.
	[Fact]
	public void VillainStrikesWithin4EveryThreeSecondsAndItsBlowHurts ()
	{
		GameObject player = Gameplay ();
		GameObject villain = Spawn ("Characters/RockMan", new Vector3 (0, 0, 10));
		Animator anim = villain.GetComponent<Animator> ();
		Play.Do ("wait 1");
		Assert.True (anim.GetBool ("isRun"));
		while (!anim.GetBool ("isAttack"))
			Play.Do ("wait 0.02");
		Assert.InRange (villain.transform.position.z, 3.9f, 4f);
		Assert.True (References.Instance.smooth_follow.isFightSequence);
		anim.SetBool ("isAttack", false);
		Play.Do ("wait 2.9");
		Assert.False (anim.GetBool ("isAttack"));
		Play.Do ("wait 0.2");
		Assert.True (anim.GetBool ("isAttack"));
		Play.Do ("event RockMan-SuperVillian(Clone) PlayerGotHitAnimAndDecreaseHealth");
		Assert.Equal (17f, player.GetComponent<HealthController> ().health);
	}

	// The hit that takes health to zero fells the villain as a ragdoll and scores once; later hits
	// score nothing. The body goes after 6 s.
	[Fact]
	public void VillainFallsAsRagdollAtZeroAndScoresOnce ()
	{
		Gameplay (8);
		Play.Do ("wait 0.1");
		NPCSuperVillian villain = Object.FindObjectsOfType<NPCSuperVillian> ().First ();
		villain.ReduceHeath (99);
		Assert.True (villain.enabled);
		villain.ReduceHeath (1);
		Assert.False (villain.enabled);
		Assert.False (villain.GetComponent<Animator> ().enabled);
		Assert.False (Kinematic (villain.gameObject, "Pelvis"));
		Assert.Equal (5, Variables.points);
		villain.ReduceHeath (1);
		Assert.Contains ("text lbl_PreyCount: 5 / 18", Play.Do ("show"));
		Play.Do ("wait 6");
		Assert.True (villain == null);
	}

	// NPCManager wakes the animators of the NPCs within 150 of the player; the activation zone
	// switches an NPC's tree and animator on when it enters and off when it leaves.
	[Fact]
	public void NpcManagerWakesNearNpcsAndTheZoneSwitchesTheirTrees ()
	{
		Gameplay ();
		GameObject near = Spawn ("Characters/Alien_Wander", new Vector3 (100, 0, 0));
		GameObject far = Spawn ("Characters/Alien_Wander", new Vector3 (200, 0, 0));
		Play.Do ("wait 0.02");
		Assert.True (near.GetComponent<Animator> ().enabled);
		Assert.False (far.GetComponent<Animator> ().enabled);
		Assert.False (near.GetComponent<BehaviorTree> ().enabled);
		near.transform.position = new Vector3 (40, 0, 0);
		Play.Do ("wait 1");
		Assert.True (near.GetComponent<BehaviorTree> ().enabled);
		Assert.InRange (near.transform.position.z, 1.9f, 2.1f);
		near.transform.position = new Vector3 (100, 0, 0);
		Play.Do ("wait 0.02");
		Assert.False (near.GetComponent<BehaviorTree> ().enabled);
		Assert.False (near.GetComponent<Animator> ().enabled);
		// A boss wakes 2.5 s after it enters and stays awake when it leaves.
		near.tag = "Boss";
		near.transform.position = new Vector3 (40, 0, 0);
		Play.Do ("wait 2.4");
		Assert.False (near.GetComponent<BehaviorTree> ().enabled);
		Play.Do ("wait 0.2");
		near.transform.position = new Vector3 (100, 0, 0);
		Play.Do ("wait 0.02");
		Assert.True (near.GetComponent<BehaviorTree> ().enabled && near.GetComponent<Animator> ().enabled);
	}

	// Their trees drive the NPCs: an enemy turns to the player and chases, a running human gets
	// away, a quest NPC walks 4 s then idles 4 s.
	[Fact]
	public void EnemiesChaseHumansRunAwayAndQuestNpcsWalkThenIdle ()
	{
		Gameplay ();
		GameObject chaser = (GameObject)Object.Instantiate (Resources.Load ("Characters/Alien_Chase"), new Vector3 (0, 0, 10), Quaternion.Euler (0, 90, 0));
		GameObject runner = Spawn ("Characters/Human_Running", new Vector3 (10, 0, 10));
		GameObject walker = Spawn ("Characters/Human_Standing", new Vector3 (-10, 0, 10));
		Play.Do ("wait 2");
		Assert.InRange (chaser.transform.position.magnitude, 5, 5.2f);
		Assert.Equal (20f, runner.transform.position.z, 1);
		Assert.Equal (12f, walker.transform.position.z, 1);
		Play.Do ("wait 3");
		Assert.True (walker.GetComponent<Animator> ().GetBool ("IsIdle"));
		Assert.Equal (14f, walker.transform.position.z, 1);
	}

	// A car drives its waypoints at 10 a second, its wheels turning, and stops after the last.
	[Fact]
	public void CarDrivesItsWaypointsAndStopsAfterTheLast ()
	{
		Gameplay ();
		Play.Do ("wait 1");
		GameObject car = GameObject.Find ("Car");
		Transform wheel = car.transform.Find ("WheelFL");
		Assert.Equal (-50f, car.transform.position.x, 1);
		Quaternion turning = wheel.localRotation;
		Play.Do ("wait 0.02");
		Assert.NotEqual (turning, wheel.localRotation);
		Play.Do ("wait 9");
		Assert.True (car.GetComponent<CarMove> ().StopCar);
		Vector3 stopped = car.transform.position;
		Assert.InRange (stopped.x, 28.5f, 28.7f);
		Vector3 still = wheel.localEulerAngles;
		Play.Do ("wait 1");
		Assert.Equal (stopped, car.transform.position);
		Assert.Equal (still, wheel.localEulerAngles);
	}

	// The crossing honks once for a car; the pause silences it; at the level's target it stays
	// silent.
	[Fact]
	public void HornHonksOnceForACarButNotWhenPausedOrAtTheTarget ()
	{
		Gameplay ();
		Play.Do ("wait 1.3");
		AudioSource horn = Camera.main.GetComponent<AudioSource> ();
		Assert.True (horn.isPlaying);
		Assert.Equal (new [] { "Horn" }, horn.played);
		Play.Do ("click btn_Pause");
		Assert.False (horn.isPlaying);
		GameManager.Instance.ChangeState (GameManager.GameState.GAMEPLAY);
		Variables.points = Constants.LevelTargetPoints [0];
		GameObject.Find ("Car").transform.position = new Vector3 (-55, 0, 52);
		Play.Do ("wait 1");
		Assert.Equal (2, horn.played.Count);
		Assert.False (horn.isPlaying);
	}

	// A rocket homes in for 0.5 s, then hardly turns; a hit costs the player by character
	// (0.05 for the third) and explodes.
	[Fact]
	public void RocketHomesHalfASecondThenTurnsSlowlyAndHurtsByCharacter ()
	{
		Gameplay (0, 2);
		Play.Do ("wait 0.1");
		GameObject rocket = Spawn ("World/Rocket", new Vector3 (30, 1, 0));
		Play.Do ("wait 0.5");
		float homed = Quaternion.Angle (Quaternion.identity, rocket.transform.rotation);
		Assert.True (homed > 40);
		Quaternion after = rocket.transform.rotation;
		Play.Do ("wait 0.5");
		Assert.True (Quaternion.Angle (after, rocket.transform.rotation) < 5);

		GameObject hit = (GameObject)Object.Instantiate (Resources.Load ("World/Rocket"), new Vector3 (0, 1, 5), Quaternion.Euler (0, 180, 0));
		Assert.Contains ("health bar: 0.95", Play.Do ("wait 0.3", "show"));
		Assert.True (hit == null);
		Assert.NotNull (GameObject.Find ("Explosion(Clone)"));
	}

	// StairDismount gives every body a part script and ragdollbutton lets them fall; RagdollScript
	// does it on Space; RagdollTest's Kill throws the body up; RagdollSetter's Kill swaps the mesh
	// for the ragdoll and throws it.
	[Fact]
	public void RagdollsSwitchTheirBodiesToPhysics ()
	{
		Gameplay ();
		Play.Do ("wait 0.1");
		GameObject mannequin = GameObject.Find ("Mannequin"), dummy = GameObject.Find ("CrashDummy"), pedestrian = GameObject.Find ("Pedestrian");
		Assert.NotNull (mannequin.transform.Find ("Head").GetComponent<RagdollPartScript> ());
		Assert.True (Kinematic (mannequin, "Pelvis") && Kinematic (dummy, "Pelvis") && Kinematic (pedestrian, "Pelvis"));
		Play.Do ("event Mannequin ragdollbutton");
		Assert.False (Kinematic (mannequin, "Head"));
		Assert.False (mannequin.GetComponent<Animator> ().enabled);
		Play.Do ("key Space");
		Assert.False (Kinematic (dummy, "Pelvis"));
		Assert.False (dummy.GetComponent<Animator> ().enabled);
		Play.Do ("event Pedestrian Kill");
		Assert.False (Kinematic (pedestrian, "Head"));
		Assert.True (pedestrian.transform.Find ("Pelvis").GetComponent<Rigidbody> ().velocity.y > 300);

		GameObject human = GameObject.Find ("Human(Standing)(Clone)");
		human.GetComponent<RagdollSetter> ().Kill ();
		Assert.True (human.transform.Find ("Ragdoll/Pelvis").GetComponent<Rigidbody> ().velocity.magnitude > 200);
		Assert.True (human.transform.Find ("Ragdoll").gameObject.activeSelf);
		Assert.False (human.transform.Find ("Mesh").gameObject.activeSelf);
		Assert.False (Kinematic (human, "Ragdoll/Pelvis"));
	}

	// Once the player has landed (level 3 jumps in), running into the hydrant splashes water for
	// 3 s, once only; a hurdle gives off sparks that remove themselves when done.
	[Fact]
	public void HydrantSplashesOnceAndHurdleSparks ()
	{
		GameObject player = Gameplay (3);
		Play.Do ("wait 4.5");
		GameObject water = GameObject.Find ("Hydrant").transform.Find ("Water").gameObject;
		player.transform.position = new Vector3 (22, 0, 41.5f);
		Play.Do ("wait 0.1");
		Assert.True (water.activeSelf);
		Play.Do ("wait 3");
		Assert.False (water.activeSelf);
		player.transform.position = new Vector3 (30, 0, 41.5f);
		Play.Do ("wait 0.1");
		Assert.NotNull (GameObject.Find ("Sparks(Clone)"));
		player.transform.position = new Vector3 (22, 0, 41.5f);
		Play.Do ("wait 1");
		Assert.False (water.activeSelf);
		Assert.Null (GameObject.Find ("Sparks(Clone)"));
	}

	// StopParticles stops a fire after 3 s and DestroyParticles then removes it; destroyAfter removes
	// an explosion after its time; RotateEffect spins 60 degrees a second one way or the other.
	[Fact]
	public void EffectsStopSpinAndRemoveThemselves ()
	{
		Play.Start ();
		GameObject fire = Spawn ("Effects/Fire2", Vector3.zero);
		GameObject explosion = Spawn ("Effects/Explosion", Vector3.zero);
		GameObject crack = Spawn ("Effects/Electric-Crack", Vector3.zero);
		Play.Do ("wait 2.9");
		Assert.True (fire.GetComponent<ParticleSystem> ().isPlaying);
		Assert.True (explosion != null);
		Assert.Equal (6f, Mathf.Abs (crack.transform.eulerAngles.z - 180), 1);
		Play.Do ("wait 0.2");
		Assert.True (fire == null);
		Assert.True (explosion == null);
	}

	// The bubbles play while the camera is below the water level and stop above it.
	[Fact]
	public void UnderWaterBubblesPlayBelowItsLevelOnly ()
	{
		GameObject player = Gameplay ();
		ParticleSystem bubbles = Camera.main.transform.Find ("Bubbles").GetComponent<ParticleSystem> ();
		Play.Do ("wait 0.5");
		Assert.False (bubbles.isPlaying);
		player.transform.position = new Vector3 (0, -20, 0);
		Play.Do ("wait 2");
		Assert.True (bubbles.isPlaying);
		Assert.True (RenderSettings.fog && RenderSettings.skybox == null);
		player.transform.position = Vector3.zero;
		Play.Do ("wait 2");
		Assert.False (bubbles.isPlaying);
		Assert.False (RenderSettings.fog);
	}

	// The balloon bobs down and up until the player's detection sphere leaves it, then rests.
	[Fact]
	public void BalloonBobsUntilTheDetectionSphereLeaves ()
	{
		Gameplay ();
		Transform balloon = GameObject.Find ("Balloon").transform;
		GameObject sphere = new GameObject ("PlayerDetectionSphere") { tag = "PlayerDetectionSphere" };
		sphere.AddComponent<SphereCollider> ().isTrigger = true;
		sphere.AddComponent<Rigidbody> ().isKinematic = true;
		sphere.transform.position = balloon.position;
		Play.Do ("wait 2.9");
		Assert.Equal (12.1f, balloon.position.y, 1);
		Play.Do ("wait 1");
		Assert.Equal (13.1f, balloon.position.y, 1);
		sphere.transform.position = new Vector3 (0, 0, 100);
		Play.Do ("wait 6");
		float rest = balloon.position.y;
		Play.Do ("wait 3");
		Assert.Equal (rest, balloon.position.y);
	}

	// The hint arrow keeps its facing until asked, then turns to the nearest Hud object.
	[Fact]
	public void HintArrowTurnsToTheNearestHudObject ()
	{
		Gameplay ();
		Play.Do ("wait 0.1");
		GameObject arrow = GameObject.Find ("HintArrow");
		Assert.Equal (Vector3.forward, arrow.transform.forward);
		arrow.GetComponent<ArrowController> ().EnableHintArrow (new List<int> ());
		Play.Do ("wait 0.02");
		Assert.Equal (new Vector3 (0, -1, 1).normalized, arrow.transform.forward);
	}

	// On level 0 the first enemy that comes near shows the attack hint for a second, once; the
	// radar is off at first.
	[Fact]
	public void TutorialShowsTheAttackHintOnceOnLevelZero ()
	{
		Gameplay ();
		Radar radar = Camera.main.GetComponent<Radar> ();
		Play.Do ("wait 1");
		Assert.False (radar.enabled);
		Play.Do ("wait 2");
		Assert.True (radar.enabled);
		Object.Instantiate (Resources.Load ("Characters/Alien_Chase"), new Vector3 (0, 0, 23), Quaternion.Euler (0, 180, 0));
		Assert.DoesNotContain ("Attack now!", Play.Do ("show"));
		Assert.Contains ("text AttackNowText: Attack now!", Play.Do ("wait 1", "show"));
		Assert.DoesNotContain ("Attack now!", Play.Do ("wait 1", "show"));
		Object.Instantiate (Resources.Load ("Characters/Alien_Chase"), new Vector3 (5, 0, 23), Quaternion.Euler (0, 180, 0));
		Assert.DoesNotContain ("Attack now!", Play.Do ("wait 1", "show"));
	}

	// LoadingObjects brings in its prefabs 2 s after the start, 0.5 s apart; the FPS counter shows
	// the frame rate; the score panel shows at once and hides 2 s after it is asked to.
	[Fact]
	public void GameplayLoadsObjectsLateAndShowsFpsAndScorePanel ()
	{
		Gameplay ();
		Play.Do ("wait 1.98");
		Assert.Null (GameObject.Find ("Skyline(Clone)"));
		Play.Do ("wait 0.02");
		Assert.NotNull (GameObject.Find ("Skyline(Clone)"));
		Assert.Null (GameObject.Find ("Clouds(Clone)"));
		Assert.Contains ("text FPS: FPS = 50.00", Play.Do ("wait 0.5", "show"));
		Assert.NotNull (GameObject.Find ("Clouds(Clone)"));

		CanvasGroup panel = GameObject.Find ("ScoreEventPanel").GetComponent<CanvasGroup> ();
		Assert.Equal (0f, panel.alpha);
		ScoreEventManager.Instance.ShowScore ();
		Assert.Equal (1f, panel.alpha);
		ScoreEventManager.Instance.HideScore ();
		Play.Do ("wait 1.9");
		Assert.Equal (1f, panel.alpha);
		Play.Do ("wait 0.1");
		Assert.Equal (0f, panel.alpha);
	}

	// A touch brings up a joystick where it begins; lifting the finger removes it. A cut-scene's
	// hidehud event hides the HUD.
	[Fact]
	public void TouchSpawnsTheSingleJoystickAndCutSceneHidesTheHud ()
	{
		Gameplay ();
		Play.Do ("stick 0.5 0");
		GameObject stick = GameObject.FindWithTag ("Single Joystick");
		Assert.Equal (new Vector3 (Screen.width * 0.15f, Screen.height * 0.2f, 0), stick.transform.position);
		Assert.Single (GameObject.FindGameObjectsWithTag ("Single Joystick"));
		Play.Do ("release");
		Assert.Null (GameObject.FindWithTag ("Single Joystick"));
		Play.Do ("event CinematicCamera hidehud");
		Assert.Null (GameObject.FindWithTag ("Hud"));
	}

	// The loading screen shows the ad line unless ads are removed.
	[Fact]
	public void LoadingScreenShowsTheAdLineUnlessAdsAreRemoved ()
	{
		Play.Start ();
		GameObject loading = Spawn ("uGUIMenus/Loading", Vector3.zero);
		Assert.Contains ("Any Purchase will remove ads", Play.Do ("wait 0.02", "show"));
		Object.Destroy (loading);
		UserPrefs.isIgnoreAds = true;
		loading = Spawn ("uGUIMenus/Loading", Vector3.zero);
		Play.Do ("wait 0.02");
		Assert.False (loading.transform.Find ("img_AdBG").gameObject.activeSelf);
		Assert.Equal ("", loading.transform.Find ("lbl_Ad").GetComponent<Text> ().text);
	}
}
