using UnityEngine;

/// <summary>
/// Single instance: Instance is the T in the scene, or, when there is none, a new GameObject named
/// after T with T added. It lives on across scene loads (MenuManager's loading coroutine resumes in
/// Gameplay); a scene's own copy replaces the one carried over, so that scene's Start runs.
/// </summary>
public class SingeltonBase<T> : MonoBehaviour where T : MonoBehaviour {

	static T instance;

	public static T Instance {
		get {
			// A destroyed instance (left behind by a scene load) compares equal to null.
			if (instance == null) {
				instance = FindObjectOfType<T> ();
				if (instance == null) {
					GameObject obj = new GameObject (typeof(T).Name);
					instance = obj.AddComponent<T> ();
				}
			}
			return instance;
		}
	}

	protected virtual void Awake () {
		if (instance != null && instance != this) {
			Destroy (instance.gameObject);
		}
		instance = this as T;
		DontDestroyOnLoad (gameObject);
	}
}
