/*
 * Plays a splash sound and water effect the first time the player touches this object; alreadyRun
 * blocks any repeat.
 */
using UnityEngine;

public class HydrantWaterController : MonoBehaviour {

	public GameObject waterEffect;
	
	private bool alreadyRun;
	// Use this for initialization
	void Start () {
		alreadyRun = false;
	}
	
	void OnCollisionEnter(Collision collision)
	{
        if (collision.gameObject.CompareTag("Player") && !alreadyRun) 
        {
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.WATERSPLASHSOUND);
            alreadyRun = true;
			// The spawned clone is not kept; activation and the 3-second StopWater act on the
			// referenced waterEffect object.
			Instantiate (waterEffect, transform.position, Quaternion.identity);
			waterEffect.SetActive(true);
			Invoke ("StopWater",3);
		}
	}

	private void StopWater()
	{
		waterEffect.SetActive (false);
	}
}
