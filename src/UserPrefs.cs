using UnityEngine;
using System.Collections.Generic;
using Newtonsoft.Json;

/// <summary>
/// The player's saved progress and settings. Save() stores them through PlayerPrefs (arrays and
/// catData as JSON); they are read back the first time the class is used, so they return when the
/// game starts.
/// </summary>
public static class UserPrefs {

	public static int currentLevel;
	public static int currentEpisode = 1;		// 1-based
	public static int playerID;					// chosen character
	public static int currentPlayer;			// chosen skin
	public static List<Cat> catData;

	public static bool isSound = true;
	public static bool isMusic = true;

	public static int totalCoins;
	public static int totalGems;

	public static bool[] playerUnlockArray;		// one per character; character 0 starts unlocked
	// Per episode, the highest unlocked level index: level i is open when i <= that value, so 0
	// opens level 0 only, and adding 1 opens the next level.
	public static int[] unlockLevelsArrays;

	public static bool isIgnoreAds;
	public static bool isFbFan;
	public static bool isTwitterAnnouncer;
	public static bool gemAwardedOnTwitterShare;

	// Not saved: the store's opening screen, and what this device and build offer.
	public static int currentStoreMenuScreen;
	public static bool canRecord;
	public static bool isAmazonBuild;
	public static bool isGoogleSignedIn;

	static UserPrefs () {
		Load ();
	}

	/// <summary>
	/// Reads every saved value; a value never saved keeps its default.
	/// </summary>
	public static void Load () {
		currentLevel = PlayerPrefs.GetInt ("currentLevel", 0);
		currentEpisode = PlayerPrefs.GetInt ("currentEpisode", 1);
		playerID = PlayerPrefs.GetInt ("playerID", 0);
		currentPlayer = PlayerPrefs.GetInt ("currentPlayer", 0);
		isSound = PlayerPrefs.GetInt ("isSound", 1) == 1;
		isMusic = PlayerPrefs.GetInt ("isMusic", 1) == 1;
		totalCoins = PlayerPrefs.GetInt ("totalCoins", 0);
		totalGems = PlayerPrefs.GetInt ("totalGems", 0);
		isIgnoreAds = PlayerPrefs.GetInt ("isIgnoreAds", 0) == 1;
		isFbFan = PlayerPrefs.GetInt ("isFbFan", 0) == 1;
		isTwitterAnnouncer = PlayerPrefs.GetInt ("isTwitterAnnouncer", 0) == 1;
		gemAwardedOnTwitterShare = PlayerPrefs.GetInt ("gemAwardedOnTwitterShare", 0) == 1;

		playerUnlockArray = ReadJson<bool[]> ("playerUnlockArray");
		if (playerUnlockArray == null || playerUnlockArray.Length < Variables.totalCats) {
			playerUnlockArray = new bool[Variables.totalCats];
			playerUnlockArray [0] = true;
		}

		// Three episodes, each starting with level 0 open.
		unlockLevelsArrays = ReadJson<int[]> ("unlockLevelsArrays");
		if (unlockLevelsArrays == null || unlockLevelsArrays.Length < 3) {
			unlockLevelsArrays = new int[3];
		}

		catData = ReadJson<List<Cat>> ("catData");
		if (catData == null || catData.Count < Variables.totalCats) {
			catData = new List<Cat> ();
			for (int i = 0; i < Variables.totalCats; i++) {
				Cat cat = new Cat ();
				cat.catNo = i;
				cat.catUnlocked = (i == 0);
				catData.Add (cat);
			}
		}
	}

	public static void Save () {
		PlayerPrefs.SetInt ("currentLevel", currentLevel);
		PlayerPrefs.SetInt ("currentEpisode", currentEpisode);
		PlayerPrefs.SetInt ("playerID", playerID);
		PlayerPrefs.SetInt ("currentPlayer", currentPlayer);
		PlayerPrefs.SetInt ("isSound", isSound ? 1 : 0);
		PlayerPrefs.SetInt ("isMusic", isMusic ? 1 : 0);
		PlayerPrefs.SetInt ("totalCoins", totalCoins);
		PlayerPrefs.SetInt ("totalGems", totalGems);
		PlayerPrefs.SetInt ("isIgnoreAds", isIgnoreAds ? 1 : 0);
		PlayerPrefs.SetInt ("isFbFan", isFbFan ? 1 : 0);
		PlayerPrefs.SetInt ("isTwitterAnnouncer", isTwitterAnnouncer ? 1 : 0);
		PlayerPrefs.SetInt ("gemAwardedOnTwitterShare", gemAwardedOnTwitterShare ? 1 : 0);
		PlayerPrefs.SetString ("playerUnlockArray", JsonConvert.SerializeObject (playerUnlockArray));
		PlayerPrefs.SetString ("unlockLevelsArrays", JsonConvert.SerializeObject (unlockLevelsArrays));
		PlayerPrefs.SetString ("catData", JsonConvert.SerializeObject (catData));
		PlayerPrefs.Save ();
	}

	// The saved JSON under key, or the type's default when nothing (or nothing readable) is saved.
	static T ReadJson<T> (string key) {
		string json = PlayerPrefs.GetString (key, "");
		if (json == "") {
			return default(T);
		}
		try {
			return JsonConvert.DeserializeObject<T> (json);
		} catch (JsonException) {
			Debug.Log ("UserPrefs: unreadable " + key + ", using the default");
			return default(T);
		}
	}
}
