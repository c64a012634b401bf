/*
 * Tracks an NPC's hit points together with a death flag that only reduceHealth recomputes.
 * setCurrentHealth changes the value without touching the flag. A death recorded earlier therefore
 * stays set even if health is raised again.
 */
using UnityEngine;

public class NPCHealth {

    private int totalHealth, currentHealth;
    private bool isDead;

    public NPCHealth(int totalHealth)
    {
        this.totalHealth = totalHealth;
        currentHealth = totalHealth;
        isDead = false;
    }

    public int getTotalHealth()
    {
        return totalHealth;
    }

    public int getCurrentHealth()
    {
        return currentHealth;
    }

    public void setCurrentHealth(int health)
    {
        currentHealth = health;
    }

    public void reduceHealth(int healthDecrement)
    {
        // Health is not clamped. For example, 10 minus 12 leaves -2, and isDead becomes true.
        currentHealth -= healthDecrement;
        isDead = checkDeathStatus();
    }

    public bool getDeathStatus()
    {
        return isDead;
    }

    private bool checkDeathStatus()
    {
        if (currentHealth <= 0)
        {
            return true;
        }
        return false;
    }

}
