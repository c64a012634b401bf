/*
 * Drives the gameplay HUD and the player's attack buttons for one level. Awake resets the shared
 * Variables flags and shows UI per UserPrefs.currentLevel; Start then caches the player, its
 * animator, attack controller and three weapon objects. The stomp attack schedules AttackTarget by
 * Invoke, which spawns lightning and has NPCDetectionManager hit targets, while a coroutine
 * refills the special bar before the button works again. Health and prey-count methods write bar
 * fills and the score label, and reaching the level target freezes enemies and, after a second,
 * reports level completion. Obsolete-API warnings are silenced.
 */
#pragma warning disable 0618

using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class EventHandler : MonoBehaviour
{
    // Player
    private GameObject player;

    // Player Detection
	public Text preyCountLabel;

    // Detect grab counter
    private bool insidegrab; 
	
    // Slider Bar
    public Image playerHealthBar;
    public Image enemyHealthBar;
    public Image speical_attack_bar;
    /// <summary>
    /// Fraction added to the player bar by each updateHealthBar call; it is set to 0.3 in Start, so
    /// three calls take an empty bar to 0.9.
    /// </summary>
    private float healthBarIncreaseFactor;
    public Image bloodyScreen;

    // Loading Screen
    public GameObject LoadingImage;

    //Grab
    public GameObject GrabCallOut;

    // Battle Events
    public GameObject Fireball;
    public GameObject Rockrain;
    public GameObject Lightning;

    //Enemy 
    public GameObject enemy_health_bar;
    private ReferenceScript spriteReferences;
    private NPCDetectionManager NPCDetectByCougar;

    //Animator
    private Animator playerAnimator;
    private PlayerAttackController playerAttackController;

    //Thunder Button
    public GameObject thunderButton;

    //Hand Gesture
    public GameObject handGesture;

    public GameObject grab_button;
    public GameObject grab_gesture;

    //enemy script
    private GameObject[] npc_tanks;
    private GameObject[] npc_super_villian;
    private GameObject[] enemy;

    /// <summary>
    /// Filled in Start from the first three PlayerAttackController weapons; StompAttack shows at
    /// most one of them per attack.
    /// </summary>
    private GameObject[] Weapons = new GameObject[3];

    #region Unity Callback Functions

    private void Awake()
    {
        // Puts the game manager into gameplay state and clears flags left from a previous level
        // before any Start runs.
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.GAMEPLAY);
        insidegrab = false;
        Variables.isAttack = false;
        Variables.isLevelFail = false;
        Variables.isLevelComplete = false;
        Variables.hasPlayerMoved = false;
        Variables.isPlayerHealthBarShowing = false;
        Variables.isEnemyHealthBarShowing = false;
        // The loading image stays up until DisbaleAfter2Sec hides it, two seconds after Start.
        LoadingImage.SetActive(true);
        AudioHandler();

        //Hide ThunderButton if not unlocked
        if (UserPrefs.currentLevel >= 2)
        {
            // From level 2 up the thunder button shows, while the hand-gesture hint shows only on
            // level 2 itself.
            if (UserPrefs.currentLevel == 2)
                handGesture.SetActive(true);
            thunderButton.SetActive(true);
        }

        //Grab Button
        if (UserPrefs.currentLevel > 1)
            grab_button.SetActive(true);

        //enemyhealth bar
        enemy_health_bar.SetActive(false);
    }

    private void Start() {
        player = GameObject.FindWithTag("Player");
        // Start needs a Player-tagged object carrying an Animator and a PlayerAttackController;
        // later methods rely on these cached references.
        playerAnimator = player.GetComponent<Animator>();
        playerAttackController = player.GetComponent<PlayerAttackController>();

        //Find NPC ImPactEffect
        NPCDetectByCougar = FindObjectOfType<NPCDetectionManager>();

        //Auto increase health
        healthBarIncreaseFactor = 0.3f;

        // Runs once at start so the label shows the current score and a level already at its
        // target completes at once.
        setPreyCount();
        ReferrerHandler();

        //Find Weapon's Point
        Weapons[0] = player.GetComponent<PlayerAttackController>().Weapons[0];
        Weapons[1] = player.GetComponent<PlayerAttackController>().Weapons[1];
        Weapons[2] = player.GetComponent<PlayerAttackController>().Weapons[2];

        // Invoke looks the method up by name, so renaming DisbaleAfter2Sec would stop the loading
        // screen from hiding.
        Invoke("DisbaleAfter2Sec" ,2.0f);
    }

    public void SimpleAttack()
    {
        // Variables.isAttack blocks a new attack while one is running; ResetAttack clears it.
        if (!Variables.isAttack)
        {
            playerAnimator.SetBool ("isAttack", true);
            playerAnimator.SetBool ("isRun", false);

            // Integer Random.Range(0, 3) gives 0, 1 or 2, which map to an AttackFactor of -1,
            // -0.666 or -0.333.
            float rand = Random.Range(0, 3);
            if (rand == 0)
                rand = -1f;
            else if (rand == 1) 
                rand = -0.666f;
            else 
                rand = -0.333f;
            playerAnimator.SetFloat("AttackFactor", rand);
        }
    }

    public void StompAttack()
    {
        // Pressing the stomp button hides the hand-gesture hint even when the attack is blocked.
        handGesture.SetActive(false);

        if (!Variables.isAttack)
        {
            // The button stays disabled until FillStompAttackBar has refilled the bar from zero.
            thunderButton.GetComponent<Button>().enabled = false;
            speical_attack_bar.fillAmount = 0f;
            StartCoroutine(FillStompAttackBar());

            playerAnimator.SetBool ("isAttack", true);
            playerAnimator.SetBool ("isRun", false);
            // Integer range 0 to 3 picks one of four stomp variants. Each one sets an AttackFactor
            // step (0, 0.333, 0.666 or 1), shows at most one weapon and sets its own lightning
            // delay; for example, case 1 shows weapon 0 and strikes after 3.4 s.
            int rand = Random.Range(0, 4);
            float value = 0;
            switch (rand)
            {
                case 0:
                    value = 0f;
                    Weapons[0].SetActive(false);
                    Weapons[1].SetActive(false);
                    Weapons[2].SetActive(false);
                    Invoke("AttackTarget", 0.6f);
                    break;
                case 1:
                    value = 0.333f;
                    Weapons[0].SetActive(true);
                    Weapons[1].SetActive(false);
                    Weapons[2].SetActive(false);
                    Invoke("AttackTarget" , 3.4f);
                    break;
                case 2:
                    value = 0.666f;
                    Weapons[0].SetActive(false);
                    Weapons[2].SetActive(false);
                    Weapons[1].SetActive(true);
                    Invoke("AttackTarget", 0.6f);
                    break;
                case 3:
                    value = 1f;
                    Weapons[0].SetActive(false);
                    Weapons[1].SetActive(false);
                    Weapons[2].SetActive(true);
                    Invoke("AttackTarget", 1.2f);
                    break;
                default:
                    value = 1f;
                    Invoke("AttackTarget" , 0.6f);
                    break;
            }
            playerAnimator.SetFloat ("AttackFactor", value);
        }
    }

    private IEnumerator FillStompAttackBar()
    {
        // Adds 0.006 every 0.1 s, so an empty bar takes about 167 steps, roughly 16.7 s, to reach
        // 1 and re-enable the thunder button.
        while (speical_attack_bar.fillAmount < 1f)
        {
            yield return new WaitForSeconds(0.1f);
            speical_attack_bar.fillAmount += 0.006f;
        }
        thunderButton.GetComponent<Button>().enabled = true;
    }

    private void AttackTarget()
	{
        // Lightning spawns 15 units above the player, keeping the prefab's own rotation.
        Vector3 spawnPosition = new Vector3(player.transform.position.x, player.transform.position.y + 15, player.transform.position.z);
        Instantiate(Lightning, spawnPosition, Lightning.transform.rotation);

        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.THUNDERSOUND);
        // Damage is dealt through NPCDetectionManager with the stomp attack type, together with
        // the thunder sound.
        NPCDetectByCougar.AttackTarget(Constants.AttackType.STOMP);
	
    }

    private void InstantiateFireBall()
    {
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.PLAYER_FIREBALL);
        // The fireball leaves from the player's child named point, taking its position and facing.
        Transform point = player.transform.Find("point");
        Instantiate(Fireball, point.position, point.rotation);
    }

    public void GrabButton()
    {
        playerAttackController.GrabAttack();
        // On level 1 the grab tutorial gesture is hidden once the button has been used.
        if (UserPrefs.currentLevel.Equals(1))
            grab_gesture.SetActive(false);
    }

    void ResetAttack()
    {
        Variables.isAttack = false;
    }

    #endregion

    #region Player HP Methods
    public void RefillHealth()
    {
        playerHealthBar.fillAmount = 1f;
    }

    private void DisbaleAfter2Sec()
    {
        // Clears the menu's loading flag and turns on the camera's Radar only after the level has
        // had two seconds to settle.
        MenuManager.loadingCalled = false;
        LoadingImage.SetActive(false);
        Camera.main.GetComponent<Radar>().enabled = true;
    }

    public void blinkBloodyScreen()
    {
        // Alpha drops from 0.75 to 0 over about two seconds.
        StartCoroutine(fadeScreen(0.75f, 0.0f, 2.0f));
    }

    private IEnumerator fadeScreen(float startAlpha, float endAlpha, float duration)
    {
        // speed based on duration
        float speed = 1.0f / duration;
        Color tempColor = bloodyScreen.color;

        // startAlpha is lerped to endAlpha until t reaches 1
        for (float t = 0.0f; t < 1.0f; t += Time.deltaTime * speed)
        {
            // Only alpha changes; the image's RGB stays as it was when the fade began.
            tempColor.a = Mathf.Lerp(startAlpha, endAlpha, t);
            bloodyScreen.color = tempColor;    // adjust the alpha of image's color
            yield return new WaitForFixedUpdate();
        }
    }
    #endregion

    #region Enemy Methods

    public void setEnemyHealth(int currentHealth, int totalHealth)
    {
        // Casts before dividing, so 3 of 4 gives 0.75 rather than integer 0.
        enemyHealthBar.fillAmount = (float)currentHealth / (float)totalHealth;
    }

    // used for float values
    public void setEnemyHealth(float currentHealth, float totalHealth)
    {
        // Float overload for fractional health; it computes the same ratio with no cast.
        enemyHealthBar.fillAmount = currentHealth / totalHealth;
    }
    #endregion

    #region User-Defined Functions

    public void OnPauseClick()
    {
        // Plays the click sound and enters pause state in one call, then asks the ad manager to
        // show an ad.
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.PAUSEMENU);
        SingeltonBase<AdsManager>.Instance.DisplayAd();
    }

    public void updateHealthBar()
    {
        // Image clamps fillAmount to the range 0 to 1, so repeated calls stop at a full bar.
        playerHealthBar.fillAmount += healthBarIncreaseFactor;
    }

    // used to increase/decrease health by player
    public void UpdateHealth(float currentHealth, float maxHealth)
    {
        float healthNormalized = currentHealth / maxHealth;
        // Zero or negative health leaves the bar at its last value; for example, 30 of 100 shows
        // 0.3, but 0 of 100 changes nothing.
        if (healthNormalized > 0)
            playerHealthBar.fillAmount = healthNormalized;
    }

    public void StopEverything()
    {
        // Cancels every pending Invoke on this component, including AttackTarget and
        // DisbaleAfter2Sec; running coroutines such as the bar refill keep going.
        CancelInvoke();
    }

    // used to update Enemy ProgressBar Health
    public void UpdateHealthEnemy(float currentHealth, float maxHealth)
    {
        float healthNormalized = currentHealth / maxHealth;


        // Unlike UpdateHealth, zero is written here, so the enemy bar can empty.
        enemyHealthBar.fillAmount = healthNormalized;
    }

    private void AudioHandler()
    {
        // Applies the saved sound and music preferences before switching the sound manager to the
        // gameplay set.
        if (UserPrefs.isSound)
            SingeltonBase<SoundManager>.Instance.UnMuteSound();
        else
            SingeltonBase<SoundManager>.Instance.MuteSound();

        if (UserPrefs.isMusic)
            SingeltonBase<SoundManager>.Instance.UnMuteMusic();
        else
            SingeltonBase<SoundManager>.Instance.MuteMusic();

        SingeltonBase<SoundManager>.Instance.setGameLevelSounds(GameManager.SoundState.GAMEPLAYSOUND);
    }

    private void ReferrerHandler()
    {
        // Reuses a Referrer-tagged object already in the scene; otherwise it creates one from the
        // Resources prefab named Referrer.
        if (GameObject.FindWithTag("Referrer") == null)
        {
            GameObject referrerInstance = (GameObject)Instantiate(Resources.Load("Referrer"));
            spriteReferences = referrerInstance.GetComponent<ReferenceScript>();
        }
        else
        {
            spriteReferences = GameObject.FindWithTag("Referrer").GetComponent<ReferenceScript>();
        }
    }

    public void setPreyCount()
    {
        // Points above the level target are clamped down; with a target of 10, 12 points becomes
        // 10 and the label reads 10 / 10.
        if (Variables.points > Constants.LevelTargetPoints[UserPrefs.currentLevel])
            Variables.points = Constants.LevelTargetPoints[UserPrefs.currentLevel];

       preyCountLabel.text = Variables.points.ToString() + " / " + Constants.LevelTargetPoints[UserPrefs.currentLevel];

       // Reaching the target freezes enemies first, and completion follows after the one-second
       // wait.
       if (Variables.points >= Constants.LevelTargetPoints[UserPrefs.currentLevel])
       {
            DisableEnemy();

            StartCoroutine(InvokeLevelComplete());
       }

       if (UserPrefs.currentLevel.Equals(0))
       {
            // Level 0 hides the attack-now prompt, so both objects must exist under those exact
            // names.
            GameObject.Find("AttackNowImage").GetComponent<Image>().enabled = false;
            GameObject.Find("AttackNowText").GetComponent<Text>().enabled = false;
       }
    }

    private IEnumerator InvokeLevelComplete()
    {
        yield return new WaitForSeconds(1.0f);
        // The animator is fetched again if the cached one is gone.
        if (!playerAnimator)
            playerAnimator = player.GetComponent<Animator>();
        playerAnimator.SetBool ("isRun", false);
        playerAnimator.SetFloat ("RunSpeed", 0f);
        // Reports completion to the first GameOverManager found in the scene.
        GameObject.FindObjectOfType<GameOverManager>().LevelComplete();
    }

    public void DisableEnemy()
    {
        //disable NPC Tank
        npc_tanks = GameObject.FindGameObjectsWithTag("Tanks");
        // Tank AI scripts are disabled, and super villains lose both their animator and their AI
        // script, stopping their animation and behaviour.
        foreach (GameObject tanks in npc_tanks)
        {
            tanks.GetComponent<NPCTank>().enabled = false;
        }
        npc_super_villian = GameObject.FindGameObjectsWithTag("SuperVillian");
        foreach (GameObject superVillian in npc_super_villian)
        {
            superVillian.GetComponent<Animator>().enabled = false;
            superVillian.GetComponent<NPCSuperVillian>().enabled = false;

        }
        enemy = GameObject.FindGameObjectsWithTag("Enemy");
        foreach (GameObject enemies in enemy)
        {
            if (enemies.GetComponent<Animator>())
            {
                // Enemies are matched by name substring, and the first matching branch wins. Each
                // branch clears attack flags only when the animator's base layer is in that type's
                // attack state, so an enemy in any other state is left alone.
                if (enemies.name.Contains("Alien(ChaseCiccio)") || enemies.name.Contains("Alien(Ciccio)") || enemies.name.Contains("Boss(Ciccio)") || enemies.name.Contains("Boss(Ciccio)") || enemies.name.Contains("Boss(Smilzo))") || enemies.name.Contains("Smilzo"))
                {
                    if (enemies.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Shoot"))
                    {
                        enemies.GetComponent<Animator>().SetBool("shoot", false);
                    }
                }
                else if (enemies.name.Contains("Alien(ChaseMam)") || enemies.name.Contains("Boss(Mamalien)") || enemies.name.Contains("Mamalien"))
                {
                    if (enemies.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Puke"))
                    {
                        enemies.GetComponent<Animator>().SetBool("Die", false);
                        enemies.GetComponent<Animator>().SetBool("shoot", false);
                    }
                }
                else if (enemies.name.Contains("Alien(ChaseW)") || enemies.name.Contains("Alien(Wander)"))
                {
                    if (enemies.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("shot"))
                    {
                        enemies.GetComponent<Animator>().SetBool("flight", true);
                        enemies.GetComponent<Animator>().SetBool("shoot", false);
                    }
                }
                else if (enemies.name.Contains("Alien(Dog)") || enemies.name.Contains("Boss(Dog)"))
                {
                    if (enemies.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("fire"))
                    {
                        enemies.GetComponent<Animator>().SetBool("flight", true);
                        enemies.GetComponent<Animator>().SetBool("shoot", false);
                    }
                }
                else if (enemies.name.Contains("RockMan-SuperVillian") || enemies.name.Contains("Boss(Dog)"))
                {
                    // Rock enemies have isAttack cleared whatever state they are in.
                    enemies.GetComponent<Animator>().SetBool("isAttack", false);
                }
            }
            // Every Enemy-tagged object has its behaviour tree switched off, whether or not it has
            // an Animator.
            if (enemies.GetComponent<BehaviorDesigner.Runtime.BehaviorTree>())
            {
                enemies.GetComponent<BehaviorDesigner.Runtime.BehaviorTree>().enabled = false;
            }
        }
    }

    #endregion
}
