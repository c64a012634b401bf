/// <summary>
/// Saved data of one character: unlock flag, current outfit (-1 = none) and unlocked items.
/// </summary>
[System.Serializable]
public class Cat {

	public int catNo;
	public bool catUnlocked;
	public int currHat = -1;
	public int currGlasses = -1;
	public int currShoes = -1;
	public bool[] unlockedHats = new bool[Variables.totalHats];
	public bool[] unlockedGlasses = new bool[Variables.totalGlasses];
	public bool[] unlockedShoes = new bool[Variables.totalShoes];
}
