/*
 * Provides a private method that deactivates the first Hud-tagged object found.
 */
using UnityEngine;

public class HideHud : MonoBehaviour {

    // Use this for initialization
    void Start () {
    }
	
	private void hidehud () {
        GameObject.FindWithTag("Hud").gameObject.SetActive(false);
    }
}
