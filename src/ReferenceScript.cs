using UnityEngine;

/// <summary>
/// Shared art references on the "Referrer" prefab (tag Referrer): the cars of the menu street
/// and the UI sprites, looked up by name.
/// </summary>
public class ReferenceScript : MonoBehaviour {

	public GameObject[] menuCars;
	public Sprite[] sprites;

	// Returns the sprite with that name, or null when there is none.
	public Sprite GetSprite (string spriteName) {
		if (sprites == null)
			return null;
		for (int i = 0; i < sprites.Length; i++) {
			if (sprites [i] != null && sprites [i].name == spriteName)
				return sprites [i];
		}
		return null;
	}
}
