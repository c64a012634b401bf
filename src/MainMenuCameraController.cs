using UnityEngine;

public class MainMenuCameraController : MonoBehaviour {

    // Use this for initialization
    void Start () {
        // The camera starts moving 3 seconds after the scene loads. This needs a TranslateObject
        // on the same object.
        Invoke("animate", 3f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void animate()
    {
        GetComponent<TranslateObject>().enabled = true;
    }
}
