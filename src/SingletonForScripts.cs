using UnityEngine;

/// <summary>
/// Instance is the T found in the scene (null when there is none); it is never created.
/// </summary>
public class SingletonForScripts<T> : MonoBehaviour where T : MonoBehaviour {

	static T instance;

	public static T Instance {
		get {
			if (instance == null) {
				instance = FindObjectOfType<T> ();
			}
			return instance;
		}
	}
}
