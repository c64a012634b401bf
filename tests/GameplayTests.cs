using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using Xunit;

// Jobs 6 to 10 through the host's Gameplay scene and the project's prefabs; then the rules they rest on.
public class GameplayTests
{
	// The game starts at MenuScene, then the level starts as the Play button would start it.
	static string Level (int level, params string[] commands)
	{
		Play.Start ();
		UserPrefs.currentLevel = level;
		Random.InitState (level);
		Play.Do ("scene Gameplay");
		return Play.Do (commands);
	}

	static GameObject Player { get { return GameObject.FindWithTag ("Player"); } }
	static EventHandler Hud { get { return Object.FindObjectOfType<EventHandler> (); } }
	static GameObject[] Tagged (string tag) { return GameObject.FindGameObjectsWithTag (tag); }
	static GameObject Named (string name) { return GameObject.Find (name); }
	// Puts an object ahead of the player, on the ground.
	static GameObject Ahead (GameObject go, float distance, float side = 0)
	{
		go.transform.position = Player.transform.position + Player.transform.forward * distance + Player.transform.right * side;
		return go;
	}
	// Steps frames until the condition holds, at most the given seconds.
	static void Until (System.Func<bool> condition, float seconds)
	{
		for (float t = 0; t < seconds && !condition (); t += 0.02f)
			Play.Do ("wait 0.02");
		Assert.True (condition ());
	}
	static GameObject Spawn (string path, float distance, float side = 0)
	{
		return Ahead ((GameObject)Object.Instantiate (Resources.Load (path)), distance, side);
	}

	// HUD, player, enemies and the spawn sequence by level (PlayerController: concrete by default, ground
	// on 4, jump-and-land on 47); the HUD and joystick come back on landing.
	[Theory]
	[InlineData (0, 0, 0, "concrete")]
	[InlineData (4, 1, 2, "ground")]
	[InlineData (47, 2, 1, "jump")]
	public void LevelStartSetsUpHudPlayerEnemiesAndSpawnSequence (int level, int playerID, int skin, string spawn)
	{
		Play.Start ();
		UserPrefs.currentLevel = level;
		UserPrefs.playerID = playerID;
		UserPrefs.currentPlayer = skin;
		Random.InitState (level);
		string start = Play.Do ("scene Gameplay", "wait 1", "show");
		Assert.Contains ("text lbl_PreyCount: 0 / " + Constants.LevelTargetPoints [level], start);
		Assert.Contains ("player: " + new [] { "FluffyCat", "NormalCat", "BigCat" } [playerID], start);
		SkinnedMeshRenderer[] body = Player.GetComponentsInChildren<SkinnedMeshRenderer> ();
		Assert.Equal ("Skin" + skin, body [0].material.name);
		Assert.Equal ("Frill" + skin, body [1].material.name);
		Assert.True (Hud.LoadingImage.activeSelf);
		Assert.Equal (level >= 2, Hud.thunderButton.activeSelf);
		Assert.Equal (level == 2, Hud.handGesture.activeSelf);
		Assert.Equal (level > 1, Hud.grab_button.activeSelf);
		var enemies = Tagged ("Enemy").Concat (Tagged ("Tanks")).Concat (Tagged ("SuperVillian")).Select (e => e.transform.position).ToList ();
		Assert.NotEmpty (enemies);
		Assert.Equal (enemies.Count, enemies.Distinct ().Count ());
		Assert.Equal (0, Hud.GetComponent<CanvasGroup> ().alpha);
		Assert.Null (GameObject.FindWithTag ("Joystick"));
		GameObject radar = Camera.main.GetComponent<Radar> ().radarPanel;

		Play.Do ("wait 1.1");
		Assert.False (Hud.LoadingImage.activeSelf);
		Assert.False (radar.activeSelf);	// hidden while the player spawns
		Animator anim = Player.GetComponent<Animator> ();
		SmoothFollowNew follow = Camera.main.GetComponent<SmoothFollowNew> ();
		if (spawn == "jump") {
			Assert.False (anim.IsTriggerSet ("isSpawn"));
			Play.Do ("wait 2");
			Assert.True (anim.IsTriggerSet ("isJumpAndLand"));
			Assert.True (Player.transform.Find ("JumpCamera").gameObject.activeSelf);
			Assert.False (follow.enabled);
		} else {
			Assert.True (anim.IsTriggerSet ("isSpawn"));
			Assert.True (Player.transform.Find (spawn == "ground" ? "GroundSpawnEffect" : "ConcreteSpawnEffect").GetComponent<ParticleSystem> ().isPlaying);
			Assert.Equal (spawn == "ground" ? 10f : 20f, follow.distance);
		}
		Play.Do ("wait 3");
		Assert.Equal (1, Hud.GetComponent<CanvasGroup> ().alpha);
		Assert.NotNull (GameObject.FindWithTag ("Joystick"));
		Assert.True (radar.activeSelf);
		Assert.True (anim.IsTriggerSet ("onGround"));
		Assert.Equal (0f, Player.transform.position.y, 2);
		Assert.Empty (Debug.exceptions);
	}

	// The stick's three speed bands, turning, release; the camera follows; the level-0 popups.
	[Fact]
	public void StickMovesAndTurnsThePlayerAndTheCameraFollows ()
	{
		Level (0, "wait 6");
		Transform player = Player.transform;
		Assert.True (Named ("JoystickPopup").GetComponent<Image> ().enabled);
		// Walk 2, run 3, sprint 5 a second; the controller moves twice a frame while not attacking.
		float[] speeds = { 4f, 6f, 10f };
		string[] sticks = { "0 0.3", "0 0.6", "0 1" };
		for (int i = 0; i < 3; i++) {
			float z = player.position.z;
			Play.Do ("stick " + sticks [i], "wait 1");
			Assert.InRange ((player.position.z - z) / float.Parse (sticks [i].Split (' ') [1]), speeds [i], speeds [i] * 1.05f);
		}
		Assert.Null (Named ("JoystickPopup"));
		Assert.True (Named ("AttackNowText").GetComponent<Text> ().enabled);
		Play.Do ("stick 1 1", "wait 1");
		Assert.InRange (player.eulerAngles.y, 60f, 70f);
		Vector3 camera = Camera.main.transform.position - player.position;
		Assert.Equal (6.62f, new Vector2 (camera.x, camera.z).magnitude, 1);
		Play.Do ("release", "wait 0.1");
		Vector3 stopped = player.position;
		Play.Do ("wait 1");
		Assert.Equal (stopped, player.position);
		Assert.False (Player.GetComponent<Animator> ().GetBool ("isRun"));

		// MonsterController moves its creature by the stick every physics step and turns it by x degrees.
		GameObject monster = Spawn ("Characters/Monster", -10);
		monster.transform.rotation = Quaternion.identity;
		Vector3 from = monster.transform.position;
		Play.Do ("stick 0.5 1", "wait 0.1");
		Assert.Equal (5f, monster.transform.position.z - from.z, 1);
		Assert.Equal (2.5f, monster.transform.eulerAngles.y, 1);
		Assert.Empty (Debug.exceptions);
	}

	// The attack button and its KillEnemy event kill the prey in front; at the target the level completes.
	[Fact]
	public void KillingThePreyReachesTheTargetAndCompletesTheLevel ()
	{
		Level (0, "wait 6");
		GameObject human = Ahead (Named ("Human(Standing)(Clone)"), 2.5f);
		string shown = Play.Do ("click btn_Attack", "event Player KillEnemy", "show");
		Assert.True (Player.GetComponent<Animator> ().GetBool ("isAttack"));
		Assert.Contains ("text lbl_PreyCount: 1 / 1", shown);
		Assert.True (human.transform.Find ("Ragdoll").gameObject.activeSelf);
		Assert.Equal ("Untagged", human.tag);
		Assert.DoesNotContain ("QuestComplete", Play.Do ("wait 0.9", "show"));
		Assert.Contains ("screens: QuestComplete", Play.Do ("wait 0.2", "show"));
		Assert.True (Variables.isLevelComplete);
		Assert.Equal (GameManager.GameState.LEVELCOMPLETE, GameManager.Instance.GetCurrentGameState ());
		UserPrefs.Load ();
		Assert.Equal (1, UserPrefs.unlockLevelsArrays [0]);
		Play.Do ("wait 6");
		Assert.True (human == null);
		Assert.Empty (Debug.exceptions);
	}

	// Stomp, grab and the player's fireball reach enemies, props and vehicles and score once each.
	[Fact]
	public void StompGrabAndFireballScore ()
	{
		Level (6, "wait 6");
		Button thunder = Hud.thunderButton.GetComponent<Button> ();
		GameObject soldier = Ahead (Named ("Soldier(Clone)"), 8, 3);
		GameObject bench = Ahead (Named ("Bench"), 10, -4);
		GameObject tank = Ahead (Tagged ("Tanks") [0], 12);
		Ahead (Tagged ("Tanks") [1], 40);
		Ahead (Named ("Building"), 20, 12);
		Play.Do ("click btn_Thunder");
		Assert.False (thunder.enabled);
		Assert.Equal (0, Hud.speical_attack_bar.fillAmount);
		Play.Do ("wait 3.5");
		Assert.Equal (5, Variables.points);	// soldier 1, bench 1, tank 3
		Assert.True (soldier.transform.Find ("Ragdoll").gameObject.activeSelf);
		Assert.Equal (1f, bench.GetComponent<Rigidbody> ().drag);
		Assert.False (tank.GetComponent<Rigidbody> ().isKinematic);
		Assert.False (tank.GetComponent<NPCTank> ().enabled);
		Assert.All (new [] { soldier, bench, tank }, g => Assert.Equal ("Untagged", g.tag));
		Assert.NotNull (Object.FindObjectsOfType<ParticleSystem> ().FirstOrDefault (p => p.name == "Lightning(Clone)"));
		Assert.NotNull (Named ("BrickExplosionEffect(Clone)"));
		Play.Do ("wait 10");
		Assert.False (thunder.enabled);
		Play.Do ("wait 4");
		Assert.True (thunder.enabled);
		Assert.Equal (1, Hud.speical_attack_bar.fillAmount);

		// Grab: the tank in front is picked, thrown by the animation event, explodes and goes.
		GameObject grabbed = Ahead (Tagged ("Tanks") [0], 4);
		Play.Do ("click btn_Grab");
		Assert.Equal (8, Variables.points);
		Assert.False (grabbed.GetComponent<NPCTank> ().enabled);
		Play.Do ("event Player GrabAttackAnimationEvent", "wait 0.5");
		Assert.True (grabbed.transform.position.y > 1f);
		Play.Do ("wait 4");
		Assert.NotNull (grabbed.transform.Find ("Turret").GetComponent<Rigidbody> ());
		Play.Do ("wait 8");
		Assert.True (grabbed == null);

		// The fireball flies ahead and kills the first enemy it hits: the target 9 is reached.
		GameObject human = Ahead (Named ("Human(Standing)(Clone)"), 5);
		Play.Do ("event Hud InstantiateFireBall", "wait 1");
		Assert.Equal ("Untagged", human.tag);
		Assert.Equal (9, Variables.points);
		Assert.Contains ("screens: QuestComplete", Play.Do ("wait 1", "show"));
		Assert.Empty (Debug.exceptions);
	}

	// Rockets and a villain's blow hurt the player; at the end the revive popup, then the fail screen.
	[Fact]
	public void DamageBlinksAndRunsOutIntoTheReviveAndFailScreens ()
	{
		Level (11, "wait 6");
		HealthController health = Player.GetComponent<HealthController> ();
		GameObject villain = Ahead (Tagged ("SuperVillian") [0], 3);
		Play.Do ("event " + villain.name + " PlayerGotHitAnimAndDecreaseHealth");
		Assert.Equal (17f, health.health);
		Assert.True (Player.GetComponent<Animator> ().GetBool ("GotHit"));
		Object.Destroy (villain);

		Ahead (Tagged ("Tanks") [0], 12);
		Until (() => Hud.playerHealthBar.fillAmount < 1, 5);
		Assert.InRange (Hud.playerHealthBar.fillAmount, 0.79f, 0.91f);	// 0.1 a rocket; this tank has two muzzles
		Assert.True (Hud.bloodyScreen.color.a > 0.7f);
		Play.Do ("wait 2");
		Assert.True (Hud.bloodyScreen.color.a < 0.05f);

		Hud.playerHealthBar.fillAmount = 0.2f;
		Until (() => Variables.isLevelFail, 5);
		string failed = Play.Do ("wait 0.1", "show");
		Assert.Contains ("screens: RevivePopup", failed);
		Assert.Contains ("health bar: 0.00", failed);
		Assert.True (Variables.isLevelFail);
		Play.Do ("click btn_WatchAd");
		Assert.Equal (Variables.VideoAdReward.REVIVE, Variables.videoAdRewardType);
		Assert.Contains ("screens: RevivePopup", Play.Do ("wait 1", "show"));
		Assert.Equal (0, Hud.playerHealthBar.fillAmount);
		Assert.Contains ("screens: LevelFail", Play.Do ("click btn_Cancel", "wait 0.1", "show"));
		Assert.Contains ("text lbl_PreyCount: 0 / 16", Play.Do ("click btn_Restart", "wait 0.1", "show"));
		Assert.False (Variables.isLevelFail);
		Assert.Empty (Debug.exceptions);
	}

	// Level 0's prey killed: QuestComplete shows a second later.
	static void Complete ()
	{
		Ahead (Named ("Human(Standing)(Clone)"), 2.5f);
		Play.Do ("event Player KillEnemy", "wait 1.1");
		Assert.NotNull (GameObject.FindWithTag ("QuestComplete"));
	}

	// Pause by button and Escape, resume; QuestComplete's Facebook, Resume, Restart and Home.
	[Fact]
	public void PauseAndQuestCompleteButtons ()
	{
		Level (0, "wait 6");
		Assert.Contains ("screens: LevelExit", Play.Do ("click btn_Pause", "show"));
		Assert.Equal (0, Time.timeScale);
		Assert.DoesNotContain ("LevelExit", Play.Do ("click btn_Resume", "show"));
		Assert.Equal (1, Time.timeScale);
		Assert.Contains ("state: PAUSEMENU", Play.Do ("key Escape", "show"));
		Assert.Contains ("state: GAMEPLAY", Play.Do ("key Escape", "show"));
		Assert.Null (GameObject.FindWithTag ("LevelExit"));

		Complete ();
		Play.Do ("click btn_Facebook");
		Assert.Contains ("facebook", Host.openedUrls.Last ());
		Assert.True (UserPrefs.isFbFan);
		Play.Do ("click btn_Twitter");
		Assert.Contains ("twitter", Host.openedUrls.Last ());
		Assert.True (UserPrefs.isTwitterAnnouncer);
		GameObject before = Player;
		string restarted = Play.Do ("click btn_Restart", "wait 0.1", "show");
		Assert.Contains ("scene: Gameplay  state: GAMEPLAY", restarted);
		Assert.Contains ("text lbl_PreyCount: 0 / 1", restarted);
		Assert.True (before == null);
		Play.Do ("wait 6");
		Complete ();
		Assert.Contains ("state: GAMEPLAY", Play.Do ("click btn_Resume", "show"));
		Assert.Null (GameObject.FindWithTag ("QuestComplete"));
		Play.Do ("scene Gameplay", "wait 6");
		Complete ();
		Assert.Contains ("scene: MenuScene  state: MAINMENU", Play.Do ("click btn_Home", "wait 0.1", "show"));
		Assert.Empty (Debug.exceptions);
	}

	// EventHandler applies the saved switches: sound off stays off when music is on.
	[Fact]
	public void GameplayKeepsSoundOffWhenOnlyMusicIsOn ()
	{
		Play.Start ();
		UserPrefs.isSound = false;
		UserPrefs.isMusic = true;
		Play.Do ("scene Gameplay", "wait 0.1");
		AudioSource[] sources = SoundManager.Instance.GetComponents<AudioSource> ();
		Assert.False (sources [0].mute);
		Assert.True (sources.Skip (1).All (s => s.mute));
	}

	// LevelConfigurationManager: what each level spawns, from which list, and fixed indices.
	[Theory]
	[InlineData (0, "Human(Standing)=2")]
	[InlineData (4, "Soldier=5 RockMan-SuperVillian=1 Alien(Ciccio)=3")]
	[InlineData (6, "Soldier=4 Tank1=3 Human(Standing)=5")]
	[InlineData (13, "")]
	[InlineData (47, "Soldier=8 Tank0=2 Tank1=2 RockMan-SuperVillian=3 ThunderMan-SuperVillian=3 Tank3=3 Tank2=3 Tank4=2")]
	public void LevelSpawnsItsCounts (int level, string expected)
	{
		Level (level, "wait 0.1");
		string spawned = string.Join (" ", Object.FindObjectsOfType<Transform> ().Where (t => t.name.EndsWith ("(Clone)") && t.parent == null
			&& t.GetComponent<Collider> () != null && t.tag != "Untagged").GroupBy (t => t.name.Replace ("(Clone)", ""))
			.Select (g => g.Key + "=" + g.Count ()));
		Assert.Equal (expected, spawned);
		LevelConfigurationManager config = Object.FindObjectOfType<LevelConfigurationManager> ();
		if (level == 0) {	// fixed indices 0 and 11 (the people have started walking)
			GameObject[] people = Tagged ("Enemy");
			Assert.InRange (Vector3.Distance (config.spawn_Points1 [0].position, people [0].transform.position), 0, 0.5f);
			Assert.InRange (Vector3.Distance (config.spawn_Points1 [11].position, people [1].transform.position), 0, 0.5f);
		}
		if (level == 6)
			Assert.Empty (config.spawn_Static);	// 3 tanks and 5 people use up its 8 points
	}

	// PlayerController.setHealth: every fifth hit plays the hit reaction; at 0.2 or below the next hit fails the level.
	[Fact]
	public void SetHealthHitReactionAndThreshold ()
	{
		Level (0, "wait 6");
		PlayerController player = Player.GetComponent<PlayerController> ();
		Animator anim = Player.GetComponent<Animator> ();
		for (int i = 1; i <= 5; i++) {
			player.setHealth (0.1f);
			Assert.Equal (i == 5, anim.GetBool ("getHit"));
		}
		Assert.Equal (0, player.noOfHits);
		Assert.Equal (0.5f, Hud.playerHealthBar.fillAmount, 3);
		Play.Do ("wait 1.1");
		Assert.False (anim.GetBool ("getHit"));
		Hud.playerHealthBar.fillAmount = 0.25f;
		player.setHealth (0.1f);
		Assert.Equal (0.15f, Hud.playerHealthBar.fillAmount, 3);
		Assert.False (Variables.isLevelFail);
		player.setHealth (0.1f);
		Assert.Equal (0, Hud.playerHealthBar.fillAmount);
		Assert.True (anim.GetBool ("isDie"));
		Assert.True (Variables.isLevelFail);
		Assert.NotNull (GameObject.FindWithTag ("RevivePopup"));
	}

	// HealthController's damage by level: ReduceHealth (the player's blows on a boss) and ReducePlayerHealth (a villain's blows).
	[Fact]
	public void HealthControllerDamageByLevel ()
	{
		Level (0, "wait 0.1");
		HealthController health = Player.GetComponent<HealthController> ();
		int[] levels = { 3, 4, 8, 9, 18, 19, 28, 29, 38, 39, 47 };
		float[] reduce = { 8, 8, 8, 10, 10, 13, 13, 18, 18, 20, 20 };
		float[] reducePlayer = { 3, 6, 6, 3, 3, 5, 5, 6, 6, 8, 8 };
		for (int i = 0; i < levels.Length; i++) {
			UserPrefs.currentLevel = levels [i];
			health.health = health.maxHealth = 100;
			health.ReduceHealth ();
			Assert.Equal (100 - reduce [i], health.health);
			health.health = 100;
			health.ReducePlayerHealth ();
			Assert.Equal (100 - reducePlayer [i], health.health);
			Assert.Equal ((100 - reducePlayer [i]) / 100f, Hud.enemyHealthBar.fillAmount, 3);
		}
		// Health at or below 0: the next blow is the player's death.
		health.health = 0;
		health.ReducePlayerHealth ();
		Assert.True (Variables.isLevelFail);
		Assert.NotNull (GameObject.FindWithTag ("RevivePopup"));
	}

	// NPCDetectionManager: HIT and KILL reach 3 from a point 1 ahead, STOMP 15; each tag's outcome.
	[Fact]
	public void DetectionRadiusAndOutcomeByTag ()
	{
		Level (26, "wait 6");	// its spawns stand 35 and more away
		NPCDetectionManager detect = Object.FindObjectOfType<NPCDetectionManager> ();
		GameObject villain = Spawn ("Characters/RockMan", 2.5f, 2);	// found first, so KILL stops at it
		GameObject near = Spawn ("Characters/Alien_Ciccio", 3.4f), far = Spawn ("Characters/Alien_Smilzo", 5);
		Play.Do ("wait 0.1");

		detect.AttackTarget (Constants.AttackType.HIT);	// stuns the enemy in reach, no points
		Assert.False (near.GetComponent<BehaviorDesigner.Runtime.BehaviorTree> ().enabled);
		Assert.True (far.GetComponent<BehaviorDesigner.Runtime.BehaviorTree> ().enabled);
		Assert.Equal ("Enemy", near.tag);
		Assert.Equal (100f, villain.GetComponent<NPCSuperVillian> ().health);
		Assert.Equal (0, Variables.points);

		detect.AttackTarget (Constants.AttackType.KILL);	// the villain loses 10 and stops the strike
		Assert.Equal (90f, villain.GetComponent<NPCSuperVillian> ().health);
		Assert.Equal ("Enemy", near.tag);
		Object.Destroy (villain);
		Play.Do ("wait 0.1");
		detect.AttackTarget (Constants.AttackType.KILL);	// one enemy: death animation and 1 point
		Assert.Equal ("Untagged", near.tag);
		Assert.True (near.GetComponent<Animator> ().GetBool ("IsDeath"));
		Assert.Equal ("Enemy", far.tag);
		Assert.Equal (1, Variables.points);

		GameObject car = Spawn ("World/TrafficCar", 10, 5), tree = Spawn ("World/Tree", -12), outside = Spawn ("Characters/Alien_Dog", 17);
		Play.Do ("wait 0.1");
		detect.AttackTarget (Constants.AttackType.STOMP);	// everything within 15, points added once
		Assert.Equal (1 + 1 + 2 + 1, Variables.points);
		Assert.All (new [] { far, car, tree }, g => Assert.Equal ("Untagged", g.tag));
		Assert.Equal ("Enemy", outside.tag);
		Assert.False (car.GetComponent<TrafficAI> ().active);
		Assert.NotNull (tree.GetComponent<Rigidbody> ());
	}

	// EventHandler.setPreyCount: points above the target are clamped; at the target the enemies stop and the level completes.
	[Fact]
	public void PreyCountClampsAndCompletesAtTheTarget ()
	{
		Level (7, "wait 6");
		Variables.points = 9;
		Hud.setPreyCount ();
		Assert.Equal ("9 / 10", Hud.preyCountLabel.text);
		Assert.True (Tagged ("Tanks").All (t => t.GetComponent<NPCTank> ().enabled));
		Variables.points = 12;
		Hud.setPreyCount ();
		Assert.Equal ("10 / 10", Hud.preyCountLabel.text);
		Assert.Equal (10, Variables.points);
		Assert.True (Tagged ("Tanks").All (t => !t.GetComponent<NPCTank> ().enabled));
		Assert.True (Tagged ("Enemy").Where (e => e.GetComponent<BehaviorDesigner.Runtime.BehaviorTree> ()).All (e => !e.GetComponent<BehaviorDesigner.Runtime.BehaviorTree> ().enabled));
		Assert.Contains ("screens: QuestComplete", Play.Do ("wait 1.1", "show"));
		Assert.Equal (8, UserPrefs.unlockLevelsArrays [0]);
	}
}
