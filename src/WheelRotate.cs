/*
 * Spins the wheel 100 degrees about its local x axis every frame. In scene index 2 it stops once
 * the parent CarMove sets StopCar, and in other scenes it never stops.
 */
using UnityEngine;

public class WheelRotate : MonoBehaviour {

    Rigidbody rig;
    CarMove move;

    void Start()
    {
        rig = GetComponentInParent<Rigidbody>();
        if (Application.loadedLevel == 2)
        {
            move = GetComponentInParent<CarMove>();
        }
        
    }
	// Update is called once per frame
	void Update () {
        if(move)
        {
            if(move.StopCar == false)
                transform.Rotate(100,0,0);
        }
        else
            transform.Rotate(100, 0, 0);

    }
}
