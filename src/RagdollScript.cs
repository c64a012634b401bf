/*
 * Keeps every child Rigidbody kinematic from Start so the Animator drives the body, then on Space
 * makes them physical and turns the Animator off.
 */
using UnityEngine;

public class RagdollScript : MonoBehaviour
{
    void SetKinematic(bool newValue)
    {
        Rigidbody[] bodies = GetComponentsInChildren<Rigidbody>();

        foreach (Rigidbody rb in bodies)
        {
            rb.isKinematic = newValue;
        }
    }

    // Use this for initialization
    void Start()
    {
        SetKinematic(true);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            SetKinematic(false);
            GetComponent<Animator>().enabled =false;
        }
    }
}
