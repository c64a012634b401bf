using UnityEngine;

/// <summary>
/// Has no behaviour, since both Unity callbacks are empty.
/// </summary>
public class LionMoveTemp : MonoBehaviour {


    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
