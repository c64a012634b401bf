using UnityEngine;

public class destroyAfter : MonoBehaviour {
	public float secondsToDestroy;
	// Use this for initialization
	void Start () {
		// The timer starts at Start. Zero destroys the object at the end of that frame.
		Destroy (this.gameObject, secondsToDestroy);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
