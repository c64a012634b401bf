using UnityEngine;

/// <summary>
/// Traffic car driver flag; a strike on the car sets active to false.
/// </summary>
public class TrafficAI : MonoBehaviour {

	public bool active = true;
}
