/*
 * Moves an enemy NPC through the base NPC's transform, rigidbody and animation wrapper. The
 * setters configure speeds, health, the HUD event handler and attack values. navigate and
 * chasePlayer then move the rigidbody each frame while the health object reports the enemy alive.
 * setComponents must run before either movement method, because both read npcHealth.
 */
using UnityEngine;

public class NPCEnemy : NPC  {
    protected EventHandler eventHandler;
    protected NPCHealth npcHealth;

    private float casualMoveSpeed, chaseMoveSpeed, turnSpeed, verticalSinFactor;
    private Vector3 turnAngle;
    
    private int attackDamage;
    protected float attackDuration, attackTimeStamp;

    public virtual void getHit(int damage) { }

    public void setParameters(float casualSpeed, float chaseSpeed)
    {
        casualMoveSpeed = casualSpeed;
        chaseMoveSpeed = chaseSpeed;
        turnSpeed = 1;
        // navigate normalizes this to (0,1,0), so the turn is 1 degree per second about Y. At 60
        // fps that is about 0.0167 degree per frame, whatever length is set here.
        turnAngle.Set(0, 10, 0);
    }

    public void setComponents(int health)
    {
        eventHandler = GameObject.FindWithTag("Hud").GetComponent<EventHandler>();
        npcHealth = new NPCHealth(health);
    }

    public void setAttackAttributes(int attackDamage, float attackInterval)
    {
        this.attackDamage = attackDamage;
        attackDuration = attackInterval;
        // The attack timestamp starts at setup time, so any interval measured from it counts from
        // this call.
        attackTimeStamp = Time.time;
    }

    public void chasePlayer()
    {
        if (!npcHealth.getDeathStatus())
        {
            if (!NPCAnim.currentAnimationEquals("IsLocomotion"))
            {
                NPCAnim.locomotionAnimation();
            }

            // Turns toward the player before stepping forward, so each step follows the updated
            // facing.
            UtilityFunctions.lookAtTarget(NPCTransform, playerTransform, turnSpeed);
            // The step is chaseMoveSpeed times deltaTime. For example, a speed of 6 at 0.02 s per
            // frame moves 0.12 units.
            NPCRigidbody.MovePosition(NPCTransform.position + NPCTransform.forward * Time.deltaTime * chaseMoveSpeed);
        }
    }

    public override void navigate()
    {
        if (!npcHealth.getDeathStatus())
        {
            if (!NPCAnim.currentAnimationEquals("IsLocomotion"))
            {
                NPCAnim.locomotionAnimation();
            }

            NPCRigidbody.MovePosition(NPCTransform.position + NPCTransform.forward * Time.deltaTime * casualMoveSpeed);
            NPCRigidbody.MoveRotation(NPCTransform.rotation * Quaternion.Euler(turnAngle.normalized * Time.deltaTime));
        }
    }

    public void verticalNavigation()
    {
        // Reuses chaseMoveSpeed as the bob height and casualMoveSpeed as the sine rate. The offset
        // is applied per frame without deltaTime scaling.
        NPCTransform.Translate(0, chaseMoveSpeed * Mathf.Sin(Time.time * casualMoveSpeed), 0);
    }

    public void deliverAttack(int playerHitTrigger)
    {
        // Damage is sent before the attack animation plays, and no death check is made here.
        playerObject.GetComponent<Player>().GetHit(attackDamage, playerHitTrigger);
        NPCAnim.attackAnimation();
    }

}
