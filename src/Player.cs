/*
 * Moves and steers the player character from the on-screen joystick and keeps the follow camera's
 * yaw offset in step. Awake caches the camera script and the manager. InitializeJoystick and
 * InitializeComponents must both run before NavigatePlayer, which uses the joystick, Animator,
 * CharacterController and running-effect component they store. NavigatePlayer maps forward stick
 * travel to a speed band, sets animator parameters and background volume, moves the body with
 * gravity and turns it by the stick's x value. RotateCamera and ResetRotation raise
 * SmoothFollowNew.RotationY or ease it back to zero.
 */
using UnityEngine;
using UnityStandardAssets.Utility;

public class Player : MonoBehaviour 
{
	protected Transform playerTransform;
	protected Rigidbody playerRigidbody;
	protected PlayerAnimation playerAnimation;
	protected PlayerHealth playerHealth;
	protected GameObject playerObject;
	protected CharacterController controller;
	protected EventHandler eventHandler;
	protected SmoothFollowNew smooth_follow_new;

	[HideInInspector]
	public EasyMobileJoystick joystick;
	
	bool isRotationStart = false;
	
	[HideInInspector]
	public Animator anim;
	float turnSpeed = 65;
	float Gravity = 200;
    float moveSpeed = 3;
    
    [HideInInspector]
    public float x, y;
	Vector3 moveDirection;
	Vector3 restrictedRotationY;
	Vector3 eulerAngles;
	
	
	NPCDetector Dectect;
	
	GameObject manager;
	GameObject TutorialPopup;
	GameObject GrabPopup;
	GameObject JumpPopup;
	
	bool isJoystickTutorialPopupAppeared;
	
	PlayerRunningEffectController runningEffectController;
	void Awake ()
	{
		smooth_follow_new = Camera.main.GetComponent<SmoothFollowNew>();
		manager = GameObject.FindWithTag ("Manager");
	}
	
	public void InitializeJoystick()
	{
		anim = GetComponent<Animator>();
		x = y = 0;			
		// Throws if no object tagged "Joystick" exists when this runs.
		joystick = GameObject.FindWithTag ("Joystick").GetComponent<EasyMobileJoystick>();		
		TutorialPopup = GameObject.Find ("JoystickPopup");
		GrabPopup = GameObject.Find ("GrabTutorial");
		
		if(UserPrefs.currentLevel!=0)
		{
			if(TutorialPopup!=null)
				TutorialPopup.SetActive (false);
		}
		else
		{
			if(TutorialPopup!=null)
			{
				TutorialPopup.GetComponent<UnityEngine.UI.Image>().enabled = true;
				TutorialPopup.transform.GetChild(0).GetComponent<UnityEngine.UI.Text>().enabled = true;
				// The method is invoked by its name as a string, so renaming setJoystickPopupFalse
				// breaks the eight-second hide.
				Invoke("setJoystickPopupFalse",8.0f);
			}
		}
		
	// Reset on every call, so the level-0 hint logic in NavigatePlayer runs again after
	// re-initialization.
	isJoystickTutorialPopupAppeared = false;
	} 
	
	public void InitializeComponents()
	{	
		Dectect = FindObjectOfType<NPCDetector>();
		playerObject = gameObject;
		playerTransform = transform;
		playerRigidbody = GetComponent<Rigidbody>();
		playerAnimation = new PlayerAnimation(GetComponent<Animator>());
		playerHealth = new PlayerHealth (20);
		controller = GetComponent<CharacterController>();
		runningEffectController = GetComponent<PlayerRunningEffectController>();
	}
	
	public void IntializeParamters(float speed)
	{	
		turnSpeed = 65;
	}

	void ShowAttackTutorial()
	{
		GameObject.Find ("AttackNowImage").GetComponent<UnityEngine.UI.Image>().enabled = true;				
		GameObject.Find ("AttackNowText").GetComponent<UnityEngine.UI.Text>().enabled = true;
	}
	public void NavigatePlayer()
	{
		// Once the level's target points are reached, input is forced to zero below, so the player
		// stops and the run sound ends.
		if(Variables.points >= Constants.LevelTargetPoints[UserPrefs.currentLevel])
		{
			SoundManager.Instance.stopRunSound();
		}

		if(Variables.points < Constants.LevelTargetPoints[UserPrefs.currentLevel])
		{
			x = joystick.position.x;
			y = joystick.position.y;
		}
		
		if(Variables.points >= Constants.LevelTargetPoints[UserPrefs.currentLevel])
		{
			x = y = 0;
		}
		
		// On the tutorial level, the first nonzero stick input hides the joystick hint and shows
		// the attack hint half a second later. The flag keeps this to one time.
		if(UserPrefs.currentLevel == 0 && !isJoystickTutorialPopupAppeared)
		{
			if((x != 0 || y!=0) )
			{
				Variables.hasPlayerMoved = true;
				isJoystickTutorialPopupAppeared = true;
				TutorialPopup.SetActive (false);

				Invoke("ShowAttackTutorial",0.5f);
			}
		}
		if(y!=0)
        {
			// Needs References.Instance to be set; any forward or back input clears the
			// fight-sequence flag.
			References.Instance.smooth_follow.isFightSequence = false;            
        }

		if(y > 0)
		{
			if(GameManager.Instance.GetCurrentGameState()!=GameManager.GameState.LEVELCOMPLETE)
			{
			}
	
			if(!controller.enabled)
			{
				controller.enabled = true;
			}
			
			// Forward bands: y above 0.01 and below 0.4 gives speed 2, y from 0.4 up to 0.8 gives
			// speed 3, and the else takes 0.8 and above, along with 0 < y <= 0.01, at speed 5. For
			// example, y = 0.5 gives moveSpeed 3 and RunSpeed 0.66.
			if(y > 0.01f && y < 0.4f)
			{
				runningEffectController.stopRunEffect();
                SoundManager.Instance.stopRunSound();
				SoundManager.Instance.BackgroundSoundSource.volume = 0.71f;
				GetComponent<Animator>().speed = 1;
				moveSpeed = 2;
				anim.SetFloat("RunSpeed",0.33f);
				anim.SetBool("isRun",true);
			}
			else if(y >= 0.4f && y < 0.8f)
			{
				if(anim.GetCurrentAnimatorStateInfo(0).IsName("MovementBlendTree"))
				{
					SoundManager.Instance.BackgroundSoundSource.volume = 0.45f;
				}
				moveSpeed = 3;
				anim.SetFloat("RunSpeed",0.66f);
				anim.SetBool("isRun",true);
			}
			else
			{
				if(anim.GetCurrentAnimatorStateInfo(0).IsName("MovementBlendTree"))
				{
					runningEffectController.playRunEffect();
					
					SoundManager.Instance.BackgroundSoundSource.volume = 0.45f;
				}
				GameObject.FindWithTag("Player").GetComponent<Animator>().speed = 1;
				moveSpeed = 5;
				anim.SetFloat("RunSpeed",1);
				anim.SetBool("isRun",true);
			}
		}
		
		else if(y<0)
		{
			// Backing up cancels a pending startRotaion call. RunSpeed is set to the negative y
			// value itself.
			CancelInvoke ("startRotaion");
			anim.SetFloat("RunSpeed",y);
			anim.SetBool("isRun",true);	
			moveSpeed = 2;
			runningEffectController.stopRunEffect();
			SoundManager.Instance.BackgroundSoundSource.volume = 0.45f;
		}
		else if(y==0)
		{
			anim.SetFloat("RunSpeed",y);
			anim.SetBool("isRun",false);	
			moveSpeed = 0;
			SoundManager.Instance.stopRunSound();
			
		}   

		// Only forward or back input moves the body; x turns it below. The local z vector is
		// converted to world space and scaled, so y = 1 at speed 5 gives 5 units per second along
		// the facing.
		moveDirection = new Vector3(0,0,y);
		moveDirection = transform.TransformDirection(moveDirection);
		moveDirection *= moveSpeed;	

		
		// Gravity is subtracted fresh on each call, not accumulated. With Gravity 200 and
		// deltaTime 0.02 the vertical part is -4, which is a 0.08 drop per Move.
		moveDirection.y -= Gravity * Time.deltaTime;
		if(controller.enabled)
		{
			controller.Move(moveDirection *Time.deltaTime);
		}
		
		
	
		if(!anim.GetBool("isAttack"))
		{
			if(moveSpeed == 5)
				runningEffectController.playRunEffect();
			
			if(y>0.01f || y<-0.01f)
			{
				
				// While not attacking, the same vector is moved a second time in this call,
				// followed by the turn. For example, x = 1, turnSpeed 65 and deltaTime 0.02 rotate
				// the body 1.3 degrees.
				controller.Move(moveDirection *Time.deltaTime);
				transform.Rotate(0, (x * turnSpeed * Time.deltaTime), 0);
				// After moving, the height is clamped to the range 0 to 2.4.
				transform.position = new Vector3(transform.position.x,Mathf.Clamp(transform.position.y,0.0f,2.4f),transform.position.z);
			}
			
			
		}
		else
		{
			runningEffectController.stopRunEffect();
		}
	}
	
	public void GetHit (int damage,int hitTrigger)
	{
	}
	
	public void HitAnimation()
	{
		playerAnimation.GetHitAnimation();
	}

	void restartGamePlay()
	{

		Application.LoadLevel("Gameplay");
	}

	void setJoystickPopupFalse()
	{
		TutorialPopup.SetActive (false);
	}

	void setGrabPopupFalse()
	{
		GrabPopup.SetActive (false);
	}

	protected void startRotaion()
	{
		isRotationStart = true;
	}

	protected void RotateCamera()
	{
		if(GameManager.Instance.GetCurrentGameState() != GameManager.GameState.CAMERAROTATION && !Constants.currentLevelType.Equals(Constants.LevelType.BOSS_FIGHT))
		{
			// The yaw offset grows by 20 per second up to about 110. It is skipped during the
			// CAMERAROTATION state and on boss-fight levels.
			if(smooth_follow_new.RotationY<110)
			{
				smooth_follow_new.RotationY+=Time.deltaTime * 20;
			}
		}
	}

	protected void ResetRotation()
	{
		if(GameManager.Instance.GetCurrentGameState() != GameManager.GameState.CAMERAROTATION)
		{
			isRotationStart = false;
			if(smooth_follow_new.RotationY > 0)
			{
				// Decreases five times faster than RotateCamera increases it, so 110 reaches zero
				// in about 1.1 seconds; an overshoot below zero is set to 0 on a later call.
				smooth_follow_new.RotationY -= Time.deltaTime *100;
			}
			else if(smooth_follow_new.RotationY <= 0)
			{
				smooth_follow_new.RotationY = 0;
			}
		}
	}
}
