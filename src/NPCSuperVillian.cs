/*
 * Drives a melee enemy that reacts to its distance from the Player-tagged object each frame.
 * Between AttackEyeRange and movementEyeRange, it runs toward its target on the NavMesh. Inside
 * AttackEyeRange, it attacks on a 3-second cooldown and shows its health on the HUD bar. Start
 * caches objects found by the tags Player, Hud and Manager, plus the child hit_effect_transform.
 * PlayerGotHitAnimAndDecreaseHealth applies damage to the player, and ReduceHeath applies damage
 * to this enemy.
 */
using UnityEngine;


public class NPCSuperVillian : MonoBehaviour {
	float totalHealth;
	public float movementEyeRange = 100.0f;
	public float AttackEyeRange = 4.0f;
	public float health = 100.0f;
	NavMeshAgent navmeshAgent;
	Animator animator;

	Rigidbody rigidbody;

	Transform player;
	PlayerController player_controller;
	HealthController player_health_controller;
	RagdollObjectRefrence ragdoll_object_reference;
	EventHandler event_handler;
	PointsManager points_manager;

	[HideInInspector]public Transform target;
	Transform hit_effect_transform;

    /*Required object for Attack Eye and Movement eye*/
    public GameObject[] hit_effects;
	Vector3 difference;
	Quaternion lookAt;
	float attack_time = 0.0f;
	int random_number;
  
    /*Eye Methods*/
    void Start() { 
      // The starting health is kept so the HUD can show current health against the full amount.
      totalHealth = health;
      navmeshAgent = GetComponent<NavMeshAgent>();
      animator = GetComponent<Animator>();
	  player = GameObject.FindWithTag ("Player").transform;
	  player_controller = player.GetComponent<PlayerController>();
	  player_health_controller = player.GetComponent<HealthController>();
	  ragdoll_object_reference = GetComponent<RagdollObjectRefrence>();
      event_handler = GameObject.FindWithTag("Hud").GetComponent<EventHandler>();
	  points_manager = GameObject.FindWithTag("Manager").GetComponent<PointsManager>();
	  hit_effect_transform = transform.FindChild("hit_effect_transform").transform;
    }
    void Update() {
      MovingEye();
      AttackEye();
    }
    void MovingEye() {
      // Both bounds must hold. With the defaults of 100 and 4, a distance of 50 moves the enemy, 3
      // hands over to AttackEye, and 120 does nothing.
      if(Vector3.Distance(transform.position,player.position) < movementEyeRange && Vector3.Distance(transform.position,player.position) > AttackEyeRange){
        // The target is filled only when empty. After that, Movement follows whatever target
        // holds.
        if (!target)
          target = player;
        Movement();
      }
    }


    /*Movement Methods*/
    void Movement() {
	  // isRun is only ever set to true within this class.
	  animator.SetBool ("isRun",true);

      // The agent is re-pointed every frame, so it tracks the target as it moves.
      navmeshAgent.SetDestination(target.position);
    }
    bool DestinationReached() {
      if (Vector3.Distance(navmeshAgent.destination, transform.position) < 1)
      {
        return true;
      }
      return false;
    }

     

  /*Attack Eye and Methods*/
  void AttackEye()
  {
        if (Vector3.Distance(transform.position, player.position) < AttackEyeRange)
        {
            Attack();
            if (event_handler)
            {
                event_handler.enemy_health_bar.SetActive(true);
                // The HUD bar is refreshed only while the player is inside attack range.
                event_handler.UpdateHealthEnemy(health, totalHealth);
            }
        }
        else
        {
            if (event_handler)
                event_handler.enemy_health_bar.SetActive(false);
        }
    }
	void Attack()
	{
		// attack_time starts at 0, so the first attack fires on the first frame in range. The
		// countdown runs only while in range, so time left over carries across visits.
		attack_time -= Time.deltaTime;
		if(attack_time < 0)
		{
			// Snaps to face the player once per attack rather than turning smoothly.
			transform.LookAt(player.position);
			SingletonForScripts<References>.Instance.smooth_follow.isFightSequence = true;
			attack_time = 3.0f;
			animator.SetBool("isAttack",true);
			// Integer Random.Range excludes its maximum, so this yields 0, 1 or 2, which is then
			// sent as the float AttackFactor.
			random_number = Random.Range(0,3);
			animator.SetFloat("AttackFactor",random_number);

		}
	}

  public void PlayerGotHitAnimAndDecreaseHealth(){
	/*Instantiate Blood Splats*/
	if(!player_controller.anim.GetCurrentAnimatorStateInfo(0).IsName("Attack"))
	{
		SingeltonBase<SoundManager>.Instance.playHumanSound(1);
		player_controller.anim.SetBool("GotHit",true);
		// Yields 0 or 1 for the GotHitAnim float.
		int index = Random.Range(0,2);
		player_controller.anim.SetFloat("GotHitAnim",index);
		index = Random.Range(0,hit_effects.Length);
		// A random effect is spawned at the hit point and removed after 0.3 seconds.
		Destroy(Instantiate(hit_effects[index],hit_effect_transform.position,Quaternion.identity),0.3f);
	}

    SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.PUNCHSOUND);
	player_health_controller.ReducePlayerHealth();
  }
  

	public void ReduceHeath(float decrementFactor){
		// For example, health 10 hit for 15 becomes -5, and since -5 + 15 = 10 > 0, the kill
		// branch runs. A following hit for 15 gives -20, and -20 + 15 = -5 fails the check.
		health -= decrementFactor;
		// Runs once, on the hit that takes health down to zero or below.
		if(health <= 0 && health + decrementFactor > 0)
		{
			/*Update Points*/
			points_manager.updateScoreTagBased(transform.tag);
			ragdoll_object_reference.ActivateRagdoll();
		}
	}
  
}
