/*
 * Steers a homing rocket that speeds up every frame while turning toward the first child of the
 * Player-tagged object. After 0.5 seconds, its turn rate drops from 2 to 0.1, so later it barely
 * corrects. The rocket is destroyed after 10 seconds, or on touching the player. On a hit, it
 * spawns an explosion, lowers health by a value chosen from the player ID, and plays the hit
 * animation.
 */
using UnityEngine;
using System;

public class RocketController : MonoBehaviour {

    [SerializeField]
    private GameObject rocketExplosionEffect;

    private GameObject playerObject;
    private Transform playerTransform, rocketTransform;
    private float translateSpeed, accelerationRate, turnSpeed;
    private bool isExploded;

    void Awake()
    {
        rocketTransform = transform;
        // Speed starts at 20 and grows by 5 per second, so after 2 seconds it moves at 30 units
        // per second.
        translateSpeed = 20.0f;
        accelerationRate = 5;
        turnSpeed = 2;
        isExploded = false;
        // Both timers start when the rocket is created, and StopSeeking is invoked by name.
        Invoke("StopSeeking", 0.5f);
        Destroy(gameObject, 10.0f);
    }

    void Start()
    {
        playerObject = GameObject.FindWithTag("Player");
        // The rocket aims at the player's first child, but OnTriggerEnter compares against the
        // root player object.
        playerTransform = playerObject.transform.GetChild(0);

		// The launch sound only plays during GAMEPLAY with sound enabled.
		if(SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.GAMEPLAY && UserPrefs.isSound)
		{
			SingeltonBase<SoundManager>.Instance.playOtherSound(7);
		}
    }

    void Update()
    {
        // isExploded stops movement for the rest of the frame, because Destroy takes effect at the
        // end of the frame.
        if (!isExploded)
        {
            translateSpeed += Time.deltaTime * accelerationRate;
            UtilityFunctions.lookAtTarget(rocketTransform, playerTransform, turnSpeed);
            rocketTransform.Translate(0, 0, Time.deltaTime * translateSpeed);
        }
    }

    private void StopSeeking()
    {
        turnSpeed = 0.1f;
    }

    void OnTriggerEnter(Collider obj)
    {
        if (obj.gameObject.Equals(playerObject))
        {
            isExploded = true;
            Instantiate(rocketExplosionEffect, transform.transform.position, Quaternion.identity);

            // Player IDs 0, 1 and 2 pass 0.1, 0.075 and 0.05. Any other ID skips setHealth, but
            // the sound and hit animation still run.
            if (UserPrefs.playerID.Equals(0))
            {
                obj.GetComponent<PlayerController>().setHealth(0.1f);
            }
            else if (UserPrefs.playerID.Equals(1))
            {
                obj.GetComponent<PlayerController>().setHealth(0.075f);
            }
            else if (UserPrefs.playerID.Equals(2))
            {
                obj.GetComponent<PlayerController>().setHealth(0.05f);
            }
			
			if(SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.GAMEPLAY && UserPrefs.isSound)
			{	
				SingeltonBase<SoundManager>.Instance.playOtherSound(6);
			}
			obj.GetComponent<PlayerController>().playHitAnimation();
            Destroy(gameObject);

        }
    }
}
