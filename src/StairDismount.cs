/*
 * In Start, gives each child Rigidbody a RagdollPartScript that points back here; ragdollbutton
 * sets ragdolled on the sibling RagdollHelper.
 */
using UnityEngine;
public class StairDismount : MonoBehaviour
{
     float impactEndTime = 0;  
    Rigidbody impactTarget = null;
    Vector3 impact = Vector3.zero; void Start() { Rigidbody[] rigidbodies = GetComponentsInChildren<Rigidbody>(); foreach (Rigidbody rigidbody in rigidbodies) { RagdollPartScript ragdollPart = rigidbody.gameObject.AddComponent<RagdollPartScript>(); ragdollPart.mainScript = this; } }
    public void ragdollbutton()
    {
        RagdollHelper helper = GetComponent<RagdollHelper>();
        helper.ragdolled = true;

    }
}
