using UnityEngine;

public class MainMenuSeqeunce : MonoBehaviour {
	// Use this for initialization
	
	public  bool move = false;

	public bool isAttacked = false;
	
	void Start () {

		// The walk restarts each time the scene starts and stops when the character reaches its
		// trigger.
		move = true;
		
		isAttacked = false;
		
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
		
	}
	
	
}
