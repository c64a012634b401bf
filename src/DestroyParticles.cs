/*
 * Destroys its object once its particle system has finished playing.
 */
using UnityEngine;

public class DestroyParticles : MonoBehaviour {

    private void LateUpdate() {

	    if (!GetComponent<ParticleSystem>().IsAlive()) {
            
            Destroy(gameObject);
        }
    }
}
