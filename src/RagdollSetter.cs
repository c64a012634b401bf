/*
 * Switches an animated character to a physics ragdoll once. Start makes every child Rigidbody
 * kinematic so the Animator drives the body. Kill disables all child colliders, calls the HUD's
 * setPreyCount, removes the root Rigidbody and calls ActivateRagdoll. ActivateRagdoll stops the
 * Animator, swaps the visible objects, makes the bodies dynamic and throws the pelvis away from
 * the player.
 */
using UnityEngine;

public class RagdollSetter : MonoBehaviour {
	private Animator anim;
	private bool isRagdollActivated;
	[SerializeField]
	private GameObject[] nonRagdollObjects;
	[SerializeField]
	private GameObject ragdollObject;
	[SerializeField]
	private Rigidbody pelvisRagdoll;

	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
		ToggleRagdoll (true);
	}
	
	public void Kill(){
		
		// Repeat calls return here, so the prey count and the throw happen at most once.
		if (isRagdollActivated)
			return;
		
		Collider[] colliders = GetComponentsInChildren<Collider>();
		
		for(int i=0; i< colliders.Length;i++){
			colliders[i].enabled = false;
		}
		
		GameObject.FindGameObjectWithTag ("Hud").GetComponent<EventHandler> ().setPreyCount();
		
		if( GetComponent<Rigidbody>())
			Object.Destroy(GetComponent<Rigidbody>());
		
		isRagdollActivated = true;
		
		ActivateRagdoll ();
	}
	
	void ActivateRagdoll(){
		Transform player = GameObject.FindWithTag("Player").transform;
		Rigidbody pelvisRagdollRigidBody = pelvisRagdoll.GetComponent<Rigidbody>();
		
		if(GetComponent<PerformanceOptimization>())
			Destroy(GetComponent<PerformanceOptimization>());
		
		anim.enabled = false;
		GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
		ragdollObject.SetActive (true);
		for(int i=0; i < nonRagdollObjects.Length; i++) {
			nonRagdollObjects[i].SetActive(false);
		}
		ToggleRagdoll (false);
		// Int Random.Range excludes its maximum, so the impulse is 40 to 49 up plus 200 to 299
		// along the player's facing. Rolls of 45 and 250 with the player facing +Z give (0, 45,
		// 250).
		pelvisRagdoll.AddForce(Vector3.up * Random.Range(40,50) + player.forward * Random.Range(200,300), ForceMode.Impulse);
	}

	/// <summary>
	/// side is 0 or 1, choosing left or right, and is then scaled by a float from 50 to 400. Side 1
	/// with 120 gives (120, 0, 0).
	/// </summary>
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
			// true makes bodies kinematic so animation moves them; false hands them to physics.
			bodies [i].GetComponent<Rigidbody> ().isKinematic = toggle;
		}
	}
	
	private void IgnoreCollisions(){
		Collider[] monsterRagdollObject = ragdollObject.GetComponentsInChildren<Collider> ();
		Collider mainColldier = GameObject.FindWithTag ("Player").GetComponent<Collider>();
		Collider[] myCollider = GetComponents<Collider>();
		Collider boxCollider = null;
		
		// Keeps the last non-trigger collider on this object. The loop below ignores each ragdoll
		// collider against it and against the player's collider.
		for(int i=0; i < myCollider.Length; i++){
			if(!myCollider[i].isTrigger)
				boxCollider = myCollider[i];
		}
		
		for(int i=0; i < monsterRagdollObject.Length; i++){
			Physics.IgnoreCollision(monsterRagdollObject[i].GetComponent<Collider>(),mainColldier);
			Physics.IgnoreCollision(monsterRagdollObject[i].GetComponent<Collider>(),boxCollider);
		}
		
		
	}
	
	
}
