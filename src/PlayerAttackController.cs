/*
 * Carries out the player's melee moves. Hit, kill, grab and stomp pass to
 * NPCDetectionManager.AttackTarget and play a sound. GrabAttack scans a sphere ahead for a car,
 * tank or train, disables its AI, scores it and stores it in grabObject. GrabAttackAnimationEvent
 * later throws the stored object, and DestroyCar breaks it apart and removes it over twelve
 * seconds. Start must run first, because it finds the HUD EventHandler, the detection manager and
 * the PointsManager.
 */
using UnityEngine;
using System.Collections;

public class PlayerAttackController : MonoBehaviour 
{

	public ParticleSystem dust_effect_left;
	public ParticleSystem dust_effect_right;
	public Transform grabPoint;
	public GameObject[] hit_effects;
	public GameObject[] Weapons;

	NPCDetectionManager NPCDetectByCougar;
	[HideInInspector]
	public Transform player_hit_Effect_position;

	Collider[] allColliders;

	Animator playerAnimator;
	EventHandler eventHandler;
	PointsManager points_manager;
	int random_number;

	GameObject grabObject;		

	void Start()
	{
		eventHandler = GameObject.FindWithTag("Hud").GetComponent<EventHandler>();
		playerAnimator = GetComponent<Animator>();
		NPCDetectByCougar = FindObjectOfType<NPCDetectionManager>();
		points_manager =  GameObject.FindWithTag("Manager").GetComponent<PointsManager>();
		// Stays null if there is no child with this name.
		player_hit_Effect_position = transform.FindChild ("player_hit_Effect_position");
	}

	public void KillEnemy()
	{
		NPCDetectByCougar.AttackTarget (Constants.AttackType.KILL);
		GameManager.Instance.ChangeState(GameManager.SoundState.PUNCHSOUND);
		// Hides the attack hint that Player shows on the tutorial level.
		if (UserPrefs.currentLevel.Equals (0)) {
			HideAttackTutorial ();
		}
	}

	void HideAttackTutorial()
	{		
		GameObject.Find ("AttackNowImage").GetComponent<UnityEngine.UI.Image>().enabled = false;				
		GameObject.Find ("AttackNowText").GetComponent<UnityEngine.UI.Text>().enabled = false;					
	}
	public void HitEnemy()
	{
		NPCDetectByCougar.AttackTarget (Constants.AttackType.HIT);
		GameManager.Instance.ChangeState(GameManager.SoundState.PUNCHSOUND);
	}

	public void GrabEnemy()
	{
		NPCDetectByCougar.AttackTarget (Constants.AttackType.Grab);
		GameManager.Instance.ChangeState(GameManager.SoundState.PUNCHSOUND);
	}

	public void Stomp()
	{
		GameManager.Instance.ChangeState(GameManager.SoundState.STOMPSOUND);
		GameObject splash = null;
		// The effect spawns 4 units ahead and is destroyed after 10 seconds; the stomp itself is
		// resolved by AttackTarget.
		splash = (GameObject)Instantiate (Resources.Load ("Effects/Electric-Crack"), transform.position+(transform.forward*4), Quaternion.identity);
		Destroy (splash,10.0f);
		NPCDetectByCougar.AttackTarget (Constants.AttackType.STOMP);
	}
		
	public void playFightIdleEffect()
	{
		dust_effect_left.Play();
		dust_effect_right.Play();
	}

	public void GrabAttack()
	{
		// A sphere of radius 2 centred 2 units ahead, so it reaches from the player's position to
		// 4 units forward.
		allColliders = Physics.OverlapSphere(transform.position+ transform.forward * 2, 2);
		// The integer Random.Range excludes its upper bound, so this gives 0 or 1.
		random_number = Random.Range(0, 2);
		SelectAttack ();
		// OverlapSphere results are not ordered, and each branch breaks, so only the first
		// matching collider is grabbed.
		foreach(Collider col in allColliders)
		{
			if(col.CompareTag("TrafficCar"))
			{	
				if(UserPrefs.currentLevel.Equals(1))
				{
					eventHandler.GrabCallOut.SetActive(true);
					eventHandler.grab_button.SetActive(true);
				}
				grabObject = col.gameObject;  
				if(col.GetComponent<TrafficAI>())
				{
					col.GetComponent<TrafficAI>().active = false;
				}  
				points_manager.updateScore("TrafficCar");
				break;  
			}	
			if(col.CompareTag("Tanks"))	
			{	
				grabObject = col.gameObject;  
				// Tanks must have NPCTank and NavMeshAgent components, or this throws.
				col.GetComponent<NPCTank>().enabled = false;
				col.GetComponent<UnityEngine.NavMeshAgent>().enabled = false;
				points_manager.updateScore("tank");
				break;  
			}		
			if(col.gameObject.CompareTag("Train"))	
			{	
				grabObject = col.gameObject;  
				if(!grabObject.GetComponent<Rigidbody>())
				{
					// A train without a body gets a light one, so GrabAttackAnimationEvent has a
					// Rigidbody to push.
					grabObject.AddComponent<Rigidbody>();
					grabObject.GetComponent<Rigidbody>().mass = 1;
				}
				points_manager.updateScore("Train");
				break;  
			} 		
		}
		// grabObject is cleared only after a throw, so an earlier grab that was never thrown also
		// stops this callout.
		if(!grabObject)
		{
			eventHandler.GrabCallOut.SetActive(true);
			Invoke("grabCalloutInvoke",1.0f);
		}
	}

	void SelectAttack()
	{
		if(random_number == 0)
		{
			playerAnimator.SetFloat("GrabFactor",0); 
		}
		else if(random_number == 1)
		{
			// Factor 1 also plays a punch sound. On level 1 the factor is then forced back to 0,
			// but the sound still plays.
			playerAnimator.SetFloat("GrabFactor",1); 
			GameManager.Instance.ChangeState(GameManager.SoundState.PUNCHSOUND);
		}

		if(UserPrefs.currentLevel.Equals (1))
		{
			playerAnimator.SetFloat("GrabFactor",0);           
		}

		playerAnimator.SetBool("isRun",false);
		playerAnimator.SetBool("isRoar",true); 
	}

	void playLaughSound()
	{
		SoundManager.Instance.playOtherSound(13);
	} 

	void playHornSound()
	{
		SoundManager.Instance.playOtherSound(12);
	}
	public void GrabAttackAnimationEvent()
	{
		if(grabObject)
		{
			if(grabObject.CompareTag("TrafficCar"))
			{
				SoundManager.Instance.playOtherSound(11);
			}
			// Needs a Rigidbody on the grabbed object; cars and tanks must carry their own.
			grabObject.GetComponent<Rigidbody>().isKinematic = false;
			grabObject.GetComponent<Rigidbody>().AddForce(transform.up * 10.0f,ForceMode.Impulse);
			grabObject.GetComponent<Rigidbody>().AddTorque(transform.right * 20.0f,ForceMode.Impulse);
			// Impulses of 10 upward and 10 forward, plus a torque of 20 about the right axis, flip
			// the object up and away.
			grabObject.GetComponent<Rigidbody>().AddForce(transform.forward * 10.0f,ForceMode.Impulse);

			StartCoroutine(DestroyCar(grabObject));

			// The tag is cleared so a later GrabAttack cannot pick the same wreck.
			grabObject.gameObject.tag="Untagged";
			grabObject = null;
		}
	}

	void grabCalloutInvoke()
	{
		eventHandler.GrabCallOut.SetActive(false);
	}

	void playBatSound()
	{
		GameManager.Instance.ChangeState(GameManager.SoundState.PUNCHSOUND);
	}

	IEnumerator DestroyCar(GameObject col)
	{
		// Read before the caller clears the tag.
		bool isTrain = col.CompareTag("Train");
		// Timeline: 4 seconds of flight, then explosion and breakup, 4 more seconds, colliders
		// off, 4 more seconds, removal: twelve seconds in all.
		yield return new WaitForSeconds(4.0f);

		if(col.GetComponent<Rigidbody>())
		{
			col.GetComponent<Rigidbody>().mass = 10;
		}
		
		Instantiate(Resources.Load ("Effects/Explosion"),col.transform.position,Quaternion.identity)
		;
		for(int i = 0; i< col.gameObject.transform.childCount;i++)
		{

			if(col && col.transform.GetChild(i).gameObject)
			{
				// Each child becomes its own physics body. Children of non-train objects also get
				// a BoxCollider, which the second loop switches off.
				col.transform.GetChild(i).gameObject.AddComponent<Rigidbody>();
				if(!isTrain)
				{
					col.transform.GetChild(i).gameObject.AddComponent<BoxCollider>();
				}
			}

			if(!col)
				break;
		}

		yield return new WaitForSeconds(4.0f);
		
		if(col.GetComponent<Collider>())
		{
			// With colliders off, the parts stop colliding and can drop away before the final
			// Destroy.
			col.GetComponent<Collider>().enabled = false;
		}
		
		for(int i = 0; i< col.gameObject.transform.childCount;i++)
		{			
			if(col && col.transform.GetChild(i).gameObject && !isTrain)
			{
				col.transform.GetChild(i).gameObject.GetComponent<BoxCollider>().enabled = false;
			}
			
			if(!col)
				break;
		}

		yield return new WaitForSeconds(4.0f);

		Destroy(col.gameObject);
		
	}

	public void CameraShakeOnStompAttack()
	{
		// Enables ObjectShake on the main camera and sets its shakeDuration to 0.4.
		Camera.main.GetComponent<ObjectShake>().enabled =true;
		Camera.main.GetComponent<ObjectShake>().shakeDuration = 0.4f;
	}

	public void SimpleStomp()
	{
		GameManager.Instance.ChangeState(GameManager.SoundState.STOMPSOUND);
		GameObject splash = null;
		splash = (GameObject)Instantiate (Resources.Load ("Effects/Crack"), transform.position+(transform.forward*4), Quaternion.identity);
		Destroy (splash,10.0f);
	}

	/// <summary>
	/// Plays the same effect as Stomp but does not call AttackTarget.
	/// </summary>
	public void AdvancedStomp()
	{
		GameManager.Instance.ChangeState(GameManager.SoundState.STOMPSOUND);
		GameObject splash = null;
		splash = (GameObject)Instantiate (Resources.Load ("Effects/Electric-Crack"), transform.position+(transform.forward*4), Quaternion.identity);
		Destroy (splash,10.0f);

	}
}
