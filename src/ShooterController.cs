using UnityEngine;

/// <summary>
/// Marker component of shooting enemies; a hit switches it off.
/// </summary>
public class ShooterController : MonoBehaviour {
}
