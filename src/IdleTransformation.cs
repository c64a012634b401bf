/*
 * Bobs the object up and down by 5 units with iTween, each move starting 2.9 seconds after the
 * previous one, until something tagged PlayerDetectionSphere leaves its trigger.
 */
using UnityEngine;

public class IdleTransformation : MonoBehaviour {
	
	private Transform objectTransform;
	private float verticalDisplacement;
	private float displacementTime;
	private bool isActive;
	// Use this for initialization
	void Awake () {
		objectTransform = transform;
		verticalDisplacement = 5f;
		displacementTime = 5f;
		isActive = false;
		moveDown ();
	}
	
	
	void moveDown()
	{
		// The target comes from the position at call time, so each move is relative to wherever
		// the object is then.
		iTween.MoveTo(gameObject, new Vector3(objectTransform.position.x,objectTransform.position.y - verticalDisplacement,objectTransform.position.z), displacementTime);
		
		Invoke ("moveUP", 2.9f);

	}

	void moveUP()
	{
		iTween.MoveTo(gameObject, new Vector3(objectTransform.position.x,objectTransform.position.y + verticalDisplacement,objectTransform.position.z), displacementTime);

		Invoke ("moveDown", 2.9f);
	}

	void OnTriggerEnter(Collider obj)
	{
		if (obj.CompareTag("PlayerDetectionSphere"))
		{
		}
	}

	void OnTriggerExit(Collider obj)
	{
		if (obj.CompareTag("PlayerDetectionSphere"))
		{
			// Cancels the pending Invoke, ending the alternation.
			CancelInvoke();
		}
	}
	
	
}
