/*
 * Drives a player-fired projectile. Awake fixes its push direction from the spawn facing and
 * schedules SelfDestruct, and FixedUpdate pushes it along that direction on every physics step. On
 * contact it damages a "Boss"-tagged object or kills an "Enemy"-tagged one, then removes itself. A
 * hit on any other tag leaves it flying until the five-second self-destruct.
 */
using UnityEngine;

public class Bullet_Player : MonoBehaviour
{		
	public float damageAmount = 5f;
	private Rigidbody m_Rigidbody;
	private Transform m_Transform;
	private Vector3 forwardPos;
	public float speed;
	public float selfDestructTime=5f;
	PointsManager pointsManager;
	GameObject manager;
	
		void Awake()
	{
		
		m_Rigidbody = GetComponent<Rigidbody>();
		m_Transform = transform;			
		manager = GameObject.FindWithTag ("Manager");
		// Requires an object tagged "Manager" with a PointsManager to exist when the bullet
		// spawns, because kills are scored through it.
		pointsManager = manager.GetComponent<PointsManager>(); 
		
		setAngle(transform.forward);
		// Any value set in the inspector is overwritten here, so the lifetime is always five
		// seconds.
		selfDestructTime = 5f;
		Invoke("SelfDestruct",selfDestructTime);
		
	}
	/// <summary>
	/// Replaces the direction taken from the spawn rotation in Awake. The vector is not normalized,
	/// so its length scales the push.
	/// </summary>
	public void setAngle(Vector3 point)
	{		
		forwardPos = point;
	}

	void FixedUpdate()
	{		
		// Force is applied again on every step, not once, so the bullet keeps speeding up; a unit
		// direction gives 100 units of force per physics step.
		m_Rigidbody.AddForce(forwardPos *100f);
	}
	void OnCollisionEnter(Collision collision) 
	{	
		destroyObject(collision);	
	}
	public void destroyObject(Collision collision)
	{
		if (collision.gameObject.CompareTag("Boss"))
		{
			if(collision.gameObject.GetComponent<HealthController>())
			{
				collision.gameObject.GetComponent<HealthController>().ReduceHealth();
			}
			Destroy(gameObject);	
		}		
		if (collision.gameObject.CompareTag("Enemy"))
		{
			// The tag is cleared first, so a second bullet that hits the same body during its
			// six-second removal delay neither kills nor scores it again.
			collision.gameObject.tag = "Untagged";
			
			if(collision.gameObject.GetComponent<RagdollSetter>())
			{
				GameManager.Instance.ChangeState(GameManager.SoundState.ALIENDEATH2);
				if(collision.transform.Find("Floating_Alien_Effect"))
				{
					collision.transform.Find("Floating_Alien_Effect").gameObject.SetActive(false);
				}
				if(collision.transform.Find("Fire_Alien_Effect"))
				{
					collision.transform.Find("Fire_Alien_Effect").gameObject.SetActive(false);
				}
				collision.gameObject.GetComponent<RagdollSetter>().Kill();
			}
			else if(collision.gameObject.GetComponent<NPCAnimationController>())
			{
				GameManager.Instance.ChangeState(GameManager.SoundState.ALIENDEATH1);
				if(collision.gameObject.GetComponent<Rigidbody>())
				{
					collision.gameObject.GetComponent<Rigidbody>().isKinematic = false;
					collision.gameObject.GetComponent<Rigidbody>().AddForce((-transform.forward * 30f),ForceMode.Impulse);
				}
				if(collision.transform.Find("Floating_Alien_Effect"))
				{
					collision.transform.Find("Floating_Alien_Effect").gameObject.SetActive(false);
				}
				if(collision.transform.Find("Fire_Alien_Effect"))
				{
					collision.transform.Find("Fire_Alien_Effect").gameObject.SetActive(false);
				}
				collision.gameObject.GetComponent<NPCAnimationController>().disableAI();
				collision.gameObject.GetComponent<NPCAnimationController>().playDeathAnimation();
			}
			pointsManager.updateScore("human");
			// The body stays for six seconds so the ragdoll or death animation can play out.
			Destroy(collision.gameObject,6.0f);
			Destroy(gameObject);	
		}
	}
	
	void  SelfDestruct ()
	{
		Destroy(gameObject);
	}
}
