using UnityEngine;

/// <summary>
/// On-screen stick (tag Joystick). position is how far the first touch has been dragged from
/// where it began, divided by radius, each axis clamped to -1..1. It goes back to zero when the
/// touch ends and while the stick is switched off.
/// </summary>
public class EasyMobileJoystick : MonoBehaviour {

	public Vector2 position;
	public float radius = 100f;	// drag in pixels for a full stick

	Vector2 origin;
	bool held;

	void Update () {
		if (Input.touchCount == 0) {
			Release ();
			return;
		}
		Touch touch = Input.GetTouch (0);
		if (touch.phase == TouchPhase.Ended) {
			Release ();
			return;
		}
		// A touch first seen already moving began where it was before this frame's move.
		if (touch.phase == TouchPhase.Began || !held) {
			origin = touch.phase == TouchPhase.Began ? touch.position : touch.position - touch.deltaPosition;
			held = true;
		}
		Vector2 drag = (touch.position - origin) / radius;
		position = new Vector2 (Mathf.Clamp (drag.x, -1f, 1f), Mathf.Clamp (drag.y, -1f, 1f));
	}

	void OnDisable () {
		Release ();
	}

	void Release () {
		position = Vector2.zero;
		held = false;
	}
}
