using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Radar on the main camera. ToggleRadar(true) hides it (during the player's spawn) and
/// ToggleRadar(false) shows it again. While shown and enabled it keeps the enemies within range
/// as blips in the player's frame (x to the right, z ahead).
/// </summary>
public class Radar : MonoBehaviour {

	public GameObject radarPanel;	// the radar on the HUD, if the scene has one
	public float range = 60f;
	public string[] enemyTags = { "Enemy", "Tanks", "SuperVillian", "Boss" };

	bool hidden;
	Transform player;
	List<Vector3> blips = new List<Vector3> ();

	public void ToggleRadar (bool hide) {
		hidden = hide;
		ShowPanel (enabled && !hidden);
	}

	void OnEnable () {
		ShowPanel (!hidden);
	}

	void OnDisable () {
		ShowPanel (false);
		blips.Clear ();
	}

	void Update () {
		blips.Clear ();
		if (hidden)
			return;
		if (!player) {
			GameObject playerObject = GameObject.FindWithTag ("Player");
			if (!playerObject)
				return;
			player = playerObject.transform;
		}
		Quaternion toPlayerFrame = Quaternion.Inverse (player.rotation);
		foreach (string enemyTag in enemyTags) {
			foreach (GameObject enemy in GameObject.FindGameObjectsWithTag (enemyTag)) {
				Vector3 offset = enemy.transform.position - player.position;
				if (offset.magnitude <= range)
					blips.Add (toPlayerFrame * offset);
			}
		}
	}

	void ShowPanel (bool show) {
		if (radarPanel)
			radarPanel.SetActive (show);
	}
}
