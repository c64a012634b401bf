/*
 * Wears down buildings: on each physics step that a trigger overlap with a "Building" object
 * lasts, this lowers its ObjectShake health and shakes it.
 */
using UnityEngine;

public class PlayerCollisionController : MonoBehaviour 
{
	ParticleSystem leavesEffect;
	Collider[] allColliders;
	

	void OnTriggerStay(Collider collide)
	{		
		if(collide.gameObject.CompareTag("Building"))
		{
				collide.gameObject.GetComponent<ObjectShake>().descreseHealth();
				collide.gameObject.GetComponent<ObjectShake>().shakeDuration=0.1f;
	
				// Below 8, the explosion effect fires on every step; below 0, OnDeath is called on
				// every step for as long as the overlap lasts.
				if(collide.gameObject.GetComponent<ObjectShake>().buildingsHealth<8)
				{
					collide.gameObject.GetComponent<ObjectShake>().ParticleExplosion();
				}
				if(collide.gameObject.GetComponent<ObjectShake>().buildingsHealth<0)
				{
					collide.gameObject.GetComponent<ObjectShake>().OnDeath();
				}
		}
	}

	void OnTriggerExit(Collider collide)
	{		
		if(collide.gameObject.CompareTag("Building"))
		{
		}
	}
}
