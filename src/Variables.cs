/// <summary>
/// Game-wide flags and counts shared by the scripts. They are static, so they survive scene loads.
/// </summary>
public static class Variables {

	public enum VideoAdReward { REVIVE, LEVEL_UNLOCK, FREE_COINS }

	// Points scored in the current level (reset by PointsManager when a level starts).
	public static int points;

	public static bool isAttack;
	public static bool isLevelComplete;
	public static bool isLevelFail;
	public static bool hasPlayerMoved;
	public static bool isPlayerHealthBarShowing;
	public static bool isEnemyHealthBarShowing;

	// Length of a menu fade, in seconds; menu switches wait this long.
	public static float fadding_time = 0.5f;

	// Characters and outfit items (OutfitManager holds five of each item).
	public static int totalCats = 3;
	public static int totalHats = 5;
	public static int totalGlasses = 5;
	public static int totalShoes = 5;

	// Set once an item has been chosen in the outfit screen; gameplay shows it on the player.
	public static bool isHatOn;
	public static bool isGlassesOn;
	public static bool isShoesOn;

	// The reward the rewarded video being asked for would grant.
	public static VideoAdReward videoAdRewardType;
}
