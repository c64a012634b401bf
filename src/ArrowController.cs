/*
 * Points the object this script sits on toward a chosen target each frame, after movement has run.
 * EnableHintArrow scans every Hud-tagged object and keeps the one nearest the player as the
 * target. LateUpdate then turns the arrow to face it, so the arrow does not rotate until a target
 * has been found.
 */
using System.Collections.Generic;
using UnityEngine;

public class ArrowController : MonoBehaviour {
    private GameObject arrow;
    private GameObject currTarget;
    private GameObject player;
    private Rigidbody[] animals;
    private Dictionary<int, string> targets;

    // Use this for initialization
    void Start()
    {
        arrow = gameObject;
        animals = GameObject.FindObjectsOfType<Rigidbody>();
        player = GameObject.FindWithTag("Player");

        targets = new Dictionary<int, string>();
        populateObjectiveDictionary();
    }

    void LateUpdate()
    {
        if (arrow != null)
        {
            if (currTarget != null)
                arrow.transform.LookAt(currTarget.transform.position);
        }
    }

    public void EnableHintArrow(List<int> objectives) {
        // This starting value caps the search, so a Hud object 1000 units or more from the player
        // is never chosen; if none is nearer, currTarget keeps its previous value.
        float closestDistance = 1000f;

        GameObject[] hudObjects = GameObject.FindGameObjectsWithTag("Hud");
        for (int i = 0; i < hudObjects.Length; i++)
        {
            // The player is looked up again if it was not found in Start or has since been
            // destroyed.
            if (!player) {
                player = GameObject.FindWithTag("Player");
            }

            float distance = Vector3.Distance(player.transform.position, hudObjects[i].transform.position);
            if (distance < closestDistance)
            {
                currTarget = hudObjects[i];
                closestDistance = distance;
            }
        }
    }

    public void UpdateArrowTarget()
    {
    }

    public void EnableHintArrow()
    {
    }

    private void populateObjectiveDictionary() {
    }

    private string getObjectiveName(int key) {
        return targets[key];
    }
}
