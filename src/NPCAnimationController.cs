using UnityEngine;
using System.Collections.Generic;
using BehaviorDesigner.Runtime;

/// <summary>
/// Hit and death reactions of an animated enemy, played through NPCAnimation. disableAI stops its
/// movement (NPC scripts, behaviour tree, NavMeshAgent). A hit only stuns, so what was stopped
/// comes back after stunTime unless the enemy dies first.
/// </summary>
public class NPCAnimationController : MonoBehaviour {

	public float stunTime = 2f;

	NPCAnimation npcAnimation;
	List<Behaviour> stopped = new List<Behaviour> ();

	public void disableAI () {
		foreach (NPC npc in GetComponents<NPC> ())
			Stop (npc);
		Stop (GetComponent<BehaviorTree> ());
		Stop (GetComponent<NavMeshAgent> ());
	}

	public void playHitAnimation () {
		if (Anim () != null) {
			Anim ().turnOnAnimator ();
			Anim ().idleAnimation ();
		}
		CancelInvoke ("enableAI");
		Invoke ("enableAI", stunTime);
	}

	public void playDeathAnimation () {
		CancelInvoke ("enableAI");
		stopped.Clear ();
		if (Anim () != null) {
			Anim ().turnOnAnimator ();
			Anim ().deathAnimation ();
		}
	}

	NPCAnimation Anim () {
		if (npcAnimation == null && GetComponentInChildren<Animator> () != null)
			npcAnimation = new NPCAnimation (GetComponentInChildren<Animator> ());
		return npcAnimation;
	}

	void Stop (Behaviour behaviour) {
		if (behaviour != null && behaviour.enabled) {
			behaviour.enabled = false;
			stopped.Add (behaviour);
		}
	}

	void enableAI () {
		foreach (Behaviour behaviour in stopped) {
			if (behaviour != null)
				behaviour.enabled = true;
		}
		stopped.Clear ();
	}
}
