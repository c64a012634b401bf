using UnityEngine;

/// <summary>
/// Shakes its object while shakeDuration > 0: the camera on strikes and stomps, a building while
/// the player pushes into it. Buildings also lose health, give off debris when low and, at the
/// end, sink out of sight and are removed.
/// </summary>
public class ObjectShake : MonoBehaviour {

	public float shakeDuration;
	public float shakeAmount = 0.2f;
	public float buildingsHealth = 50f;

	Vector3 offset;		// the shake added to localPosition last frame
	bool fallen;

	void OnEnable () {
		offset = Vector3.zero;
	}

	void OnDisable () {
		transform.localPosition -= offset;
		offset = Vector3.zero;
	}

	void Update () {
		// Last frame's shake is taken off first, so whatever else moves the object still works.
		transform.localPosition -= offset;
		offset = Vector3.zero;
		if (shakeDuration > 0f) {
			offset = new Vector3 (Random.Range (-1f, 1f), Random.Range (-1f, 1f), Random.Range (-1f, 1f)) * shakeAmount;
			transform.localPosition += offset;
			shakeDuration -= Time.deltaTime;
		}
		if (fallen)
			transform.position += Vector3.down * 3f * Time.deltaTime;
	}

	public void descreseHealth () {
		buildingsHealth -= 1f;
	}

	// A puff of bricks, removed after 2 seconds.
	public void ParticleExplosion () {
		Destroy (Instantiate (Resources.Load ("Effects/BrickExplosionEffect"), transform.position, Quaternion.identity), 2f);
	}

	// Runs once: the building stops taking hits, explodes and sinks, and is gone after 5 seconds.
	public void OnDeath () {
		if (fallen)
			return;
		fallen = true;
		foreach (Collider part in GetComponents<Collider> ())
			part.enabled = false;
		Instantiate (Resources.Load ("Effects/Explosion"), transform.position, Quaternion.identity);
		SingeltonBase<SoundManager>.Instance.playOtherSound (10);
		Destroy (gameObject, 5f);
	}
}
