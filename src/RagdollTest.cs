/*
 * Turns a character into a ragdoll and throws it. Awake caches the Animator and the first
 * Rigidbody in the hierarchy, then makes all bodies kinematic. Kill ignores collisions between
 * every body and the player, stops the Animator, frees the bodies and kicks rb upward and to a
 * random side. Kill has no guard, so each call repeats the throw.
 */
using UnityEngine;

public class RagdollTest : MonoBehaviour {

	private Animator anim;
	private Rigidbody rb;
	[SerializeField]
	private Transform gun;
	private Collider playerCollider;




	// Use this for initialization
	void Awake () {
		anim = GetComponent<Animator>();

		rb = GetComponentInChildren<Rigidbody>();

		ToggleRagdoll (true);
	}

	public void Kill(){

		ActivateRagdoll ();
	}

	void ActivateRagdoll(){

		playerCollider = GameObject.FindWithTag("Player").GetComponent<Collider>();

		IgnoreCollisionsWithPlayer (playerCollider);
		anim.enabled = false;
		ToggleRagdoll (false);

		// An impulse of 400 up plus a left throw of 200 gives (-200, 400, 0).
		rb.AddForce(Vector3.up * 400f + RandomizeThrow(), ForceMode.Impulse);
	}

	Vector3 RandomizeThrow(){
		int side = Random.Range (0, 2);

		Vector3 pos = Vector3.zero;

		if (side.Equals (0)) {
			pos = Vector3.left;
		} else {
			pos = Vector3.right;
		}

		pos = pos * Random.Range (50.0f, 400.0f);

		return pos;
		
	}

	private void ToggleRagdoll(bool toggle) {
		Rigidbody[] bodies = GetComponentsInChildren<Rigidbody> ();

		for (int i = 0; i < bodies.Length; i ++) {
			bodies [i].GetComponent<Rigidbody> ().isKinematic = toggle;
		}
	}

	private void IgnoreCollisionsWithPlayer(Collider playerCollider){
		Rigidbody[] bodies = GetComponentsInChildren<Rigidbody> ();

		for (int i = 0; i < bodies.Length; i ++) {

			// Each Rigidbody's own collider stops colliding with the player, so the thrown body
			// passes through them.
			Physics.IgnoreCollision(bodies [i].GetComponent<Collider>(),playerCollider);
		}

	}


}
