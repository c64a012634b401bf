/*
 * Spawns the chosen player prefab in Awake, picked by UserPrefs.playerID, and applies skin and
 * frill materials picked by UserPrefs.currentPlayer.
 */
using UnityEngine;

public class PlayerSpawnManager : MonoBehaviour {

	[SerializeField]
	private GameObject[] playerPrefab;
	[SerializeField]
	public Material[] skins;
	public Material[] frill;
	public Material[] hair;
	private SkinnedMeshRenderer skin;
	Material[] playerMaterials;

	void Awake(){
		SpawnPlayer ();
	}

	/// <summary>
	/// Spawns the player.
	/// </summary>
	void SpawnPlayer(){
		
		string playerPrefabName = playerPrefab [UserPrefs.playerID].name;
		
		GameObject playerObj = Instantiate(playerPrefab[UserPrefs.playerID]);
		// Renaming the clone to the prefab's name drops Unity's "(Clone)" suffix.
		playerObj.name = playerPrefabName;

		SkinnedMeshRenderer[] myRenders = playerObj.GetComponentsInChildren<SkinnedMeshRenderer>();

		// Requires the prefab to have at least two SkinnedMeshRenderers. The first gets the skin
		// material and the second the frill material, so both arrays must cover currentPlayer.
		myRenders[0].material = skins[UserPrefs.currentPlayer];
		myRenders[1].material = frill[UserPrefs.currentPlayer];

	}
	/// <summary>
	/// Picks the hair material for the current level.
	/// </summary>
	void Hairs() {
		// The listed levels get hair[1] and all others get hair[0], written to slot 2 of
		// playerMaterials.
		if(UserPrefs.currentLevel == 8 
		   || UserPrefs.currentLevel == 10 
		   || UserPrefs.currentLevel == 12 
		   || UserPrefs.currentLevel == 14 
		   || UserPrefs.currentLevel == 17 
		   || UserPrefs.currentLevel == 20
		   || UserPrefs.currentLevel == 23
		   || UserPrefs.currentLevel == 27
		   || UserPrefs.currentLevel == 31
		   || UserPrefs.currentLevel == 35
		   || UserPrefs.currentLevel == 39
		   ||UserPrefs.currentLevel == 43
		   ||UserPrefs.currentLevel == 47
		   ){
				playerMaterials[2] = hair[1];
			
		}else {
				playerMaterials[2] = hair[0];
		}
	}
}
