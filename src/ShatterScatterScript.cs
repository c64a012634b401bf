using UnityEngine;

/// <summary>
/// A breakable prop: breakProp scatters its child pieces under physics and removes the prop after
/// 5 seconds. Only the first call does anything.
/// </summary>
public class ShatterScatterScript : MonoBehaviour {

	public float scatterForce = 5f;

	bool broken;

	public void breakProp () {
		if (broken)
			return;
		broken = true;
		for (int i = 0; i < transform.childCount; i++) {
			GameObject piece = transform.GetChild (i).gameObject;
			Rigidbody body = piece.GetComponent<Rigidbody> ();
			if (body == null)
				body = piece.AddComponent<Rigidbody> ();
			body.isKinematic = false;
			// Each piece flies up and off in its own random direction.
			Vector3 push = new Vector3 (Random.Range (-1f, 1f), 1f, Random.Range (-1f, 1f));
			body.AddForce (push * scatterForce, ForceMode.Impulse);
		}
		Destroy (gameObject, 5f);
	}
}
