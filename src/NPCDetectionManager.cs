/*
 * Resolves area attacks: AttackTarget collects every collider in a sphere just ahead of this
 * object and reacts by tag. It damages super villains and bosses, stuns or kills enemies, knocks
 * props and vehicles about, and spawns brick effects on buildings. Awake caches the parent's
 * Animator, the Manager-tagged PointsManager and the Player-tagged PlayerAttackController. Start
 * spawns one hit particle system that every later hit moves and replays. STOMP adds up its score
 * in tempScore and posts it once after the loop, while KILL scores each target as it goes;
 * vehicles go to the DestroyCar coroutine, which tears them down over twelve seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NPCDetectionManager : MonoBehaviour
{

    /// <summary>
    /// Hidden from the Inspector; other components, such as the attack buttons, raise and lower it.
    /// </summary>
    [HideInInspector]
    public bool KillIt;
    Animator PlayerAnim;
    PointsManager pointsManager;
    /// <summary>
    /// Running score for one STOMP call, reset at the start of AttackTarget and posted once after
    /// the loop.
    /// </summary>
    int tempScore;
    GameObject manager;
    /// <summary>
    /// The single particle instance created in Start; each hit repositions and replays it instead
    /// of spawning a new one.
    /// </summary>
    ParticleSystem hitEffect;
    /// <summary>
    /// Scratch index for choosing one of the player's hit effect prefabs.
    /// </summary>
    int random_number;
    PlayerAttackController player_attack_controller;
    private void Awake()
    {
        // Needs a parent carrying an Animator.
        PlayerAnim = transform.parent.GetComponent<Animator>();
        // Needs a Manager-tagged object in the scene, otherwise the next line fails on a null
        // reference.
        manager = GameObject.FindWithTag("Manager");
        pointsManager = manager.GetComponent<PointsManager>();
        player_attack_controller = GameObject.FindWithTag("Player").GetComponent<PlayerAttackController>();
    }

    void Start()
    {
        // The effect is spawned once at the origin and only moved when a hit lands.
        GameObject g = Instantiate(Resources.Load("Effects/HitEffect"), Vector3.zero, Quaternion.identity) as GameObject;
        g.transform.eulerAngles = new Vector3(0, 90, 0);
        hitEffect = g.GetComponent<ParticleSystem>();
    }

    public void AttackTarget(Constants.AttackType attackType)
    {
        // Cleared on every call so STOMP totals never carry over between attacks.
        tempScore = 0;
        float radius = 0;
        if (attackType.Equals(Constants.AttackType.HIT)||attackType.Equals(Constants.AttackType.KILL))
        {
            // Melee attacks reach 3 units, and every other attack type reaches 15.
            radius = 3;
        }
        else
        {
            radius = 15;
        }
         // transform.forward has length 1, so the sphere sits one unit ahead: at the origin facing
         // +z the centre is (0,0,1), and a HIT reaches up to z = 4.
         Collider[] colls = Physics.OverlapSphere(transform.position + transform.forward, radius);
        for (int i = 0; i < colls.Length; i++)
        {
                if (colls[i].CompareTag("SuperVillian"))
                {
                    if (attackType.Equals(Constants.AttackType.KILL))
                    {
                        colls[i].GetComponent<NPCSuperVillian>().ReduceHeath(10f);
                        colls[i].GetComponent<Animator>().SetBool("GotHit", true);
                        // The int overload of Random.Range excludes its maximum, so the index
                        // stays within hit_effects.
                        random_number = Random.Range(0, player_attack_controller.hit_effects.Length);
                        // The effect appears at the player's hit position, not at the target, and
                        // is removed after 0.3 seconds.
                        Destroy(Instantiate(player_attack_controller.hit_effects[random_number], player_attack_controller.player_hit_Effect_position.position, Quaternion.identity), 0.3f);
                        // KILL stops the whole scan after the first super villain, so nothing
                        // further in the sphere is handled.
                        break;
                    }
                    else if (attackType.Equals(Constants.AttackType.STOMP))
                    {
                        // STOMP deals three times KILL's damage (30 against 10) and keeps
                        // scanning; HIT has no effect on super villains.
                        colls[i].GetComponent<NPCSuperVillian>().ReduceHeath(30f);
                        colls[i].GetComponent<Animator>().SetBool("GotHit", true);
                        random_number = Random.Range(0, player_attack_controller.hit_effects.Length);
                        Destroy(Instantiate(player_attack_controller.hit_effects[random_number], player_attack_controller.player_hit_Effect_position.position, Quaternion.identity), 0.3f);
                    }
                    
                }
            // Bosses take damage from every attack type; trigger colliders and colliders without a
            // HealthController are skipped.
            if (colls[i].CompareTag("Boss")&&!colls[i].isTrigger&&colls[i].GetComponent<HealthController>()!=null)
            {
                    hitEffect.transform.position = colls[i].transform.position;
                    hitEffect.Play();
                random_number = Random.Range(0, player_attack_controller.hit_effects.Length);
                Destroy(Instantiate(player_attack_controller.hit_effects[random_number], player_attack_controller.player_hit_Effect_position.position, Quaternion.identity), 0.3f);
                colls[i].GetComponent<HealthController>().ReduceHealth();
            }
                // Enemies and the else-if chain below share one branch, so a collider is handled
                // as an enemy, a prop, a vehicle or a building, never as more than one.
                if (colls[i].CompareTag("Enemy")&&!colls[i].isTrigger)
                {
                    // The shared effect is raised one unit above the enemy's origin.
                    hitEffect.transform.position = new Vector3(colls[i].transform.position.x, colls[i].transform.position.y+1, colls[i].transform.position.z);
                    hitEffect.Play();
                    if (colls[i].GetComponent<PerformanceOptimization>()!=null)
                    {
                        colls[i].GetComponent<PerformanceOptimization>().enabled = false;
                    }
                random_number = Random.Range(0, player_attack_controller.hit_effects.Length);
                Destroy(Instantiate(player_attack_controller.hit_effects[random_number], player_attack_controller.player_hit_Effect_position.position, Quaternion.identity), 0.3f);

                // HIT only stuns: it switches off the shooting controllers and plays the hit
                // reaction, so the enemy survives.
                if (attackType.Equals(Constants.AttackType.HIT))    // enable Hit Animations
                    {
                        if (colls[i].GetComponent<ShooterController>() != null)
                        {
                            colls[i].GetComponent<ShooterController>().enabled = false;
                        }
                        if (colls[i].GetComponent<BazookaManController>() != null)
                        {
                            colls[i].GetComponent<BazookaManController>().enabled = false;
                        }
                        // Hit Animation
                        if (colls[i].GetComponent<NPCAnimationController>() != null)
                        {
                            colls[i].GetComponent<NPCAnimationController>().disableAI();
                            colls[i].GetComponent<NPCAnimationController>().playHitAnimation();
                        }
                    
                    }
                    // KILL turns off navigation first, then uses a RagdollSetter if there is one;
                    // otherwise it falls back to the NPCAnimationController death.
                    if (attackType.Equals(Constants.AttackType.KILL)&&colls[i]!=null)
                    {
                       
                        if (colls[i].GetComponent<NavMeshAgent>()!=null) {
                            colls[i].GetComponent<NavMeshAgent>().enabled = false;
                        }
                        if (colls[i].GetComponent<RagdollSetter>() != null)
                        {
                            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.ALIENDEATH2);
                            if (colls[i] == null)
                            {
                                break;
                            }
                            if (colls[i].GetComponent<RagdollSetter>()!=null)
                            {
                                colls[i].GetComponent<RagdollSetter>().Kill();
                            // Ragdoll kills linger for 6 seconds, and animation kills for 4.
                            Destroy(colls[i].gameObject, 6f);
                            }
                            if (colls[i].transform.Find("Floating_Alien_Effect"))
                            {
                                colls[i].transform.Find("Floating_Alien_Effect").gameObject.SetActive(false);
                            }
                            if (colls[i].transform.Find("Fire_Alien_Effect"))
                            {
                                colls[i].transform.Find("Fire_Alien_Effect").gameObject.SetActive(false);
                            }
                            
                        
                    }
                        else if (colls[i].GetComponent<NPCAnimationController>() != null)
                        {
                            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.ALIENDEATH1);
                            if (colls[i].GetComponent<Rigidbody>() != null)
                            {
                                colls[i].GetComponent<Rigidbody>().isKinematic = false;
                                // The combined impulse is 15 against this object's forward axis
                                // plus 10 upward, a magnitude of about 18.
                                colls[i].GetComponent<Rigidbody>().AddForce(-transform.forward * 15f + Vector3.up * 10f, ForceMode.Impulse);
                                colls[i].GetComponent<Rigidbody>().AddTorque(Vector3.up * 10f, ForceMode.Impulse);
                            }
                            if (colls[i].transform.Find("Floating_Alien_Effect"))
                            {
                                colls[i].transform.Find("Floating_Alien_Effect").gameObject.SetActive(false);
                            }
                            if (colls[i].transform.Find("Fire_Alien_Effect"))
                            {
                                colls[i].transform.Find("Fire_Alien_Effect").gameObject.SetActive(false);
                            }
                            // AI is shut down before the death animation so nothing else drives
                            // the body while it plays.
                            colls[i].GetComponent<NPCAnimationController>().disableAI();    // to disable all scripts
                            colls[i].GetComponent<NPCAnimationController>().playDeathAnimation();
                            Destroy(colls[i].gameObject, 4f);
                    }
                        // Fetched again if the cached reference has been lost.
                        if (pointsManager == null)
                        {
                            pointsManager = manager.GetComponent<PointsManager>();
                        }
                        // KILL scores immediately, while STOMP adds to tempScore below.
                        pointsManager.updateScore("human");
                        // Clearing the tag means later attacks no longer match this object, so it
                        // cannot be killed or scored twice.
                        colls[i].tag = "Untagged";
                    // KILL handles only the first enemy it reaches.
                    break;
                }
                // STOMP kills every enemy in the 15-unit sphere and keeps scanning.
                if (attackType.Equals(Constants.AttackType.STOMP))
                    {
                        if (colls[i].GetComponent<RagdollSetter>() != null)
                        {
                            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.ALIENDEATH2);
                            if (colls[i].transform.Find("Floating_Alien_Effect"))
                            {
                                colls[i].transform.Find("Floating_Alien_Effect").gameObject.SetActive(false);
                            }
                            if (colls[i].transform.Find("Fire_Alien_Effect"))
                            {
                                colls[i].transform.Find("Fire_Alien_Effect").gameObject.SetActive(false);
                            }
                            colls[i].GetComponent<RagdollSetter>().Kill();
                            Destroy(colls[i].gameObject, 4f);

                        }
                        else if (colls[i].GetComponent<NPCAnimationController>() != null)
                        {
                            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.ALIENDEATH1);
                            if (colls[i].GetComponent<Rigidbody>() != null)
                            {
                                colls[i].GetComponent<Rigidbody>().isKinematic = false;
                            // STOMP knocks the body back with twice KILL's horizontal impulse (30
                            // against 15) and no upward part.
                            colls[i].GetComponent<Rigidbody>().AddForce(-transform.forward * 30f, ForceMode.Impulse);
                        }

                            if (colls[i].transform.Find("Floating_Alien_Effect"))
                            {
                                colls[i].transform.Find("Floating_Alien_Effect").gameObject.SetActive(false);
                            }
                            if (colls[i].transform.Find("Fire_Alien_Effect"))
                            {
                                colls[i].transform.Find("Fire_Alien_Effect").gameObject.SetActive(false);
                            }
                            colls[i].GetComponent<NPCAnimationController>().disableAI();    // to disable all scripts
                            colls[i].GetComponent<NPCAnimationController>().playDeathAnimation();
                            Destroy(colls[i].gameObject, 4f);
                        }
                        // Enemies with a ShatterScatterScript also break apart as props.
                        if (colls[i].GetComponent<ShatterScatterScript>() != null)
                        {
                            colls[i].GetComponent<ShatterScatterScript>().breakProp();
                        }
                        if (pointsManager == null)
                        {
                            pointsManager = manager.GetComponent<PointsManager>();
                        }
                        // Only added to the total here; UpdateScore at the end posts the sum.
                        tempScore += pointsManager.GetScoreNameBased("human");
                        colls[i].tag = "Untagged";
                    }
                }
                else if (colls[i].CompareTag("Tree") || colls[i].CompareTag("TrafficLights") || colls[i].CompareTag("Lights") || colls[i].CompareTag("Bench") || colls[i].CompareTag("MailBox") || colls[i].CompareTag("Hydrant") || colls[i].CompareTag("Fences") || colls[i].CompareTag("Bush"))
                {
                    if (attackType.Equals(Constants.AttackType.STOMP))
                    {
                        if (colls[i].gameObject.GetComponent<Rigidbody>() == null)
                        {
                            // A Rigidbody is added on demand so static props can be pushed.
                            colls[i].gameObject.AddComponent<Rigidbody>();
                        }
                        if (attackType.Equals(Constants.AttackType.STOMP))
                        {
                            // The score is read from the tag, so this must come before the tag is
                            // cleared below.
                            tempScore += pointsManager.GetScoreTagBased(colls[i].tag);
                        }
                        // Drag 1 slows the pushed prop.
                        colls[i].GetComponent<Rigidbody>().drag = 1;
                        SingeltonBase<SoundManager>.Instance.playOtherSound(8);
                        colls[i].GetComponent<Rigidbody>().AddForce(-transform.forward * 25f, ForceMode.Impulse);
                        colls[i].tag = "Untagged";
                    }
                }
                else if (colls[i].CompareTag("TrafficCar") || colls[i].CompareTag("Tanks") || colls[i].CompareTag("Train"))
                {
                    // Vehicles react to STOMP and KILL but not to HIT.
                    if (attackType.Equals(Constants.AttackType.STOMP) || attackType.Equals(Constants.AttackType.KILL))
                    {
                    if (attackType.Equals(Constants.AttackType.KILL))
                    {
                        random_number = Random.Range(0, player_attack_controller.hit_effects.Length);
                        Destroy(Instantiate(player_attack_controller.hit_effects[random_number], player_attack_controller.player_hit_Effect_position.position, Quaternion.identity), 0.3f);
                    }
                    SingeltonBase<SoundManager>.Instance.playOtherSound(11);
                        SingeltonBase<SoundManager>.Instance.playOtherSound(5);
                        // A Rigidbody is added if missing and made non-kinematic so the impulses
                        // below move it.
                        if (colls[i].gameObject.GetComponent<Rigidbody>() == null)
                        {
                            colls[i].gameObject.AddComponent<Rigidbody>();
                        }
                        colls[i].GetComponent<Rigidbody>().isKinematic = false;
                        colls[i].GetComponent<Rigidbody>().AddForce(transform.up * 10f, ForceMode.Impulse);
                        colls[i].GetComponent<Rigidbody>().AddTorque(transform.right * 20f, ForceMode.Impulse);
                        // The vehicle is lifted by 10, spun by 20 around this object's right axis
                        // and pushed 10 along its forward axis.
                        colls[i].GetComponent<Rigidbody>().AddForce(transform.forward * 10f, ForceMode.Impulse);
                        // Driving logic and navigation are switched off so they do not fight the
                        // physics.
                        if (colls[i].GetComponent<TrafficAI>() != null)
                        {
                            colls[i].GetComponent<TrafficAI>().active = false;
                        }
                        if (colls[i].GetComponent<NPCTank>() != null)
                        {
                            colls[i].GetComponent<NPCTank>().enabled = false;
                        }
                        if (colls[i].GetComponent<NavMeshAgent>() != null)
                        {
                            colls[i].GetComponent<NavMeshAgent>().enabled = false;
                        }
                        // StartCoroutine runs DestroyCar up to its first yield right away, so its
                        // train check reads the tag before the tag is cleared below.
                        StartCoroutine(DestroyCar(colls[i]));
                        if (attackType.Equals(Constants.AttackType.STOMP))
                        {
                            // The tag must still be intact here for the tag-based score lookup.
                            tempScore += pointsManager.GetScoreTagBased(colls[i].tag);
                        }
                        else
                        {
                            pointsManager.updateScoreTagBased(colls[i].tag);
                        }
                        colls[i].tag = "Untagged";
                        if (attackType.Equals(Constants.AttackType.KILL))
                        {
                            // Like enemies, KILL affects only the first vehicle it reaches.
                            break;
                        }
                    }
                }
                else if (colls[i].CompareTag("Building") && attackType.Equals(Constants.AttackType.STOMP))
                {
                    RaycastHit hit;
                    // A radius-1 sphere cast toward the building's centre finds the surface point
                    // where the debris should appear.
                    if (Physics.SphereCast(transform.position, 1, colls[i].transform.position - transform.position, out hit))
                    {
                        // The sound plays for any cast hit, but the brick effect appears only when
                        // the first thing hit is a building.
                        SingeltonBase<SoundManager>.Instance.playOtherSound(10);
                        if (hit.collider.CompareTag("Building"))
                        {
                            Instantiate(Resources.Load("Effects/BrickExplosionEffect"), hit.point, Quaternion.identity);
                        }
                    }
                }
        }
        // STOMP posts its accumulated total in a single update.
        if (attackType.Equals(Constants.AttackType.STOMP))
        {
            pointsManager.UpdateScore(tempScore);
        }
       
    }
    /// <summary>
    /// Tears a knocked-over vehicle down in three steps: it explodes at 4 s, its colliders go off
    /// at 8 s and it is destroyed at 12 s.
    /// </summary>
    IEnumerator DestroyCar(Collider col)
    {
        // Read before the caller clears the tag.
        bool isTrain = col.CompareTag("Train");
        yield return new WaitForSeconds(4f);
        Instantiate(Resources.Load("Effects/Explosion"), col.transform.position, Quaternion.identity);
        // Each child without a Rigidbody gets one so the vehicle falls apart; non-train children
        // also get a BoxCollider.
        for (int i = 0; i < col.gameObject.transform.childCount; i++)
        {
            if (col.transform.GetChild(i).gameObject.GetComponent<Rigidbody>() == null)
            {
                col.transform.GetChild(i).gameObject.AddComponent<Rigidbody>();
                if (!isTrain)
                {
                    col.transform.GetChild(i).gameObject.AddComponent<BoxCollider>();
                }
            }
        }
        yield return new WaitForSeconds(4f);
        if (col != null)
        {
            // The vehicle's own collider is switched off after the pieces have had 4 seconds to
            // scatter.
            col.enabled = false;
        }
        for (int i = 0; i < col.gameObject.transform.childCount; i++)
        {
            // Only non-train children were given BoxColliders, so only those are switched off.
            if (!isTrain)
            {
                col.transform.GetChild(i).gameObject.GetComponent<BoxCollider>().enabled = false;
            }
        }
        yield return new WaitForSeconds(4f);
        if (col != null)
        { 
            Destroy(col.gameObject);

        }
    }
}
