using UnityEngine;

public class StopParticles : MonoBehaviour {

    private const float stopTime = 3f;      // Time until particles stop.
    private ParticleSystem successEffect;


    private void Awake ()
    {
        // Get the reference of the particle system.
        successEffect = GetComponent<ParticleSystem>();

        // Invoke the Stop method.
        Invoke("stopParticles", stopTime);
    }

    /// <summary>
    /// Called by name through Invoke in Awake, so renaming this method silently stops the timer.
    /// </summary>
    private void stopParticles ()
    {
        // Stop the particle system.
        successEffect.Stop();
    }
}
