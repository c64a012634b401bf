using UnityEngine;

/// <summary>
/// Marker component on enemies; the attack and ragdoll scripts switch it off or remove it.
/// </summary>
public class PerformanceOptimization : MonoBehaviour {
}
