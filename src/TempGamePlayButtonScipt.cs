/*
 * Connects attack buttons to gameplay: each attack sets its bool on the Player-tagged Animator and
 * raises KillIt on the first NPCDetectionManager found. DisableKillIt lowers it one second later.
 */
using UnityEngine;

public class TempGamePlayButtonScipt : MonoBehaviour {
    public Animator anim;
    public NPCDetectionManager NPCDetectByCougar;

    /// <summary>
    /// Overwrites whatever the Inspector assigned.
    /// </summary>
    void Awake() {
        anim = GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>();
        NPCDetectByCougar = FindObjectOfType<NPCDetectionManager>();
}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void JumpAttack()
    {
      
        anim.SetBool("JumpAttack", true);
        NPCDetectByCougar.KillIt = true;
        Invoke("DisableKillIt", 1f);
    }

    public void NormalAttack()
    {
        anim.SetBool("NormalAttack", true);
        NPCDetectByCougar.KillIt = true;
        Invoke("DisableKillIt", 1f);

    }

    void DisableKillIt()
    {
            NPCDetectByCougar.KillIt = false;
    }



}
