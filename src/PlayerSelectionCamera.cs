using UnityEngine;

/// <summary>
/// Marker component of the player selection camera; PlayerSelectionListener only looks it up.
/// </summary>
public class PlayerSelectionCamera : MonoBehaviour {
}
