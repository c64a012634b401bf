/*
 * When a Car-tagged collider enters, plays the main camera's AudioSource as a horn if it is
 * silent, sound is on, points are non-negative and the static gamePaused is false. It stops the
 * sound instead when paused or once points reach the level target.
 */
using UnityEngine;

public class HornAlert : MonoBehaviour {

    AudioSource source;
    public static bool gamePaused = false;
	// Use this for initialization
	void Start () {

        source = Camera.main.GetComponent<AudioSource>();
	
	}
	
    void OnTriggerEnter(Collider collide)
    {
        if (collide.CompareTag("Car"))
        {
            if (source.isPlaying == false && Variables.points >= 0 && UserPrefs.isSound == true && gamePaused == false)
                source.Play();

        }
        if (gamePaused)
        {
            source.Stop();
        }

        if (Variables.points >= Constants.LevelTargetPoints[UserPrefs.currentLevel])
        {
            source.Stop();
        }
    }

}
