using UnityEngine;

/// <summary>
/// Unity calls OnCollisionEnter only when one of the two objects has a non-kinematic Rigidbody.
/// </summary>
public class RigidbodyDisabler : MonoBehaviour
{
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{

	}

    void OnCollisionEnter(Collision collide)
    {
      

    }
}
