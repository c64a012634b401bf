/*
 * Drives a character from joystick input. Awake finds the joystick by its "Joystick" tag. Each
 * FixedUpdate then reads the stick, moves and turns, in that order, so both use the same step's
 * reading.
 */
using UnityEngine;

public class MonsterController : MonoBehaviour {

	public EasyMobileJoystick joystick;
	/* Object Initialization Section Start */
	/* PlayerObjects Section Start	*/
	protected EventHandler eventHandler;
	private UnityStandardAssets.Utility.SmoothFollowNew sfn;
	protected CharacterController controller;
	protected GameObject playerObject;
	protected Transform playerTransform;
	protected Rigidbody playerRigidbody;
	protected PlayerAnimation playerAnimation;
	protected PlayerHealth playerHealth;
	private NPCDetector Dectect;
	private GameObject manager;
	PlayerRunningEffectController runningEffectController;
	/* PlayerObjects Section End */
	/* Object Initialization Section End */

	/* Player Movement & Rotation Section Start */
	float x,y;
	private float turnSpeed = 65.0f;
	private float Gravity = 200.0f;
	private float moveSpeed = 1.0f;

		
		
	void Awake () {

		Dectect = Object.FindObjectOfType<NPCDetector>();

		// Initializing player objects
		playerObject = gameObject;
		playerTransform = transform;
		playerRigidbody = GetComponent<Rigidbody>();
		playerAnimation = new PlayerAnimation(GetComponent<Animator>());
		playerHealth = new PlayerHealth(20);
		controller = GetComponent<CharacterController>();
		runningEffectController = GetComponent<PlayerRunningEffectController>();
		joystick = GameObject.FindWithTag("Joystick").GetComponent<EasyMobileJoystick>();



	}

	
	void FixedUpdate ()
	{	
		
		UserInput();
		PlayerMovement();
		PlayerRotation();
	}


	void UserInput(){		
		// Caches the stick axes in x and y so movement and rotation share one reading per step.
		x = joystick.position.x;
		y = joystick.position.y;
	}

	void PlayerMovement(){
		// Moves along the facing direction by y times moveSpeed each fixed step. With y at 0.5 it
		// moves 0.5 units, and a negative y backs up.
		playerRigidbody.MovePosition(transform.position + transform.forward* y * moveSpeed);
	}


	void PlayerRotation(){

		// x is used directly as degrees around the Y axis per fixed step, so x of 2 turns 2
		// degrees.
		transform.Rotate(0,x,0);

	}




}
