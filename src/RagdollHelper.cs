using UnityEngine;

/// <summary>
/// Switches its character between animation and ragdoll. Setting ragdolled turns the Animator
/// off and lets every body of the rig fall under physics; clearing it does the reverse.
/// </summary>
public class RagdollHelper : MonoBehaviour {

	bool isRagdolled;

	public bool ragdolled {
		get { return isRagdolled; }
		set {
			isRagdolled = value;
			if (GetComponent<Animator> ())
				GetComponent<Animator> ().enabled = !value;
			foreach (Rigidbody body in GetComponentsInChildren<Rigidbody> ())
				body.isKinematic = !value;
		}
	}

	// The rig starts held by the animation (kinematic bodies) unless already ragdolled.
	void Start () {
		ragdolled = isRagdolled;
	}
}
