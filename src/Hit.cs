/*
 * Entering the hit state clears the idle, walk-back, run, die and attack flags on the animator.
 */
using UnityEngine;

public class Hit : StateMachineBehaviour {
	
	override public void OnStateEnter(Animator animator,AnimatorStateInfo stateInfo, int layerIndex) {
		animator.SetBool("isIdle",false);
		animator.SetBool("isWalkBack",false);
		animator.SetBool("isRun",false);
		animator.SetBool("isDie",false);
		animator.SetBool("isAttack",false);
	}
}
