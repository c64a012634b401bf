using UnityEngine;
using UnityStandardAssets.Utility;

/// <summary>
/// Turns a beaten super villain into a ragdoll: it stops chasing and animating, every body of
/// its rig falls under physics, the fight ends and the body is removed after 6 seconds. Only the
/// first call does anything.
/// </summary>
public class RagdollObjectRefrence : MonoBehaviour {

	bool isRagdoll;

	public void ActivateRagdoll () {
		if (isRagdoll)
			return;
		isRagdoll = true;

		if (GetComponent<NPCSuperVillian> ())
			GetComponent<NPCSuperVillian> ().enabled = false;
		if (GetComponent<NavMeshAgent> ())
			GetComponent<NavMeshAgent> ().enabled = false;
		if (GetComponent<Animator> ())
			GetComponent<Animator> ().enabled = false;
		foreach (Rigidbody body in GetComponentsInChildren<Rigidbody> ())
			body.isKinematic = false;

		// The villain no longer hides its own health bar, so it is hidden here.
		GameObject hud = GameObject.FindWithTag ("Hud");
		if (hud && hud.GetComponent<EventHandler> () && hud.GetComponent<EventHandler> ().enemy_health_bar)
			hud.GetComponent<EventHandler> ().enemy_health_bar.SetActive (false);
		SmoothFollowNew follow = References.Instance != null ? References.Instance.smooth_follow : null;
		if (follow)
			follow.isFightSequence = false;

		Destroy (gameObject, 6f);
	}
}
