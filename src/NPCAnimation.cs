/*
 * Wraps an Animator so NPC code can drive it through named bool, float and trigger parameters.
 * Most state methods set IsIdle, IsLocomotion and IsAttack together, so one call switches state.
 * currentAnimationEquals reads a bool parameter back, and the NPC classes use it to skip switching
 * into a state they already hold.
 */
using UnityEngine;

public class NPCAnimation {

    private Animator NPCAnim;

    public NPCAnimation(Animator animator)
    {
        NPCAnim = animator;
    }

    public void turnOnAnimator()
    {
        NPCAnim.enabled = true;
    }

    public void turnOffAnimator()
    {
        NPCAnim.enabled = false;
    }

    /// <summary>
    /// Returns the value of the named bool parameter, not the name of the state that is playing.
    /// </summary>
    public bool currentAnimationEquals(string animationState)
    {
        return NPCAnim.GetBool(animationState);
    }

    public float currentAnimationBlendEquals(string animationState)
    {
        return NPCAnim.GetFloat(animationState);
    }

    public void idleAnimation()
    {
        NPCAnim.SetBool("IsIdle", true);
        NPCAnim.SetBool("IsLocomotion", false);
        NPCAnim.SetBool("IsAttack", false);
    }

    public void locomotionAnimation()
    {
        NPCAnim.SetBool("IsIdle", false);
        NPCAnim.SetBool("IsLocomotion", true);
        NPCAnim.SetBool("IsAttack", false);
    }

    /// <summary>
    /// Unlike locomotionAnimation, this sets IsMove and leaves IsLocomotion as it was.
    /// </summary>
    public void moveAnimation()
    {
        NPCAnim.SetBool("IsIdle", false);
        NPCAnim.SetBool("IsMove", true);
        NPCAnim.SetBool("IsAttack", false);
    }

    public void setLocomotionSpeed(float speed)
    {
        NPCAnim.SetFloat("Speed", speed);
    }

    public void attackAnimation()
    {
        // A trigger stays set until a transition consumes it, so one call starts at most one
        // attack.
        NPCAnim.SetTrigger("IsAttack");
    }

    public void deathAnimation()
    {
        NPCAnim.SetBool("IsIdle", false);
        NPCAnim.SetBool("IsLocomotion", false);
        NPCAnim.SetBool("IsAttack", false);
        NPCAnim.SetBool("IsDeath", true);
    }

    private bool isAnimationAvailable(string layerName, string animationName)
    {
        // Turns the layer name into its index and the state name into its hash, then asks whether
        // that layer holds such a state.
        return NPCAnim.HasState(NPCAnim.GetLayerIndex(layerName), Animator.StringToHash(animationName));
    }

}
