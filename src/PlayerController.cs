/*
 * Runs the player's level intro, then its movement, health and effects. Start hides the HUD and
 * joystick, sets isSpawning and starts SpawnStrategy, which picks a ground, jump or concrete spawn
 * from the level number and poses the follow camera. A contact with a Road, Ground or SideWalk
 * collider calls ResetUpdate, which restores the HUD and joystick and clears isSpawning so Update
 * begins steering. setHealth drains the health bar, and every fifth hit freezes Update for one
 * second. When the bar is low, the next hit fails the level.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;

public class PlayerController : Player {

	/// <summary>
	/// Footprint particle systems. Each Leave*Print call turns the print to the player's current
	/// yaw before replaying it.
	/// </summary>
	[SerializeField]
	private ParticleSystem RightFootPrint;
	[SerializeField]
	private ParticleSystem LeftFootPrint;
	[SerializeField]
	private ParticleSystem RightHandPrint;
	[SerializeField]
	private ParticleSystem LeftHandPrint;
	/// <summary>
	/// Set once in Start to the player's yaw in degrees minus the print's start rotation converted
	/// from radians. Yaw 90 with startRotation 0 gives 90.
	/// </summary>
	private float leftPrintRotationOffset;
	private float rightPrintRotationOffset;
	private float leftHandPrintRotationOffset;
	private float rightHandPrintRotationOffset;
	
	
	private float backSpeed;
	private float rotateSpeed;
	/// <summary>
	/// Set by CarHit. While true, Update skips NavigatePlayer, and RunImmediatelyAfterHit clears it
	/// once y leaves the -0.1..0.1 band.
	/// </summary>
	public bool isBusy;
	private bool isjumpLanding;
	private bool isAttack;
	public bool isJump;
	private bool isSkid;
	private bool isHit;
	/// <summary>
	/// Counts setHealth hits while the bar is above 0.2. At 5 it triggers the hit reaction and
	/// resets to 0.
	/// </summary>
	public int noOfHits;
	private bool isSpawning;
	private GameObject Joystick;
	private bool isConcrete;
	private bool isCollided;
	/// <summary>
	/// Set by MonkeyPoseLevels; LeaveHandPrint emits only while it is true.
	/// </summary>
	private bool monkeyPoseLevels;
	/* Collision Entity Section Start */
	private GameObject collided;
	/* Collision Entity Section End */


	/* Variable Section Start */
	
	private int currentSpawnAction;
	/* Variable Section End */
	/* Particles Section Start */
	[SerializeField]
	private ParticleSystem concreteSpawnEffect;
	[SerializeField]
	private ParticleSystem jumpLandEffect;
	[SerializeField]
	private ParticleSystem groundSpawnEffect;
	[SerializeField]
	private ParticleSystem jumpLandingCrack;
	/* Particles Section End */
	
	
	public RuntimeAnimatorController run_time_animator_controller;




	private GameObject healthBar;


	



	// Use this for initialization
	void Start ()
	{
		// The jump camera starts off. Only the jump spawn turns it on, and DisableJumpCamera turns
		// it off again.
		transform.FindChild ("JumpCamera").gameObject.SetActive (false);

		anim = GetComponent<Animator>();
		monkeyPoseLevels = false;
		playerRigidbody = GetComponent<Rigidbody>();
		Joystick = GameObject.FindWithTag ("Joystick");
		isConcrete = false;
		isSpawning = true;
		isJump = false;
		noOfHits = 0;
		isCollided = false;
		isHit = false;
		healthBar = GameObject.Find("bar_PlayerHealthFill");
		isSkid = false;
		
		backSpeed = -0.0125f;
		rotateSpeed = 0.6f;
		
		isBusy = false;
		isjumpLanding = false;
		isAttack = false;




		InitializeComponents();
		
		anim.SetFloat("RunSpeed",0);		
		leftPrintRotationOffset = playerTransform.eulerAngles.y - LeftFootPrint.startRotation * Mathf.Rad2Deg;
		rightPrintRotationOffset = playerTransform.eulerAngles.y - RightFootPrint.startRotation * Mathf.Rad2Deg;
		leftHandPrintRotationOffset = playerTransform.eulerAngles.y - LeftHandPrint.startRotation * Mathf.Rad2Deg;
		rightHandPrintRotationOffset = playerTransform.eulerAngles.y - RightHandPrint.startRotation * Mathf.Rad2Deg;																																		

		concreteSpawnEffect.GetComponent<ParticleSystem> ();
		groundSpawnEffect.GetComponent<ParticleSystem> ();
		jumpLandingCrack.GetComponent<ParticleSystem> ();
		// The HUD stays invisible through the spawn; ResetUpdate sets alpha back to 1.
		GameObject.FindWithTag ("Hud").GetComponent<CanvasGroup>().alpha = 0;
		Joystick.SetActive (false);
		
		// Radar is toggled on for the spawn and off again in ResetUpdate.
		GameObject.FindWithTag ("MainCamera").GetComponent<Radar> ().ToggleRadar (true);
		
		// isSpawning stays true until ResetUpdate, so Update does nothing while the spawn plays.
		StartCoroutine(SpawnStrategy());

	

	}

	/// <summary>
	/// Maps UserPrefs.currentLevel to currentSpawnAction: 0 is the ground spawn, 1 the jump
	/// landing, and any unlisted level 2, the concrete spawn. Level 9 gives 0, level 11 gives 1 and
	/// level 10 gives 2.
	/// </summary>
	private void setSpawnType(){

		if (UserPrefs.currentLevel.Equals (4)
			||UserPrefs.currentLevel.Equals (9)
			||UserPrefs.currentLevel.Equals (16)
			||UserPrefs.currentLevel.Equals (34)
			||UserPrefs.currentLevel.Equals (42)
			||UserPrefs.currentLevel.Equals (43)
			||UserPrefs.currentLevel.Equals (45)
			||UserPrefs.currentLevel.Equals (46)
			) {
			currentSpawnAction = 0;
		}else if(UserPrefs.currentLevel.Equals (3)
			||UserPrefs.currentLevel.Equals (5)
			||UserPrefs.currentLevel.Equals (8)
			||UserPrefs.currentLevel.Equals (11)
			||UserPrefs.currentLevel.Equals (14)
			||UserPrefs.currentLevel.Equals (17)
			||UserPrefs.currentLevel.Equals (20)
			||UserPrefs.currentLevel.Equals (23)
			||UserPrefs.currentLevel.Equals (26)
			||UserPrefs.currentLevel.Equals (29)
			||UserPrefs.currentLevel.Equals (32)
			||UserPrefs.currentLevel.Equals (35)
			||UserPrefs.currentLevel.Equals (38)
			||UserPrefs.currentLevel.Equals (41)
			||UserPrefs.currentLevel.Equals (44)
			||UserPrefs.currentLevel.Equals (47))
		{
			currentSpawnAction = 1;
		}else{
			currentSpawnAction = 2;
		}
	}

	IEnumerator SpawnStrategy(){
		setSpawnType();
		// Waits 1.9 seconds before acting on the action chosen by setSpawnType.
		yield return new WaitForSeconds (1.9f);

		switch (currentSpawnAction) {

			case 0:
				anim.SetTrigger ("isSpawn");
				groundSpawnEffect.Play();
				isConcrete = false;
				// The ground spawn pulls the camera back to distance 10 and height 4.
				// cameraResetDistance snaps it to the play framing three seconds later.
				smooth_follow_new.distance = 10f;				
				smooth_follow_new.height = 4f;
				StartCoroutine(cameraResetDistance());

				break;
			case 1:
				// Set before the extra wait so ResetUpdate and DisableJumpCamera treat this as a
				// jump spawn. The jump starts 3.9 seconds after the coroutine began.
				isjumpLanding = true;
				yield return new WaitForSeconds(2.0f);
					JumpAndLand();
					// These impulses of 3 up and 3 forward move the body because JumpAndLand has
					// just made it non-kinematic and turned off the CharacterController.
					playerRigidbody.AddForce(transform.up * 3f, ForceMode.Impulse);
					playerRigidbody.AddForce(transform.forward * 3f, ForceMode.Impulse);
				
					// The follow camera is switched off while the JumpCamera child takes over;
					// DisableJumpCamera restores it.
					smooth_follow_new.enabled = false;
				transform.FindChild ("JumpCamera").gameObject.SetActive (true);					
					StartCoroutine(cameraReset());

				break;
			case 2:
				anim.SetTrigger ("isSpawn");
				concreteSpawnEffect.Play ();
				isConcrete = true;
				// The concrete spawn starts farther out, at distance 20 and height 10, before the
				// same three-second snap back.
				smooth_follow_new.distance = 20f;								
				smooth_follow_new.height = 10f;								
				StartCoroutine(cameraResetDistance());
				break;

		}


	}

	/// <summary>
	/// Each frame lowers RotationY by 5 until it is zero or less. Meanwhile it shrinks distance by
	/// 0.6 and height by 0.35 while they exceed 6.62 and 0.84. A RotationY of 30 ends after six
	/// frames, and distance and height stay wherever they are at that point.
	/// </summary>
	IEnumerator cameraReset(){

		while (smooth_follow_new.RotationY > 0) {
			
			smooth_follow_new.RotationY = smooth_follow_new.RotationY - 5;	

			if(smooth_follow_new.distance > 6.62f){
				smooth_follow_new.distance = smooth_follow_new.distance - 0.6f;
			}

			if(smooth_follow_new.height > 0.84f){
				smooth_follow_new.height = smooth_follow_new.height - 0.35f;
			}

			yield return null;
		}

	}

	/// <summary>
	/// After three seconds, puts the camera at distance 6.62 and height 0.84, the framing
	/// cameraReset approaches, and lets physics move the body.
	/// </summary>
	IEnumerator cameraResetDistance(){

		yield return new WaitForSeconds(3f);
		smooth_follow_new.distance = 6.62f;				
		smooth_follow_new.height = 0.84f;	
		playerRigidbody.isKinematic = false;
	 
	}







	public void setRigidbodyKinematic(bool value){
		playerRigidbody.isKinematic = value;
	}

	/// <summary>
	/// Hands control from the CharacterController to the Rigidbody for the jump. OnCollisionEnter
	/// reverses both on landing.
	/// </summary>
	public void JumpAndLand(){
			anim.SetTrigger ("isJumpAndLand");
			controller.enabled = false;
			playerRigidbody.isKinematic = false;
	}

	public void CallSetFreeInvoke()
	{
		// Invoke looks up SetFree by name when it fires, so renaming that method means changing
		// this string too.
		Invoke("SetFree",2.0f);
	}


	/// <summary>
	/// Like setSpawnType, returns 0, 1 or 2 from the level, but with its own lists. Level 3 gives 0
	/// here and 1 there, while level 10 gives 2 in both.
	/// </summary>
	private int DecideSpawnAction(){
		
		int spawnAction = 0;
		if(UserPrefs.currentLevel == 1
			|| UserPrefs.currentLevel == 3 
			|| UserPrefs.currentLevel == 4 
			|| UserPrefs.currentLevel == 9
			|| UserPrefs.currentLevel == 15
			|| UserPrefs.currentLevel == 20 
			|| UserPrefs.currentLevel == 23 ){
			spawnAction = 0;
		}
		
		else if(UserPrefs.currentLevel == 2
		   || UserPrefs.currentLevel == 5
		   || UserPrefs.currentLevel == 8
		   || UserPrefs.currentLevel == 11
		   || UserPrefs.currentLevel == 14
		   || UserPrefs.currentLevel == 17
		   || UserPrefs.currentLevel == 19
		   || UserPrefs.currentLevel == 21
		   ){
                spawnAction = 1;
		}

		else{
			spawnAction = 2;
		}








		return spawnAction;
		
		
	}
	
	
	
	/// <summary>
	/// Runs on every ground contact, not only the first. It shows the HUD, plays the crack effects
	/// for a jump spawn, re-enables the joystick and clears isSpawning so Update starts moving the
	/// player.
	/// </summary>
	private void ResetUpdate(){

		GameObject.FindWithTag ("Hud").GetComponent<CanvasGroup>().alpha = 1;



		if ( isjumpLanding ){

			jumpLandingCrack .Play ();
			jumpLandEffect .Play ();
		}



		// Queued on each ground contact, so repeated landings each schedule a camera switch two
		// seconds later.
		Invoke ("DisableJumpCamera", 2.0f);

		
		
		// Looks the joystick up again when the cached reference is null or destroyed.
		if ( !Joystick )
		{
			Joystick = GameObject.FindWithTag ("Joystick");
		}
		Joystick.SetActive (true);
		GameObject.FindWithTag ("MainCamera").GetComponent<Radar> ().ToggleRadar (false);
		isSpawning = false;

		InitializeJoystick ();
	}

	private void DisableJumpCamera(){
		transform.FindChild ("JumpCamera").gameObject.SetActive (false);
		// Restores the follow camera. After a jump spawn, distance is set to 5.5 instead of the
		// 6.62 cameraReset approaches.
		smooth_follow_new.enabled = true;

		if(isjumpLanding)
		{ 
			smooth_follow_new.distance = 5.5f;
		}




	}


	/// <summary>
	/// Shows the radar hint image and text, then hides both two seconds later.
	/// </summary>
	public void EnableRadarTutorial(){
		GameObject.Find ("RadarImage").GetComponent<Image> ().enabled = true;
		GameObject.Find ("RadarText").GetComponent<Text>().enabled = true;
		Invoke("DisableRadarTutorial",2.0f);
	}

	private void DisableRadarTutorial(){
		GameObject.Find ("RadarImage").GetComponent<Image> ().enabled = false;
		GameObject.Find ("RadarText").GetComponent<Text>().enabled = false;
	}
	// Update is called once per frame
	void Update ()
	{

	
	

		// Update does nothing while spawning or during the hit reaction. isHit is cleared by
		// ResetHitState one second after the fifth hit.
		if (isSpawning) {
			return;
		}



		if (isHit) {
			return;
		}

		
		
		// In normal play it runs and steers only when not busy, not attacking, and the level is
		// neither won nor lost.
		if (!isBusy && !Variables.isAttack && !Variables.isLevelComplete && !Variables.isLevelFail) {
			anim.SetBool("isRun", true);
			NavigatePlayer ();
		} else if (isSkid && !Variables.isAttack && !Variables.isLevelComplete && !Variables.isLevelFail) {
			RotateCamera();
		} else if (Variables.isLevelComplete || Variables.isLevelFail) {
			anim.SetBool("isRun", false);
			anim.SetFloat("RunSpeed",0);
			
			// On level 0, the AttackNow image and text are enabled once the level ends.
			if (UserPrefs.currentLevel.Equals (0)) {
				HideAttackTutorial ();
			}
		}
		
	}

	private void HideAttackTutorial(){
		
		GameObject.Find ("AttackNowImage").GetComponent<Image> ().enabled = true;
		GameObject.Find ("AttackNowText").GetComponent<Text>().enabled = true;
	}

	
	public void RunningEffect(){

	}


	public void playAttackSound(){
		
		// Unlike PlayAttackSound below, this does not check UserPrefs.isSound.
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.PLAYERATTACKSOUND);

	}



	public void CarHit(){
		// A car hit plays the skid effect, blocks steering through isBusy and blinks the screen.
		// ResetIdle runs 0.3 seconds later.
		GetComponent<PlayerRunningEffectController> ().playSkidEffect();
		isBusy = true;
		GameObject.FindGameObjectWithTag ("Hud").GetComponent<EventHandler> ().blinkBloodyScreen ();
		Invoke("ResetIdle",0.3f);
	}

	private void ResetAllStates(){
		// Clears every state flag and the jump and ground triggers, so the getHit set after this
		// call is the only active state.
		anim.SetBool("getHit",false);
		anim.SetBool("isWalkBack",false);
		anim.SetBool("isRun",false);
		anim.SetBool("isDie",false);
		anim.SetBool("isAttack",false);
		anim.SetBool("isIdle",false);
		anim.ResetTrigger ("isJumpAndLand");
		anim.ResetTrigger ("onGround");

	}

	private void ResetHit(){
		anim.SetBool ("getHit", false);
	}

	/// <summary>
	/// damage is a fraction of the bar's 0..1 fill, and nothing happens without a bar or after the
	/// level is complete. Above 0.2 the damage is subtracted, so 0.5 with damage 0.1 becomes 0.4.
	/// At 0.2 or less, the next call empties the bar, plays the death animation and fails the
	/// level. A bar at 0.25 therefore survives one 0.1 hit at 0.15 and dies on the next.
	/// </summary>
	public void setHealth(float damage){

		if (!healthBar || Variables.isLevelComplete)
		 return;
		
		if( healthBar.GetComponent<Image>().fillAmount > 0.2f ){

			healthBar.GetComponent<Image>().fillAmount = healthBar.GetComponent<Image>().fillAmount - damage;
			GameObject.FindGameObjectWithTag ("Hud").GetComponent<EventHandler> ().blinkBloodyScreen ();			
			noOfHits++;
			if(noOfHits==5){
					ResetAllStates();
					anim.SetBool ("getHit", true);
					isHit = true;
					Invoke ("ResetHitState",1.0f);
					noOfHits = 0;
			}
		} else {
			
			healthBar.GetComponent<Image>().fillAmount = 0.0f;
			GetComponent<Animator>().SetBool("isDie",true);
			Camera.main.GetComponent<GameOverManager> ().LevelFail ();
		}

	}

	private void ResetHitState(){
		ResetHit ();
		isHit = false;
	}

	public void playHitAnimation(){

		HitAnimation();
	}
	
	public void regenerateHealth(float regenHealth){

		if (!healthBar)
		 return;
		 
		// Adds regenHealth only while the bar is below full. Image clamps fillAmount to 0..1, so
		// 0.95 plus 0.1 stops at 1.
		if( healthBar.GetComponent<Image>().fillAmount < 1.0f ){
			healthBar.GetComponent<Image>().fillAmount = healthBar.GetComponent<Image>().fillAmount + regenHealth;
		}
	}

	void PlayAttackSound(){
		if(UserPrefs.isSound)
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.PLAYERATTACKSOUND);
	}
	
	void PlayEatSound(){
		if(UserPrefs.isSound)
			{ 
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.PLAYEREATSOUND);
			
			}
	}
	
	public void LeaveRightFootPrint(){	
		if(UserPrefs.isSound)
		{
			SingeltonBase<SoundManager>.Instance.playPlayerSound(0);
		}
		// startRotation is in radians while eulerAngles.y is in degrees, so yaw 90 becomes about
		// 1.571. Stop before Play restarts the system so each step emits a fresh print.
		RightFootPrint.startRotation = playerTransform.eulerAngles.y * Mathf.Deg2Rad; 
		RightFootPrint.Stop ();
		RightFootPrint.Play ();
	}

	public void LeaveLeftFootPrint(){
		if(UserPrefs.isSound)
		{
			SingeltonBase<SoundManager>.Instance.playPlayerSound(0);
		}
		LeftFootPrint.startRotation = playerTransform.eulerAngles.y * Mathf.Deg2Rad; 
		LeftFootPrint.Stop ();
		LeftFootPrint.Play ();
	}

	public void LeaveHandPrint() {

		if(monkeyPoseLevels){
			RightHandPrint.startRotation = playerTransform.eulerAngles.y * Mathf.Deg2Rad; 
			RightHandPrint.Stop ();
			RightHandPrint.Play ();
			LeftHandPrint.startRotation = playerTransform.eulerAngles.y * Mathf.Deg2Rad; 
			LeftHandPrint.Stop ();
			LeftHandPrint.Play ();
		}
	}

	public void RoarSound(){
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.LAUGH_SOUND);
	}
	
	void OnCollisionEnter(Collision other) {
		
		// A ground contact ends the spawn and lands a jump by making the body kinematic and
		// re-enabling the CharacterController.
		if (other.gameObject.CompareTag ("Road") || other.gameObject.CompareTag ("Ground") || other.gameObject.CompareTag ("SideWalk")) {

			ResetUpdate ();
			isJump = false;


			anim.SetTrigger ("onGround");
			anim.SetBool ("isIdle", true);
			playerRigidbody.isKinematic = true;
			controller.enabled = true;

			SingeltonBase<SoundManager>.Instance.playOtherSound(8);
		} else if(!other.gameObject.isStatic) {
			
			Physics.IgnoreCollision(gameObject.GetComponent<BoxCollider>(),other.collider);
			
		}
	}
	
	
	
	
	public void RunImmediatelyAfterHit(){
		
		// Clears isBusy when y is outside -0.1..0.1: 0.5 frees the player, while 0.05 leaves it
		// busy.
		if(y > 0.1f || y < -0.1f){
			isBusy = false;
		}
	}

	/// <summary>
	/// On the listed levels, swaps in run_time_animator_controller, resizes the BoxCollider for the
	/// new pose and enables hand prints.
	/// </summary>
	public void MonkeyPoseLevels(){
		if ( UserPrefs.currentLevel == 8 || UserPrefs.currentLevel == 10
			|| UserPrefs.currentLevel == 12 || UserPrefs.currentLevel == 14 
			|| UserPrefs.currentLevel == 17 || UserPrefs.currentLevel == 20 
			|| UserPrefs.currentLevel == 23 || UserPrefs.currentLevel == 27 
			|| UserPrefs.currentLevel == 31 || UserPrefs.currentLevel == 35 
			|| UserPrefs.currentLevel == 39 || UserPrefs.currentLevel == 43 
			|| UserPrefs.currentLevel == 47)
		{
			anim.runtimeAnimatorController = run_time_animator_controller;
			GetComponent<BoxCollider> ().center = new Vector3 (0.01072845f, 1.089969f, 0.5848672f);
			GetComponent<BoxCollider> ().size = new Vector3 (1.45f, 2.179938f, 1.765432f);
			monkeyPoseLevels = true;
		}
	}


	public void MonsterRoarSound() {
	}
}
