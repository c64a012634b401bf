/*
 * Base class for non-player characters. initializeComponents caches the object's transform, its
 * rigidbody and an NPCAnimation wrapping its Animator, and leaves the NPC inactive. getPlayer
 * caches the Player-tagged transform, and subclasses override navigate for movement.
 */
using UnityEngine;

public class NPC : MonoBehaviour {
    protected GameObject NPCObject;
    protected Transform NPCTransform;
    protected Rigidbody NPCRigidbody;
    protected NPCAnimation NPCAnim;

    protected GameObject playerObject;
    protected Transform playerTransform;

    protected bool isActive;

    public virtual void navigate() { }

    public void initializeComponents() {
        NPCObject = gameObject;
        NPCTransform = transform;
        NPCRigidbody = GetComponent<Rigidbody>();
        // Requires an Animator on the same object for the wrapper to be useful to subclasses.
        NPCAnim = new NPCAnimation(GetComponent<Animator>());
        isActive = false;
    }

    /// <summary>
    /// Must run before any subclass method that reads playerTransform.
    /// </summary>
    public void getPlayer() {
        playerObject = GameObject.FindWithTag("Player");
        playerTransform = playerObject.transform;
    }

    public NPCAnimation getNPCAnimation() {
        return NPCAnim;
    }

    public void setActiveStatus(bool toggle) {
        isActive = toggle;
    }
}
