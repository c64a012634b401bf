/*
 * Tracks hit points for the player and for bosses and reports them to the HUD. The health value
 * present at Start becomes maxHealth, and every change goes to the EventHandler on the object
 * tagged Hud. Hits arrive through collisions and triggers with bullet-tagged objects or through
 * the level-scaled ReduceHealth and ReducePlayerHealth calls; once health is at or below zero, a
 * further hit runs Death, which acts only on the player.
 */
using UnityEngine;

public class HealthController : MonoBehaviour {
	public float health;

	private EventHandler eh;
	public float maxHealth;
	private Animator animator;
	
	// Use this for initialization
	void Start () {
		// Whatever health holds when Start runs becomes the ceiling that FillHealth restores and
		// the HUD bars scale against.
		maxHealth = health;
		if (transform.CompareTag ("Player"))
			animator = GetComponent<Animator> ();
		getHud ();
	}
	
	private void getHud()
	{
		eh = GameObject.FindGameObjectWithTag ("Hud").GetComponent<EventHandler> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnCollisionEnter(Collision collision)
	{
		
		if (collision.gameObject.tag == "Bullet" && gameObject.tag == "Player") 
        {
            if (SingeltonBase<GameManager>.Instance.GetCurrentGameState().Equals(GameManager.GameState.GAMEPLAY))
            {
                SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.PLAYERHITSOUND);
 
            }
			// Damage is subtracted only while health is positive, so the hit that takes health to
			// zero or below does not call Death; the next hit does. For example, 1 health minus
			// 1.8 leaves -0.8, and Death follows on the next bullet.
			if (health > 0) 
			{
                if (transform.CompareTag("Player") && !animator.GetBool("isAttack"))
				{
					animator.SetBool("GotHit",true);
					// The int overload of Random.Range excludes its upper bound, so this picks 0
					// or 1 to choose between the hit animations.
					float GotHitNumber = Random.Range(0,2);
					animator.SetFloat("GotHitAnim",GotHitNumber);
				}
				health-= 1.8f; // this 1.8 is bullet damage, this could be encreased if we create new type of bullet
				
			} else {
				Death();
			}
			eh.UpdateHealth(health,maxHealth);
			
			if(collision.gameObject.name.Contains("Laser") )
			{
				var sparks = (GameObject)Instantiate(Resources.Load("Effects/Sparks"),collision.transform.position,Quaternion.identity);
				Destroy(sparks,2);
			}
			if(collision.gameObject.name.Contains("Alien-Bullet"))
			{
				transform.Find("ElectricBallHitEffect").GetComponent<ParticleSystem>().Play();
			}

			if(collision.gameObject.name.Contains("FireBall"))
			{
				transform.Find("FireBallAfterEffect").GetComponent<ParticleSystem>().Play();
			}

			
		}
		
		if (collision.gameObject.tag == "PlayerBullet") {
			if(gameObject.tag == "Boss") 
			{
				if (health > 0) 
				{
					health-= 1;
					if (transform.CompareTag ("Player"))
						animator.SetBool("GotHit",true);
				} else {
					Death();
				}
				eh.UpdateHealthEnemy(health,maxHealth);
			}
			
			// Any PlayerBullet is destroyed on contact, whether or not this object is a Boss.
			Destroy (collision.gameObject);
		}
		
	}
	
	public void ReduceHealth()
	{
		animator = transform.gameObject.GetComponent<Animator> ();

        float damage = 0;

        // Damage steps up with level: for example, level 12 fails the first test and passes the
        // second, giving 10.
        if (UserPrefs.currentLevel < 9)
        {
            damage = 8;
        }
        else if (UserPrefs.currentLevel < 19)
        {
            damage = 10;
        }
        else if (UserPrefs.currentLevel < 29)
        {
            damage = 13;
        }
        else if (UserPrefs.currentLevel < 39)
        {
            damage = 18;
        }
        else
        {
            damage = 20;
        }
            
        if (health > 0) {
            health -= damage;
        }
        else
        {
            Death();
        }
        eh.UpdateHealthEnemy(health, maxHealth);
	}
	
	public void Death()
	{
		// For any tag other than Player, Death does nothing.
		if (transform.gameObject.tag == "Player") 
		{
			GetComponent<Animator>().SetBool("isIdle",false);
			GetComponent<Animator>().SetBool("isDie",true);
			Debug.Log("Dead");
			Camera.main.GetComponent<GameOverManager>().LevelFail();
		}
	}
	
	public void FillHealth()
	{
		health = maxHealth;
	}
	
	
	
	void OnTriggerEnter(Collider collide)
	{
		if (collide.CompareTag ("Bullet") && gameObject.tag == "Player") 
        {
            
            if (SingeltonBase<GameManager>.Instance.GetCurrentGameState().Equals(GameManager.GameState.GAMEPLAY))
            {
                SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.PLAYERHITSOUND);
 
            }
			if (health > 0) {
				health--;
				if(!animator.GetBool("isAttack"))
				{
					animator.SetBool("GotHit",true);
					float GotHitNumber = Random.Range(0,2);
					animator.SetFloat("GotHitAnim",GotHitNumber);
				}
			} else {
				Death();
			}
			// Unlike the collision path, every bullet trigger spawns sparks at this object's own
			// position and destroys the bullet.
			var sparks = (GameObject)Instantiate(Resources.Load("Effects/Sparks"),transform.position,Quaternion.identity);
			Destroy(sparks,2);
			eh.UpdateHealth(health,maxHealth);
			Destroy(collide.gameObject);
			
		}
	}


	public void ReducePlayerHealth()
	{
        float damage = 0;

        // Level 12 gives 3 here, lower than the 6 for levels 4 to 8.
        if (UserPrefs.currentLevel < 4)
        {
            damage = 3;
        } 
        else if (UserPrefs.currentLevel < 9)
        {
            damage = 6;
        }
        else if (UserPrefs.currentLevel < 19)
        {
            damage = 3;
        }
        else if (UserPrefs.currentLevel < 29)
        {
            damage = 5;
        }
        else if (UserPrefs.currentLevel < 39)
        {
            damage = 6;
        }
        else
        {
            damage = 8;
        }

        if (health > 0)
        {
            health -= damage;
        }
        else
        {
            Death();
        }
        eh.UpdateHealthEnemy(health, maxHealth);
    }

}
