/*
 * A quest NPC that alternates between walking and idling. setParameters starts a repeating timer
 * that flips isMove every walkInterval seconds. navigate reads isMove on each call, either
 * translating forward with the locomotion animation or switching to idle. Each time walking
 * resumes, the object turns by rotationAngle through iTween.
 */
using UnityEngine;

public class NPCQuest : NPC {
    private Vector3 rotationAngle;
    private float casualMoveSpeed;

    protected bool isMove;

    public void setParameters(float moveSpeed, float walkInterval)
    {
        casualMoveSpeed = moveSpeed;
        rotationAngle.Set(0, 0.5f, 0);
        // The method is invoked by name, so renaming changeMoveStatus would silently stop the
        // toggling. isMove starts true, which means the first tick, after walkInterval seconds,
        // switches to idle.
        InvokeRepeating("changeMoveStatus", walkInterval, walkInterval);
        isMove = true;
    }

    public override void navigate()
    {
        if (isMove)
        {
            if (!NPCAnim.currentAnimationEquals("IsLocomotion"))
            {
                NPCAnim.locomotionAnimation();
            }

            // Moves along local Z at casualMoveSpeed units per second, without physics.
            NPCTransform.Translate(0, 0, casualMoveSpeed * Time.deltaTime);
        }
        else
        {
            if (!NPCAnim.currentAnimationEquals("IsIdle"))
            {
                NPCAnim.idleAnimation();
            }
        }
    }

    public virtual void giveChallenge(int areaID)
    { }

    public virtual void acceptChallenge(string obj)
    { }

    public void changeMoveStatus()
    {
        isMove = !isMove;
        if (isMove.Equals(true))
        {
            // iTween's RotateBy counts amounts in full turns, so 0.5 on Y gives a half turn over 1
            // second each time walking starts.
            iTween.RotateBy(NPCObject, rotationAngle,1);
        }
    }

}
