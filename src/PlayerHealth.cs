/*
 * Tracks integer health for a character, starting full. reduceHealth subtracts only while health
 * is above zero, and health can go negative: 3 minus 5 gives -2 and marks the character dead.
 * regenerateHealth and setCurrentHealth leave isDead as it is.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerHealth
{
	 private int currentHealth;
	 private int totalhealth;
	 private bool isDead;
	 public PlayerHealth(int totalhealth){
		 this.totalhealth = totalhealth;
		 currentHealth = totalhealth;
		 isDead = false; 
	 }
	 public int getTotalHealth(){
		 return totalhealth;
	 }
	 public int getCurrentHealth(){
        return currentHealth;
    }
    public void setCurrentHealth(int health){
        currentHealth = health;
    }
    public void reduceHealth(int healthDecrement){
        if(currentHealth > 0){
            currentHealth -= healthDecrement;
            isDead = checkDeathStatus();
        }
        
    }
    /// <summary>
    /// Adds one point per call and stops at totalhealth.
    /// </summary>
    public void regenerateHealth(){
        if(currentHealth < totalhealth){
            currentHealth++;
        }
    }
    public bool getDeathStatus(){
        return isDead;
    }
    

    private bool checkDeathStatus(){
        if(currentHealth <= 0){
            return true;
        }
        return false;
    }

}
