/*
 * Moves a friendly NPC through its rigidbody in three modes. navigate wanders forward while
 * turning steadily, goAway moves forward at escape speed, and followPlayer turns toward the player
 * and then moves at follow speed. setParameters must be called first, because every speed and the
 * turn axis start at zero.
 */
using UnityEngine;

public class NPCAlly : NPC {
    private float casualMoveSpeed;
    private float followMoveSpeed;
    private float escapeMoveSpeed;
    protected float turnSpeed;
    protected Vector3 turnAngle;

    private bool isAnimatorPresent;

    public void setParameters(float casualSpeed, float followSpeed, float escapeSpeed, float turnSpeed) {
        casualMoveSpeed = casualSpeed;
        followMoveSpeed = followSpeed;
        escapeMoveSpeed = escapeSpeed;
        this.turnSpeed = turnSpeed;
        // The turn axis is pure yaw; navigate normalizes it, so turnSpeed alone sets the degrees
        // turned per call.
        this.turnAngle.Set(0f,30.0F,0f);
    }

    public override void navigate() {
        if (isAnimatorPresent) {
            if (!NPCAnim.currentAnimationEquals("IsLocomotion")) {
                NPCAnim.locomotionAnimation();
            }
        }
        // Each call advances speed × deltaTime along forward; for example, a speed of 3 at 0.02 s
        // moves 0.06 units.
        NPCRigidbody.MovePosition(NPCRigidbody.position + NPCTransform.forward * Time.deltaTime * casualMoveSpeed);
        NPCRigidbody.MoveRotation(NPCRigidbody.rotation * Quaternion.Euler(turnAngle.normalized * turnSpeed));
    }

    public void goAway() {
        // Unlike navigate, this always touches the animator, so useAnimator(false) does not skip
        // it here.
        if (!NPCAnim.currentAnimationEquals("IsLocomotion"))
        {
            NPCAnim.locomotionAnimation();
        }
        NPCRigidbody.MovePosition(NPCTransform.position + NPCTransform.forward * Time.deltaTime * escapeMoveSpeed);
    }

    public void followPlayer() {
        if (!NPCAnim.currentAnimationEquals("IsLocomotion"))
        {
            NPCAnim.locomotionAnimation();
        }
        UtilityFunctions.lookAtTarget(NPCTransform, playerTransform, turnSpeed);
        NPCRigidbody.MovePosition(NPCTransform.position + NPCTransform.forward * Time.deltaTime * followMoveSpeed);
    }

    public void useAnimator(bool toggle) {
        isAnimatorPresent = toggle;
    }
}
