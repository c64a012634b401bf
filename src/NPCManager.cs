/*
 * Once at start, finds every collider within 150 units of the Player-tagged object and activates
 * the NPC component on it. NPCs whose object name contains TropicalFishGroup are activated without
 * turning on their animator.
 */
using UnityEngine;

public class NPCManager : MonoBehaviour {

	const float detectionSphereRadius = 150f;
	const string tropicalFishGroup = "TropicalFishGroup";
	// Use this for initialization
	void Start () {
		GameObject playerObject = GameObject.FindWithTag ("Player");

		Collider[] initialOverlapNpcs;

		initialOverlapNpcs = Physics.OverlapSphere (playerObject.transform.position, detectionSphereRadius);

		for ( int x =0; x < initialOverlapNpcs.Length; x ++ ) {
			
			if ( initialOverlapNpcs[x].GetComponent<NPC>() ){
				
				initialOverlapNpcs[x].GetComponent<NPC>().setActiveStatus(true);

				if ( !initialOverlapNpcs[x].name.Contains(tropicalFishGroup)) {
					initialOverlapNpcs[x].GetComponent<NPC>().getNPCAnimation().turnOnAnimator();
				}
			}
		}

	}

}
