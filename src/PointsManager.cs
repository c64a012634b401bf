using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Scores what the player wrecks (on the object tagged Manager). Names and tags passed by the
/// attack scripts are looked up in one table; anything not in it scores 0.
/// </summary>
public class PointsManager : MonoBehaviour {

	static readonly Dictionary<string, int> pointsTable = new Dictionary<string, int> {
		// names
		{ "human", 1 },			// any enemy or person killed
		{ "tank", 3 },			// grabbed tank
		// names and tags
		{ "TrafficCar", 2 },
		{ "Train", 5 },
		// tags
		{ "Tanks", 3 },
		{ "SuperVillian", 5 },
		{ "Tree", 1 },
		{ "TrafficLights", 1 },
		{ "Lights", 1 },
		{ "Bench", 1 },
		{ "MailBox", 1 },
		{ "Hydrant", 1 },
		{ "Fences", 1 },
		{ "Bush", 1 }
	};

	// A level starts from 0 points.
	void Awake () {
		Variables.points = 0;
	}

	public int GetScoreNameBased (string name) {
		return Lookup (name);
	}

	public int GetScoreTagBased (string tag) {
		return Lookup (tag);
	}

	public void updateScore (string name) {
		UpdateScore (GetScoreNameBased (name));
	}

	public void updateScoreTagBased (string tag) {
		UpdateScore (GetScoreTagBased (tag));
	}

	/// <summary>
	/// Adds the points and refreshes the Hud's prey count, which also completes the level at its
	/// target.
	/// </summary>
	public void UpdateScore (int score) {
		Variables.points += score;
		GameObject hud = GameObject.FindWithTag ("Hud");
		if (hud != null && hud.GetComponent<EventHandler> () != null) {
			hud.GetComponent<EventHandler> ().setPreyCount ();
		}
	}

	static int Lookup (string key) {
		int score;
		if (key != null && pointsTable.TryGetValue (key, out score)) {
			return score;
		}
		return 0;
	}
}
