/*
 * Wakes characters as they enter this trigger and puts them to sleep as they leave it by toggling
 * their BehaviorTree and Animator components. Objects tagged Enemy, Human or People switch on at
 * entry and off at exit; a Boss switches on 2.5 seconds after entering and is not switched off at
 * exit.
 */
using UnityEngine;
using System.Collections;
using BehaviorDesigner.Runtime;
//This script Initializes Behaviour Tree

public class InvokeBehaviorTree : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Enemy")
        {
            other.gameObject.GetComponent<BehaviorTree>().enabled = true;
            other.gameObject.GetComponent<Animator>().enabled = true;
        }

        // Each tag is tested separately rather than with else, but an object carries one tag, so
        // at most one branch runs.
        if (other.gameObject.tag == "Human")
        {
            other.gameObject.GetComponent<BehaviorTree>().enabled = true;
            other.gameObject.GetComponent<Animator>().enabled = true;
        }

        if (other.gameObject.tag == "Boss")
        {
            StartCoroutine(BossTreeActive(other));

        }

        if (other.gameObject.tag == "People")
        {
            other.gameObject.GetComponent<BehaviorTree>().enabled = true;
            other.gameObject.GetComponent<Animator>().enabled = true;
        }

    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Enemy")
        {
            other.gameObject.GetComponent<BehaviorTree>().enabled = false;
            other.gameObject.GetComponent<Animator>().enabled = false;
        }

        if (other.gameObject.tag == "Human")
        {
            other.gameObject.GetComponent<BehaviorTree>().enabled = false;
            other.gameObject.GetComponent<Animator>().enabled = false;
        }

        if (other.gameObject.tag == "People")
        {
            other.gameObject.GetComponent<BehaviorTree>().enabled = false;
            other.gameObject.GetComponent<Animator>().enabled = false;
        }
    }

    /// <summary>
    /// The collider passed in is held across the wait, and both components are enabled together
    /// once it ends.
    /// </summary>
    IEnumerator BossTreeActive(Collider boss)
    {

        yield return new WaitForSeconds(2.5f);
        boss.gameObject.GetComponent<BehaviorTree>().enabled = true;
        boss.gameObject.GetComponent<Animator>().enabled = true;
    }
}
