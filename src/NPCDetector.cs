using UnityEngine;

/// <summary>
/// Marker component of the player's detection object; the player scripts only look it up.
/// </summary>
public class NPCDetector : MonoBehaviour {
}
