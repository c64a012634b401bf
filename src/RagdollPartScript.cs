/*
 * Handles ragdoll limb collisions with other hierarchies above a relative speed of 4, computing
 * damage as 100 times the rounded speed, so 4.6 gives 500.
 */
using UnityEngine;

public class RagdollPartScript : MonoBehaviour { 

    public StairDismount mainScript; 

     void Start()  
    {
     } 

    void OnCollisionEnter(Collision collision)    
    {
        if (transform.root != collision.transform.root)       
        {
            if (collision.relativeVelocity.magnitude > 4)    
            {
                int damage = 100 * Mathf.RoundToInt(collision.relativeVelocity.magnitude);
            } 
        } 
    } 
} 
