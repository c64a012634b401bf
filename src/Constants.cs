/// <summary>
/// Fixed game data: the points each level asks for, attack kinds and level kinds.
/// </summary>
public static class Constants {

	public enum AttackType { HIT, KILL, STOMP, Grab }

	public enum LevelType { NORMAL, BOSS_FIGHT }

	public static LevelType currentLevelType = LevelType.NORMAL;

	/// <summary>
	/// Prey target of levels 0 to 47: about half of what LevelConfigurationManager's spawns for the
	/// level are worth in PointsManager (soldier, alien or human 1, tank 3, villain 5). Level 13
	/// spawns nothing, so its 2 points come from the scene's own props and traffic.
	/// </summary>
	public static int[] LevelTargetPoints = new int[] {
		1, 2, 3, 5, 7, 7, 9, 10, 18, 17,		// 0 - 9
		6, 16, 9, 2, 13, 17, 5, 11, 23, 15,		// 10 - 19
		7, 15, 17, 15, 19, 10, 12, 20, 23, 18,	// 20 - 29
		13, 12, 25, 10, 21, 12, 28, 15, 23, 15,	// 30 - 39
		25, 27, 21, 19, 27, 9, 14, 37			// 40 - 47
	};
}
