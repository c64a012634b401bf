// Stand-in for Unity's built-in components and assets that keep state for the scripts: Animator (a parameter
// store with a current state name), ParticleSystem, AudioSource, Camera, renderers, materials, RenderSettings,
// Handheld, and the UI (Text, Image, Button, Canvas, CanvasGroup). Nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Sprite : Object { }
	/// <summary>
	/// Every clip lasts a fixed one second here, where Unity gives the clip's real duration, so
	/// AudioSource stops a clip that does not loop after one second of play.
	/// </summary>
	public class AudioClip : Object { public float length = 1; }
	public class RuntimeAnimatorController : Object { }
	public class ScriptableObject : Object { }
	// A script on an animator state (no animator state machine runs here).
	public class StateMachineBehaviour : ScriptableObject
	{
		public virtual void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
	}
	[AttributeUsage (AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage (AttributeTargets.Field)] public class HideInInspector : Attribute { }
	public class Mesh : Object { }
	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Material () { }
		public Material (Material source) { name = source.name; color = source.color; mainTexture = source.mainTexture; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] sharedMaterials = new Material[0];
		public Material sharedMaterial {
			get { return sharedMaterials.Length > 0 ? sharedMaterials [0] : null; }
			set { if (sharedMaterials.Length == 0) sharedMaterials = new Material[1]; sharedMaterials [0] = value; }
		}
		/// <summary>
		/// This returns and sets the shared material itself, unlike Unity, whose material getter
		/// gives the renderer its own copy. A colour change here therefore shows on every renderer
		/// that shares the material.
		/// </summary>
		public Material material { get { return sharedMaterial; } set { sharedMaterial = value; } }
		public Material[] materials { get { return sharedMaterials; } set { sharedMaterials = value; } }
		/// <summary>
		/// The bounds here are a box centred on the position and sized by the world scale, where
		/// Unity uses the mesh's world-space bounds.
		/// </summary>
		public Bounds bounds { get { return new Bounds (transform.position, transform.lossyScale); } }
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }

	public struct AnimatorStateInfo
	{
		internal string state;
		public bool IsName (string name) { return state == name || (state != null && state.EndsWith ("." + name)); }
	}

	// A parameter store; the current state is the last one played or the last trigger set.
	public class Animator : Behaviour
	{
		public RuntimeAnimatorController runtimeAnimatorController;
		public float speed = 1;
		public string currentState = "Idle";
		public string[] states = new string[0];
		Dictionary<string, object> parameters = new Dictionary<string, object> ();
		HashSet<string> triggers = new HashSet<string> ();
		public void SetBool (string name, bool v) { parameters [name] = v; }
		public bool GetBool (string name) { object v; return parameters.TryGetValue (name, out v) && v is bool && (bool)v; }
		public void SetFloat (string name, float v) { parameters [name] = v; }
		public float GetFloat (string name) { object v; return parameters.TryGetValue (name, out v) && v is float ? (float)v : 0; }
		/// <summary>
		/// This also makes the trigger's name the current state, which Unity does only through the
		/// controller's transitions. Unity uses up a trigger when a transition takes it, but here
		/// only ResetTrigger clears it.
		/// </summary>
		public void SetTrigger (string name) { triggers.Add (name); currentState = name; }
		public void ResetTrigger (string name) { triggers.Remove (name); }
		public bool IsTriggerSet (string name) { return triggers.Contains (name); }
		public void Play (string state) { currentState = state; }
		public void Play (string state, int layer) { currentState = state; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layer) { return new AnimatorStateInfo { state = currentState }; }
		/// <summary>
		/// Only "Base Layer" is known here; Unity looks the name up among the controller's layers.
		/// </summary>
		public int GetLayerIndex (string name) { return name == "Base Layer" ? 0 : -1; }
		public bool HasState (int layer, int hash) { return states.Any (s => StringToHash (s) == hash || StringToHash ("Base Layer." + s) == hash); }
		public static int StringToHash (string name)
		{
			unchecked {
				int h = 23;
				foreach (char c in name) h = h * 31 + c;
				return h;
			}
		}
	}

	// An effect placeholder: plays for its duration (forever when looping); nothing is drawn.
	public class ParticleSystem : Component
	{
		public float duration = 1, startRotation, startSize = 1, startSpeed = 1, time;
		public bool loop, playOnAwake = true;
		bool playing;
		public bool isPlaying { get { return playing; } }
		public bool isStopped { get { return !playing; } }
		public void Play () { playing = true; time = 0; }
		public void Play (bool withChildren) { Play (); if (withChildren) foreach (var p in GetComponentsInChildren<ParticleSystem> ()) if (p != this) p.Play (); }
		public void Stop () { playing = false; }
		public void Stop (bool withChildren) { Stop (); if (withChildren) foreach (var p in GetComponentsInChildren<ParticleSystem> ()) p.Stop (); }
		/// <summary>
		/// This does nothing here, unlike Unity, which removes the particles already emitted.
		/// </summary>
		public void Clear () { }
		public bool IsAlive () { return playing; }
		public bool IsAlive (bool withChildren) { return playing; }
		internal override void EngineAwake () { if (playOnAwake) Play (); }
		internal override void EngineFrame (float dt)
		{
			if (!playing) return;
			time += dt;
			if (!loop && time >= duration) playing = false;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public bool mute, loop, playOnAwake = true;
		bool playing;
		float playedFor;
		// The clips heard, for the host and tests to read.
		public List<string> played = new List<string> ();
		public bool isPlaying { get { return playing; } }
		public void Play () { playing = true; playedFor = 0; if (clip != null) played.Add (clip.name); }
		public void Stop () { playing = false; }
		public void PlayOneShot (AudioClip c) { if (c != null) played.Add (c.name); }
		public void PlayOneShot (AudioClip c, float volumeScale) { PlayOneShot (c); }
		internal override void EngineAwake () { if (playOnAwake && clip != null) Play (); }
		internal override void EngineFrame (float dt)
		{
			playedFor += dt;
			if (playing && !loop && clip != null && playedFor >= clip.length) playing = false;
		}
	}

	public class Camera : Behaviour
	{
		public Color backgroundColor = Color.black;
		public static Camera main {
			get {
				var go = GameObject.FindGameObjectsWithTag ("MainCamera").FirstOrDefault (g => g.GetComponent<Camera> () != null);
				return go == null ? null : go.GetComponent<Camera> ();
			}
		}
	}

	public static class RenderSettings
	{
		public static Material skybox;
		public static bool fog;
		public static Color fogColor;
		public static float fogDensity;
	}

	public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }
	public enum FullScreenMovieScalingMode { None, AspectFit, AspectFill, Fill }
	public static class Handheld
	{
		// The movies asked for, for the host and tests to read.
		public static List<string> moviesPlayed = new List<string> ();
		public static bool PlayFullScreenMovie (string path, Color background, FullScreenMovieControlMode control, FullScreenMovieScalingMode scaling)
		{
			moviesPlayed.Add (path);
			Debug.Log ("Handheld.PlayFullScreenMovie " + path);
			return true;
		}
	}

	public class Canvas : Behaviour
	{
		public Camera worldCamera;
	}
	public class CanvasGroup : Component
	{
		public float alpha = 1;
		public bool interactable = true, blocksRaycasts = true;
	}
}

namespace UnityEngine.Events
{
	// A call set in the editor (prefab data): the target script, its method and an optional argument.
	public class PersistentCall
	{
		public Object target;
		public string method;
		public object argument;
	}
	public class UnityEvent
	{
		internal List<PersistentCall> persistentCalls = new List<PersistentCall> ();
		List<Action> listeners = new List<Action> ();
		public void AddPersistentCall (Object target, string method, object argument) { persistentCalls.Add (new PersistentCall { target = target, method = method, argument = argument }); }
		public void AddListener (Action a) { listeners.Add (a); }
		public void Invoke ()
		{
			foreach (var call in persistentCalls.ToArray ())
				if (call.target) Host.Call ((Component)call.target, call.method, call.argument);
			foreach (var a in listeners.ToArray ()) a ();
		}
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour { public Color color = Color.white; }
	public class Text : Graphic { public string text = ""; }
	public class Image : Graphic
	{
		public enum Type { Simple, Sliced, Tiled, Filled }
		public Sprite sprite;
		public Type type;
		float fill = 1;
		public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01 (value); } }
	}
	public class Selectable : Behaviour { public bool interactable = true; }
	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEngine.Events.UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent ();
	}
}
