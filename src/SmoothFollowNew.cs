using UnityEngine;

namespace UnityStandardAssets.Utility
{
	/// <summary>
	/// Gameplay camera follow (on the main camera): stays distance behind the target and height
	/// above it, swung RotationY degrees around it, easing toward that spot every frame. The
	/// target is the object tagged Player when none is set.
	/// </summary>
	public class SmoothFollowNew : MonoBehaviour
	{
		public Transform target;
		public float distance = 6.62f;
		public float height = 0.84f;
		public float RotationY;
		public bool isFightSequence;
		public float rotationDamping = 3f;
		public float heightDamping = 2f;

		void LateUpdate ()
		{
			if (target == null) {
				GameObject player = GameObject.FindWithTag ("Player");
				if (player == null)
					return;
				target = player.transform;
			}

			// In a fight the camera pulls back so both fighters stay in view.
			float followDistance = isFightSequence ? distance * 1.5f : distance;
			float followHeight = isFightSequence ? height + 1f : height;

			Quaternion wanted = Quaternion.Euler (0f, target.eulerAngles.y + RotationY, 0f);
			Quaternion current = Quaternion.Euler (0f, transform.eulerAngles.y, 0f);
			Quaternion turn = Quaternion.Slerp (current, wanted, rotationDamping * Time.deltaTime);
			float y = Mathf.Lerp (transform.position.y, target.position.y + followHeight, heightDamping * Time.deltaTime);

			Vector3 position = target.position - turn * Vector3.forward * followDistance;
			position.y = y;
			transform.position = position;
			transform.LookAt (target);
		}
	}
}
