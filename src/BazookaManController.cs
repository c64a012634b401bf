using UnityEngine;

/// <summary>
/// Marker component of bazooka enemies; a hit switches it off.
/// </summary>
public class BazookaManController : MonoBehaviour {
}
