using UnityEngine;

public class UnderWater : MonoBehaviour {

    /// <summary>
    /// World y height; the camera counts as underwater only while strictly below it.
    /// </summary>
    public int underwaterLevel = 0;

    private ParticleSystem bubbles;
    private Transform cameraTransform;

    private bool defaultFog;
    private Material defaultSkybox;
    private Material noSkybox;
    private Color defaultFogColor;
    private float defaultFogDensity;

    /// <summary>
    /// Expects the bubbles ParticleSystem on the first child, and treats this object's own
    /// transform as the camera.
    /// </summary>
    private void Start ()
    {
        // Get the reference of the particle system.
        bubbles = transform.GetChild(0).GetComponent<ParticleSystem>();

        // Save the default fog and skybox setting.
        defaultFog = RenderSettings.fog;
        // Values are captured once in Start, so whatever RenderSettings hold at that moment is
        // what later gets written back.
        defaultFogColor = RenderSettings.fogColor;
        defaultFogDensity = RenderSettings.fogDensity;
        defaultSkybox = RenderSettings.skybox;

        // Set the background color of the camera.
        Camera.main.backgroundColor = new Color (0.1f, 0.3f, 0.4f, 0.7f);

        // Set the camera transform component.
        cameraTransform = transform;
    }

	/// <summary>
	/// Play is guarded so bubbles are not restarted every frame, and the above-water branch runs
	/// only until the bubbles report stopped.
	/// </summary>
	private void LateUpdate ()
    {
        // Check whether the camera's y position is below underwater level or not.
        if (cameraTransform.position.y < underwaterLevel)
        { // Underwater.
            // Play underwater bubbles.
            if (!bubbles.isPlaying)
                bubbles.Play();

            // Underwater fog in the water's colour, and no skybox.
            RenderSettings.fog = true;
            RenderSettings.fogColor = Camera.main.backgroundColor;
            RenderSettings.fogDensity = defaultFogDensity;
            RenderSettings.skybox = noSkybox;
        }
        else if (!bubbles.isStopped) // Above water.
        {
            // Stop underwater bubbles.
            bubbles.Stop();

            // Revert back to default settings.
            RenderSettings.fog = defaultFog;
            RenderSettings.fogColor = defaultFogColor;
            RenderSettings.fogDensity = defaultFogDensity;
            RenderSettings.skybox = defaultSkybox;
        }
    }
}
