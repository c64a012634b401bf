using UnityEngine;

/// <summary>
/// Helpers shared by the NPC and rocket scripts.
/// </summary>
public static class UtilityFunctions {

	// Turns self a step toward target each call; the larger turnSpeed, the faster it faces it.
	public static void lookAtTarget (Transform self, Transform target, float turnSpeed) {
		if (self == null || target == null)
			return;
		Vector3 toTarget = target.position - self.position;
		if (toTarget == Vector3.zero)
			return;
		self.rotation = Quaternion.Slerp (self.rotation, Quaternion.LookRotation (toTarget), turnSpeed * Time.deltaTime);
	}
}
