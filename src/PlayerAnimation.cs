/*
 * Wraps an Animator and sets its bool parameters in fixed groups, so one call switches the
 * character's state. Each state method sets one flag and clears the others, except RunAnimation,
 * which leaves isIdle set alongside isRun. The two query methods read parameter values, not the
 * state that is currently playing.
 */
using UnityEngine;

public class PlayerAnimation 
{
	Animator playerAnim;
	
	public PlayerAnimation(Animator animator)
	{
		playerAnim = animator;
	}
	
	public bool CurrentAnimationEquals(string animationState)
	{
		// Returns the named bool parameter, so it reports the last value set, not which Animator
		// state is active.
		return playerAnim.GetBool(animationState);
	}

	public float CurrentAnimationBlendEquals(string animationState)
	{
		return playerAnim.GetFloat(animationState);
	}
	
	public void IdleAnimation()
	{
		playerAnim.SetBool ("isIdle", true);
		playerAnim.SetBool ("isWalkBack", false);
		playerAnim.SetBool ("isRun", false);
		playerAnim.SetBool ("getHit", false);
		playerAnim.SetBool ("isDie", false);
		playerAnim.SetBool ("isAttack", false);		
	}
	
	public void RunAnimation()
	{		
		playerAnim.SetBool ("isWalkBack", false);
		playerAnim.SetBool ("isRun", true);
		playerAnim.SetBool ("getHit", false);
		playerAnim.SetBool ("isDie", false);
		playerAnim.SetBool ("isIdle", true);
		playerAnim.SetBool ("isAttack", false);
	}
	
	public void WalkAnimation()
	{
		playerAnim.SetBool ("isWalkBack", true);
		playerAnim.SetBool ("isRun", false);
		playerAnim.SetBool ("getHit", false);
		playerAnim.SetBool ("isDie", false);
		playerAnim.SetBool ("isIdle", false);
		playerAnim.SetBool ("isAttack", false);
	}
	
	public void SwimAnimation()
	{
	}
	
	public void GetHitAnimation()
	{
		playerAnim.SetBool ("getHit", true);
		playerAnim.SetBool ("isWalkBack", false);
		playerAnim.SetBool ("isRun", false);
		playerAnim.SetBool ("isDie", false);
		playerAnim.SetBool ("isIdle", false);
		playerAnim.SetBool ("isAttack", false);
	}
	
	public void DeathAnimation()
	{
		playerAnim.SetBool ("isDie", true);
		playerAnim.SetBool ("isWalkBack", false);
		playerAnim.SetBool ("isRun", false);
		playerAnim.SetBool ("getHit", false);
		playerAnim.SetBool ("isIdle", false);
		playerAnim.SetBool ("isAttack", false);
	}
}
