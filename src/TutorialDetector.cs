/*
 * Keeps the Radar off for three seconds. On level 0, it flashes an attack prompt for one second
 * the first time an Enemy- or Animal-tagged collider enters this trigger.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialDetector : MonoBehaviour
{
    private  Image AttackButtonImage;

    Text attackNowText;
    int hintShownCount;
    private void Awake()
    {
        hintShownCount = 0;
        FindObjectOfType<Radar>().enabled = false;
        Invoke("EnableRadar",3f);
        // The prompt UI is looked up only on level 0, so OnTriggerEnter must keep its level check
        // to avoid null references.
        if (UserPrefs.currentLevel == 0)
        {
            AttackButtonImage = GameObject.Find("AttackNowImage").GetComponent<Image>();
            attackNowText = GameObject.Find("AttackNowText").GetComponent<Text>();
        }

    }
    void EnableRadar()
    {
        FindObjectOfType<Radar>().enabled = true;
    }
    private void OnTriggerEnter(Collider collide)
    {
        if (UserPrefs.currentLevel == 0&&hintShownCount==0)
        {
            if (collide.gameObject.CompareTag("Enemy") || collide.gameObject.CompareTag("Animal"))
            {
                // Raising the count makes the hint show only once for this object's lifetime.
                hintShownCount += 1;
                AttackButtonImage.enabled = true;
                 attackNowText.enabled = true;
                Invoke("DisableNow", 1f);
            }
        }
    }
    void DisableNow()
    {
        AttackButtonImage.enabled = false;
           attackNowText.enabled = false;
    }
}
