/*
 * Creates the shared cat list once, only while UserPrefs.catData is null, with one Cat per
 * Variables.totalCats numbered from 0 and only cat 0 unlocked.
 */
using UnityEngine;
using System.Collections.Generic;

public class InitializeMermaidData : MonoBehaviour
{
    // Use this for initialization
    void Awake()
    {
        if (UserPrefs.catData == null)
        {
            InitailizeCats();
        }
    }

    private void InitailizeCats()
    {
        UserPrefs.catData = new List<Cat>();
        for (int i = 0; i < Variables.totalCats; i++)
        {
            Cat mermaid = new Cat();
            mermaid.catNo = i;
            if (i == 0)
            {
                mermaid.catUnlocked = true;
            }
            UserPrefs.catData.Add(mermaid);
        }
    }
}
