using UnityEngine;

/// <summary>
/// Moves its object along direction (its own axes) at speed units per second while enabled.
/// </summary>
public class TranslateObject : MonoBehaviour {

	public Vector3 direction = Vector3.forward;
	public float speed = 1f;

	void Update () {
		transform.Translate (direction * speed * Time.deltaTime);
	}
}
