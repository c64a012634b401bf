using UnityEngine;
using UnityStandardAssets.Utility;

/// <summary>
/// Scene references other scripts reach through References.Instance.
/// </summary>
public class References : SingletonForScripts<References> {

	[SerializeField]
	SmoothFollowNew smoothFollow;

	// The gameplay camera's follow; the main camera's one when none was set.
	public SmoothFollowNew smooth_follow {
		get {
			if (smoothFollow == null && Camera.main != null)
				smoothFollow = Camera.main.GetComponent<SmoothFollowNew> ();
			return smoothFollow;
		}
	}
}
