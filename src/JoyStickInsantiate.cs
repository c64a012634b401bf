/*
 * Spawns the Single Joystick prefab where the first touch begins and destroys one object tagged
 * Single Joystick when that touch ends.
 */
using UnityEngine;

public class JoyStickInsantiate : MonoBehaviour
{

    // Update is called once per frame
    void Update()
    {


        if (Input.touchCount > 0)
            if (Input.GetTouch(0).phase == TouchPhase.Began)
                Instantiate(Resources.Load("Single Joystick"), new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, 0), Quaternion.identity);





        if (Input.touchCount > 0)
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                GameObject joyStick = GameObject.FindWithTag("Single Joystick");

                if (joyStick != null)
                {
                    Destroy(joyStick.gameObject);
                }
            }
    }
}
