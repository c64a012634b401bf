// Stand-in for the Unity engine's object model and frame loop: Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform, coroutines, Invoke, scenes, Time, Input, Application, PlayerPrefs, Debug.
// Unity itself is a host program and is not rebuilt: this plain stand-in runs the game's scripts the way
// Unity does (Awake/OnEnable/Start/Update/FixedUpdate/LateUpdate/OnDisable/OnDestroy called by reflection)
// and the class Host gives a host program the few calls it needs (register and load scenes, step frames,
// set input, deliver an animation event).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objName;
		public virtual string name { get { return objName; } set { objName = value; } }

		static bool IsNull (Object o) { return ReferenceEquals (o, null) || o.destroyed; }
		public static bool operator == (Object a, Object b)
		{
			bool an = IsNull (a), bn = IsNull (b);
			return an || bn ? an && bn : ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return !IsNull (o); }
		public override bool Equals (object o) { return o is Object ? this == (Object)o : o == null && destroyed; }
		public override int GetHashCode () { return base.GetHashCode (); }
		public override string ToString () { return name + " (" + GetType ().Name + ")"; }

		public static Object Instantiate (Object original) { return Host.Clone (original, null, null); }
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) { return Host.Clone (original, position, rotation); }
		public static T Instantiate<T> (T original) where T : Object { return (T)Host.Clone (original, null, null); }
		public static void Destroy (Object obj) { Destroy (obj, 0); }
		public static void Destroy (Object obj, float t) { if (!IsNull (obj)) Host.ScheduleDestroy (obj, t); }
		public static void DontDestroyOnLoad (Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			// This marks the whole root of whatever object is passed. Unity keeps only root
			// objects and their components alive this way, and warns about any other object.
			if (go != null) go.transform.root.gameObject.persistent = true;
		}
		public static T FindObjectOfType<T> () where T : Object { return (T)FindObjectOfType (typeof (T)); }
		public static Object FindObjectOfType (Type t) { return Host.AllComponents (true).FirstOrDefault (c => t.IsInstanceOfType (c)); }
		public static T[] FindObjectsOfType<T> () where T : Object { return Host.AllComponents (true).OfType<T> ().ToArray (); }
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		internal bool activeSelf_ = true, persistent, isPrefab;
		public string tag = "Untagged";
		public int layer;
		public bool isStatic;

		public GameObject () : this ("New Game Object") { }
		public GameObject (string name) : this (name, false) { }
		internal GameObject (string name, bool prefab)
		{
			this.name = name;
			isPrefab = prefab;
			components.Add (new Transform ());
			components [0].gameObject = this;
			if (!prefab)
				Host.roots.Add (this);
		}
		public Transform transform { get { return (Transform)components [0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelf_; } }
		public bool activeInHierarchy {
			get { return !destroyed && activeSelf_ && !isPrefab && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		[Obsolete] public bool active { get { return activeInHierarchy; } set { SetActive (value); } }
		public void SetActive (bool value)
		{
			if (activeSelf_ == value) return;
			bool was = activeInHierarchy;
			activeSelf_ = value;
			if (was && !activeInHierarchy) Host.Deactivate (this);
			else if (!was && activeInHierarchy) Host.Activate (this);
		}
		public bool CompareTag (string t) { return tag == t; }

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }
		public Component AddComponent (Type t)
		{
			Component c = (Component)Activator.CreateInstance (t, true);
			c.gameObject = this;
			components.Add (c);
			if (activeInHierarchy && !Host.building) Host.Wake (c);
			return c;
		}
		public T GetComponent<T> () { return (T)(object)GetComponent (typeof (T)); }
		public Component GetComponent (Type t) { return components.FirstOrDefault (c => !c.destroyed && t.IsInstanceOfType (c)); }
		public Component GetComponent (string type) { return components.FirstOrDefault (c => !c.destroyed && c.GetType ().Name == type); }
		public T[] GetComponents<T> () { return components.Where (c => !c.destroyed).OfType<T> ().ToArray (); }
		public T GetComponentInChildren<T> () { return GetComponentsInChildren<T> ().FirstOrDefault (); }
		public T[] GetComponentsInChildren<T> () { return GetComponentsInChildren<T> (false); }
		public T[] GetComponentsInChildren<T> (bool includeInactive)
		{
			var list = new List<T> ();
			Collect (this, includeInactive, list);
			return list.ToArray ();
		}
		static void Collect<T> (GameObject go, bool inactive, List<T> list)
		{
			if (!inactive && !go.activeInHierarchy && !go.isPrefab) return;
			list.AddRange (go.GetComponents<T> ());
			foreach (Transform child in go.transform.children.ToArray ())
				Collect (child.gameObject, inactive, list);
		}
		public T GetComponentInParent<T> ()
		{
			for (Transform t = transform; t != null; t = t.parent) {
				T c = t.gameObject.GetComponent<T> ();
				if (c != null) return c;
			}
			return default (T);
		}
		public void SendMessage (string method) { SendMessage (method, null); }
		public void SendMessage (string method, object value)
		{
			// When no script has the method, nothing happens here. Unity's default option logs an
			// error when there is no receiver.
			foreach (var mb in GetComponents<MonoBehaviour> ())
				Host.Call (mb, method, value);
		}

		public static GameObject Find (string name)
		{
			if (name.Contains ("/")) {
				string[] parts = name.TrimStart ('/').Split (new [] { '/' }, 2);
				foreach (var root in Host.roots.ToArray ())
					if (root.name == parts [0] && root.activeInHierarchy) {
						Transform t = root.transform.Find (parts [1]);
						if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
					}
				return null;
			}
			return Host.AllObjects ().FirstOrDefault (g => g.name == name);
		}
		public static GameObject FindWithTag (string tag) { return FindGameObjectWithTag (tag); }
		public static GameObject FindGameObjectWithTag (string tag) { return Host.AllObjects ().FirstOrDefault (g => g.tag == tag); }
		public static GameObject[] FindGameObjectsWithTag (string tag) { return Host.AllObjects ().Where (g => g.tag == tag).ToArray (); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public bool CompareTag (string t) { return gameObject.tag == t; }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
		public Component GetComponent (Type t) { return gameObject.GetComponent (t); }
		public Component GetComponent (string t) { return gameObject.GetComponent (t); }
		public T[] GetComponents<T> () { return gameObject.GetComponents<T> (); }
		public T GetComponentInChildren<T> () { return gameObject.GetComponentInChildren<T> (); }
		public T[] GetComponentsInChildren<T> () { return gameObject.GetComponentsInChildren<T> (); }
		public T[] GetComponentsInChildren<T> (bool includeInactive) { return gameObject.GetComponentsInChildren<T> (includeInactive); }
		public T GetComponentInParent<T> () { return gameObject.GetComponentInParent<T> (); }
		public void SendMessage (string method) { gameObject.SendMessage (method); }
		public void SendMessage (string method, object value) { gameObject.SendMessage (method, value); }
		// Engine components that act each fixed step or frame (rigidbody, agent, particles) override these.
		internal virtual void EngineFixedStep (float dt) { }
		internal virtual void EngineFrame (float dt) { }
		internal virtual void EngineAwake () { }
	}

	public class Behaviour : Component
	{
		internal bool enabled_ = true, awoken, started, onEnableCalled;
		public bool enabled {
			get { return enabled_; }
			set {
				if (enabled_ == value) return;
				enabled_ = value;
				if (gameObject != null && gameObject.activeInHierarchy && awoken) {
					if (value) Host.EnableBehaviour (this);
					else Host.DisableBehaviour (this);
				}
			}
		}
	}

	public class Coroutine : YieldInstruction
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal object waitingOn;
		internal float resumeAt;
		internal int yieldedFrame;
		internal bool done;
	}
	public class YieldInstruction { }
	public class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds (float s) { seconds = s; } }
	public class WaitForFixedUpdate : YieldInstruction { }
	public class WaitForEndOfFrame : YieldInstruction { }
	public class AsyncOperation : YieldInstruction
	{
		internal bool done;
		public bool allowSceneActivation = true;
		/// <summary>
		/// Progress jumps from 0.9 straight to 1 when the load is done. In Unity it rises from 0
		/// and stops at 0.9 while activation is held back.
		/// </summary>
		public float progress { get { return done ? 1f : 0.9f; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal List<Coroutine> coroutines = new List<Coroutine> ();

		public Coroutine StartCoroutine (IEnumerator routine) { return Host.StartCoroutine (this, routine); }
		public Coroutine StartCoroutine (string method) { return StartCoroutine ((IEnumerator)Host.Call (this, method, null)); }
		/// <summary>
		/// This stops every coroutine of that method, however it was started. Unity's string
		/// overload stops only coroutines that were started by name.
		/// </summary>
		public void StopCoroutine (string method) { coroutines.Where (c => c.routine.GetType ().Name.Contains ("<" + method + ">")).ToList ().ForEach (c => c.done = true); }
		public void StopCoroutine (IEnumerator routine) { coroutines.Where (c => c.routine == routine).ToList ().ForEach (c => c.done = true); }
		public void StopCoroutine (Coroutine c) { if (c != null) c.done = true; }
		public void StopAllCoroutines () { foreach (var c in coroutines) c.done = true; }
		public void Invoke (string method, float time) { Host.invokes.Add (new Host.Invocation { target = this, method = method, at = Time.time + time, repeat = -1 }); }
		public void InvokeRepeating (string method, float time, float repeatRate) { Host.invokes.Add (new Host.Invocation { target = this, method = method, at = Time.time + time, repeat = repeatRate }); }
		public void CancelInvoke () { Host.invokes.RemoveAll (i => i.target == this); }
		public void CancelInvoke (string method) { Host.invokes.RemoveAll (i => i.target == this && i.method == method); }
		public static void print (object message) { Debug.Log (message); }
	}

	public class Transform : Component, IEnumerable
	{
		internal Vector3 localPos = Vector3.zero, localScl = Vector3.one;
		internal Quaternion localRot = Quaternion.identity;
		internal Transform parentT;
		internal List<Transform> children = new List<Transform> ();

		public Transform parent { get { return parentT; } set { SetParent (value, true); } }
		public void SetParent (Transform p) { SetParent (p, true); }
		public void SetParent (Transform p, bool worldPositionStays)
		{
			Vector3 pos = position; Quaternion rot = rotation;
			bool was = gameObject.activeInHierarchy;
			if (parentT != null) parentT.children.Remove (this);
			else Host.roots.Remove (gameObject);
			parentT = p;
			if (p != null) p.children.Add (this);
			else if (!gameObject.isPrefab) Host.roots.Add (gameObject);
			if (worldPositionStays) { position = pos; rotation = rot; }
			if (was && !gameObject.activeInHierarchy) Host.Deactivate (gameObject);
			else if (!was && gameObject.activeInHierarchy) Host.Activate (gameObject);
		}
		public Transform root { get { return parentT == null ? this : parentT.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild (int i) { return children [i]; }
		public void SetAsFirstSibling () { if (parentT != null) { parentT.children.Remove (this); parentT.children.Insert (0, this); } }
		public IEnumerator GetEnumerator () { return children.ToList ().GetEnumerator (); }
		public Transform Find (string path)
		{
			Transform t = this;
			foreach (string part in path.Split ('/')) {
				t = t.children.FirstOrDefault (c => c.gameObject.name == part);
				if (t == null) return null;
			}
			return t;
		}
		[Obsolete] public Transform FindChild (string path) { return Find (path); }
		public bool IsChildOf (Transform p) { for (Transform t = this; t != null; t = t.parentT) if (t == p) return true; return false; }

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
		public Vector3 localScale { get { return localScl; } set { localScl = value; } }
		public Vector3 localEulerAngles { get { return localRot.eulerAngles; } set { localRot = Quaternion.Euler (value); } }
		public Quaternion rotation {
			get { return parentT == null ? localRot : parentT.rotation * localRot; }
			set { localRot = parentT == null ? value : Quaternion.Inverse (parentT.rotation) * value; }
		}
		public Vector3 position {
			get { return parentT == null ? localPos : parentT.TransformPoint (localPos); }
			set { localPos = parentT == null ? value : parentT.InverseTransformPoint (value); }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler (value); } }
		public Vector3 lossyScale { get { return parentT == null ? localScl : Vector3.Scale (parentT.lossyScale, localScl); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation (value); } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 TransformPoint (Vector3 p) { return position + rotation * Vector3.Scale (lossyScale, p); }
		public Vector3 InverseTransformPoint (Vector3 p)
		{
			Vector3 l = Quaternion.Inverse (rotation) * (p - position), s = lossyScale;
			return new Vector3 (s.x == 0 ? 0 : l.x / s.x, s.y == 0 ? 0 : l.y / s.y, s.z == 0 ? 0 : l.z / s.z);
		}
		public Vector3 TransformDirection (Vector3 d) { return rotation * d; }
		public void Translate (Vector3 d) { Translate (d, Space.Self); }
		public void Translate (float x, float y, float z) { Translate (new Vector3 (x, y, z)); }
		public void Translate (Vector3 d, Space space) { position += space == Space.Self ? rotation * d : d; }
		public void Rotate (Vector3 euler) { Rotate (euler, Space.Self); }
		public void Rotate (float x, float y, float z) { Rotate (new Vector3 (x, y, z)); }
		public void Rotate (Vector3 euler, Space space)
		{
			Quaternion q = Quaternion.Euler (euler);
			rotation = space == Space.Self ? rotation * q : q * rotation;
		}
		public void Rotate (Vector3 axis, float angle) { rotation = rotation * Quaternion.AngleAxis (angle, axis); }
		public void LookAt (Transform target) { LookAt (target.position); }
		public void LookAt (Vector3 p) { if ((p - position).sqrMagnitude > 0) rotation = Quaternion.LookRotation (p - position); }
	}

	public enum Space { World, Self }

	// The engine's side: scene list, objects, lifecycle and the frame loop.
	public static class Host
	{
		internal class Invocation { public MonoBehaviour target; public string method; public float at, repeat; }
		internal static List<GameObject> roots = new List<GameObject> ();
		internal static List<Invocation> invokes = new List<Invocation> ();
		static List<Behaviour> pendingStart = new List<Behaviour> ();
		static List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>> ();
		static List<Coroutine> routines = new List<Coroutine> ();
		static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>> ();
		static Dictionary<KeyValuePair<Type, string>, MethodInfo> methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo> ();
		static int pendingScene = -1;
		static AsyncOperation pendingOp;
		internal static bool building;
		public static int sceneIndex = -1;
		public const float FrameTime = 0.02f;
		public static List<string> openedUrls = new List<string> ();
		public static bool quitRequested;

		// Build settings: a scene is a name and the code that creates its objects.
		public static void RegisterScene (string name, Action build) { scenes.Add (new KeyValuePair<string, Action> (name, build)); }
		public static string SceneName (int index) { return index >= 0 && index < scenes.Count ? scenes [index].Key : ""; }
		public static int SceneIndex (string name) { return scenes.FindIndex (s => s.Key == name); }

		// Clears every object, timer and input, as a fresh start of the player.
		public static void Reset ()
		{
			roots.Clear (); invokes.Clear (); pendingStart.Clear (); pendingDestroy.Clear (); routines.Clear ();
			scenes.Clear (); pendingScene = -1; pendingOp = null; sceneIndex = -1; building = false;
			openedUrls.Clear (); quitRequested = false; Debug.exceptions.Clear ();
			Time.time = 0; Time.timeScale = 1; Time.frameCount = 0;
			Input.Clear ();
			Resources.cache.Clear ();
			Physics.Reset ();
		}

		public static void LoadScene (string name) { LoadScene (SceneIndex (name)); }
		public static void LoadScene (int index)
		{
			if (index < 0 || index >= scenes.Count) { Debug.LogError ("Scene " + index + " is not in the build settings"); return; }
			foreach (var go in roots.ToArray ())
				if (!go.persistent) DestroyNow (go);
			invokes.RemoveAll (i => i.target.destroyed);
			sceneIndex = index;
			building = true;
			var before = new HashSet<GameObject> (roots);
			try { scenes [index].Value (); } finally { building = false; }
			foreach (var go in roots.ToArray ())
				if (!before.Contains (go) && go.activeInHierarchy) Activate (go);
		}
		internal static void RequestScene (int index, AsyncOperation op) { pendingScene = index; pendingOp = op; }

		// Steps the frame loop for the given seconds of unscaled time.
		public static void Step (float seconds)
		{
			int frames = Math.Max (1, (int)Math.Round (seconds / FrameTime));
			for (int i = 0; i < frames; i++) Frame ();
		}

		public static void Frame ()
		{
			float dt = FrameTime * Time.timeScale;
			Time.deltaTime = dt;
			Time.frameCount++;
			// A tap or event the host delivered between frames stands for one handled in the last
			// frame's Update: what it destroyed is gone, and a scene it asked for loaded, before this
			// frame's Starts, as in Unity.
			RunDestroys ();
			RunSceneLoad ();
			RunStarts ();
			if (dt > 0) {
				// Only one FixedUpdate runs per frame, on the same scaled step as Update. Unity
				// runs as many fixed steps as the elapsed time needs, which can be none or several
				// in one frame.
				ForEachBehaviour ("FixedUpdate");
				foreach (var c in AllComponents (false).ToArray ()) if (!c.destroyed) c.EngineFixedStep (dt);
				Physics.Contacts ();
				Resume (r => r.waitingOn is WaitForFixedUpdate);
			}
			Time.time += dt;
			RunStarts ();
			ForEachBehaviour ("Update");
			foreach (var c in AllComponents (false).ToArray ()) if (!c.destroyed) c.EngineFrame (dt);
			RunInvokes ();
			Resume (r => (r.waitingOn == null && r.yieldedFrame < Time.frameCount) || (r.waitingOn is WaitForSeconds && Time.time >= r.resumeAt - 1e-5f)
				|| (r.waitingOn is AsyncOperation && ((AsyncOperation)r.waitingOn).done)
				|| (r.waitingOn is Coroutine && ((Coroutine)r.waitingOn).done));
			ForEachBehaviour ("LateUpdate");
			Resume (r => r.waitingOn is WaitForEndOfFrame);
			Input.EndFrame ();
			RunDestroys ();
		}

		// A scene asked for during a frame (or by a tap between frames) loads before the next frame.
		static void RunSceneLoad ()
		{
			if (pendingScene < 0 || (pendingOp != null && !pendingOp.allowSceneActivation)) return;
			int index = pendingScene;
			AsyncOperation op = pendingOp;
			pendingScene = -1; pendingOp = null;
			LoadScene (index);
			// The whole scene is built in one call, so an async load finishes within a single
			// frame instead of over several frames as in Unity.
			if (op != null) op.done = true;
		}

		// An animation event: the method reaches every script on the object.
		public static void AnimationEvent (GameObject go, string method) { go.SendMessage (method); }

		// The scene's top-level objects, for the host to list.
		public static GameObject[] Roots () { return roots.Where (g => !g.destroyed).ToArray (); }
		// Every active object, parents before children.
		internal static IEnumerable<GameObject> AllObjects ()
		{
			var stack = new Stack<GameObject> (Enumerable.Reverse (roots.ToList ()));
			while (stack.Count > 0) {
				var go = stack.Pop ();
				if (go.destroyed || !go.activeSelf_) continue;
				yield return go;
				for (int i = go.transform.children.Count - 1; i >= 0; i--) stack.Push (go.transform.children [i].gameObject);
			}
		}
		internal static IEnumerable<Component> AllComponents (bool includeDisabled)
		{
			foreach (var go in AllObjects ().ToList ())
				foreach (var c in go.components.ToArray ())
					if (!c.destroyed && (includeDisabled || !(c is Behaviour) || ((Behaviour)c).enabled_))
						yield return c;
		}

		static MethodInfo Method (Type t, string name, bool withArg = false)
		{
			var key = new KeyValuePair<Type, string> (t, name + (withArg ? "/1" : ""));
			MethodInfo m;
			if (!methods.TryGetValue (key, out m)) {
				for (Type k = t; k != null && m == null; k = k.BaseType)
					m = k.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where (x => x.Name == name && x.GetParameters ().Length <= 1).OrderBy (x => Math.Abs (x.GetParameters ().Length - (withArg ? 1 : 0))).FirstOrDefault ();
				methods [key] = m;
			}
			return m;
		}
		internal static bool Has (Component c, string name) { return Method (c.GetType (), name) != null; }
		// Calls a script's method by name, as Unity's messages do; a coroutine method is started.
		internal static object Call (Component c, string name, object arg)
		{
			MethodInfo m = Method (c.GetType (), name, arg != null);
			if (m == null || c.destroyed) return null;
			var ps = m.GetParameters ();
			object result;
			try {
				result = m.Invoke (c, ps.Length == 0 ? null : new [] { arg });
			} catch (TargetInvocationException e) {
				Debug.LogException (e.InnerException);
				return null;
			}
			if (result is IEnumerator && c is MonoBehaviour && IsMessage (name))
				StartCoroutine ((MonoBehaviour)c, (IEnumerator)result);
			return result;
		}
		static bool IsMessage (string name) { return name == "Start" || name.StartsWith ("On"); }

		static void ForEachBehaviour (string message)
		{
			foreach (var c in AllComponents (false).OfType<MonoBehaviour> ().ToArray ())
				if (!c.destroyed && c.started && c.gameObject.activeInHierarchy && c.enabled_ && Has (c, message))
					Call (c, message, null);
		}

		internal static void Wake (Component c)
		{
			Behaviour b = c as Behaviour;
			if (b == null) { c.EngineAwake (); return; }
			if (!b.awoken) {
				b.awoken = true;
				b.EngineAwake ();
				Call (b, "Awake", null);
			}
			if (b.enabled_ && !b.destroyed && b.gameObject.activeInHierarchy) EnableBehaviour (b);
		}
		internal static void EnableBehaviour (Behaviour b)
		{
			if (b.onEnableCalled) return;
			b.onEnableCalled = true;
			Call (b, "OnEnable", null);
			if (!b.started && !pendingStart.Contains (b)) pendingStart.Add (b);
		}
		internal static void DisableBehaviour (Behaviour b)
		{
			if (!b.onEnableCalled) return;
			b.onEnableCalled = false;
			Call (b, "OnDisable", null);
		}
		internal static void Activate (GameObject go)
		{
			foreach (var c in go.components.ToArray ())
				if (!c.destroyed && go.activeInHierarchy) Wake (c);
			foreach (var child in go.transform.children.ToArray ())
				if (child.gameObject.activeSelf_) Activate (child.gameObject);
		}
		internal static void Deactivate (GameObject go)
		{
			foreach (var c in go.components.OfType<Behaviour> ().ToArray ()) {
				DisableBehaviour (c);
				if (c is MonoBehaviour) ((MonoBehaviour)c).StopAllCoroutines ();
			}
			foreach (var child in go.transform.children.ToArray ())
				if (child.gameObject.activeSelf_) Deactivate (child.gameObject);
		}
		static void RunStarts ()
		{
			while (pendingStart.Count > 0) {
				var list = pendingStart.ToArray ();
				pendingStart.Clear ();
				foreach (var b in list)
					if (!b.destroyed && !b.started && b.enabled_ && b.gameObject.activeInHierarchy) {
						b.started = true;
						Call (b, "Start", null);
					} else if (!b.started && !b.destroyed) {
						b.onEnableCalled = b.onEnableCalled && b.enabled_;
					}
			}
		}

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine)
		{
			var co = new Coroutine { routine = routine, owner = owner };
			owner.coroutines.Add (co);
			routines.Add (co);
			Advance (co);
			return co;
		}
		static void Advance (Coroutine co)
		{
			if (co.done) return;
			bool more;
			try { more = co.routine.MoveNext (); } catch (Exception e) { Debug.LogException (e); more = false; }
			if (!more) { co.done = true; co.owner.coroutines.Remove (co); routines.Remove (co); return; }
			object y = co.routine.Current;
			if (y is IEnumerator) y = StartCoroutine (co.owner, (IEnumerator)y);
			co.waitingOn = y;
			co.yieldedFrame = Time.frameCount;
			if (y is WaitForSeconds) co.resumeAt = Time.time + ((WaitForSeconds)y).seconds;
		}
		static void Resume (Func<Coroutine, bool> ready)
		{
			foreach (var co in routines.ToArray ()) {
				if (co.done || co.owner.destroyed) { routines.Remove (co); continue; }
				if (ready (co)) Advance (co);
			}
		}
		static void RunInvokes ()
		{
			foreach (var inv in invokes.OrderBy (i => i.at).ToArray ()) {
				if (!invokes.Contains (inv)) continue;
				if (inv.target.destroyed) { invokes.Remove (inv); continue; }
				if (Time.time < inv.at - 1e-5f) continue;
				if (inv.repeat > 0) inv.at += inv.repeat; else invokes.Remove (inv);
				Call (inv.target, inv.method, null);
			}
		}

		internal static void ScheduleDestroy (Object o, float t) { pendingDestroy.Add (new KeyValuePair<Object, float> (o, Time.time + t)); }
		static void RunDestroys ()
		{
			foreach (var p in pendingDestroy.ToArray ())
				if (Time.time >= p.Value - 1e-5f) {
					pendingDestroy.Remove (p);
					if (!p.Key.destroyed) DestroyNow (p.Key);
				}
		}
		internal static void DestroyNow (Object o)
		{
			GameObject go = o as GameObject;
			if (go == null) {
				Component c = (Component)o;
				if (c is Behaviour && c.gameObject.activeInHierarchy) DisableBehaviour ((Behaviour)c);
				if (c is Behaviour && ((Behaviour)c).awoken) Call (c, "OnDestroy", null);
				c.destroyed = true;
				c.gameObject.components.Remove (c);
				return;
			}
			if (go.activeInHierarchy) Deactivate (go);
			foreach (var g in Subtree (go).ToList ()) {
				foreach (var c in g.components.OfType<Behaviour> ().ToArray ())
					if (c.awoken) Call (c, "OnDestroy", null);
				foreach (var c in g.components) c.destroyed = true;
				g.destroyed = true;
			}
			if (go.transform.parentT != null) go.transform.parentT.children.Remove (go.transform);
			roots.Remove (go);
		}
		static IEnumerable<GameObject> Subtree (GameObject go)
		{
			yield return go;
			foreach (var child in go.transform.children.ToArray ())
				foreach (var g in Subtree (child.gameObject)) yield return g;
		}

		// Instantiate: a deep copy of the object's tree; references inside the tree point at the copies.
		internal static Object Clone (Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object> ();
			GameObject copy = CopyTree (source, null, map);
			copy.name = source.name + "(Clone)";
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			foreach (var pair in map)
				if (pair.Key is Component && !(pair.Key is Transform))
					CopyFields ((Component)pair.Key, (Component)pair.Value, map);
			if (!building && copy.activeInHierarchy) Activate (copy);
			return original is GameObject ? (Object)copy : map [original];
		}
		static GameObject CopyTree (GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			// Made as a prefab object (not listed as a root) and then placed: only the copy's top is a root.
			var go = new GameObject (src.name, true) { isPrefab = false, tag = src.tag, layer = src.layer, activeSelf_ = src.activeSelf_, isStatic = src.isStatic };
			map [src] = go;
			Transform t = go.transform, st = src.transform;
			t.localPos = st.localPos; t.localRot = st.localRot; t.localScl = st.localScl;
			map [st] = t;
			if (parent != null) { t.parentT = parent; parent.children.Add (t); }
			else roots.Add (go);
			foreach (var c in src.components.Skip (1)) {
				if (c.destroyed) continue;
				var nc = (Component)Activator.CreateInstance (c.GetType (), true);
				nc.gameObject = go;
				if (c is Behaviour) ((Behaviour)nc).enabled_ = ((Behaviour)c).enabled_;
				go.components.Add (nc);
				map [c] = nc;
			}
			foreach (var child in st.children)
				CopyTree (child.gameObject, t, map);
			return go;
		}
		static readonly HashSet<Type> engineBases = new HashSet<Type> { typeof (Object), typeof (Component), typeof (Behaviour), typeof (MonoBehaviour) };
		internal static void CopyFields (Component src, Component dst, Dictionary<Object, Object> map)
		{
			// Every field is copied, private and non-serialized ones too, where Unity's
			// Instantiate copies only serialized fields. Fields that are not lists, arrays, engine
			// objects or events, such as a Dictionary, are not copied but shared with the
			// original.
			for (Type k = src.GetType (); k != null && !engineBases.Contains (k); k = k.BaseType)
				foreach (var f in k.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue (dst, Remap (f.GetValue (src), map));
		}
		static object Remap (object v, Dictionary<Object, Object> map)
		{
			if (v is Events.UnityEvent) {
				var e = (Events.UnityEvent)Activator.CreateInstance (v.GetType ());
				foreach (var call in ((Events.UnityEvent)v).persistentCalls)
					e.persistentCalls.Add (new Events.PersistentCall { target = (Object)Remap (call.target, map), method = call.method, argument = Remap (call.argument, map) });
				return e;
			}
			if (v is Object) { Object o; return map.TryGetValue ((Object)v, out o) ? o : v; }
			if (v is Array) {
				var a = (Array)((Array)v).Clone ();
				for (int i = 0; i < a.Length; i++) a.SetValue (Remap (a.GetValue (i), map), i);
				return a;
			}
			if (v is IList && v.GetType ().IsGenericType) {
				var l = (IList)Activator.CreateInstance (v.GetType ());
				foreach (var e in (IList)v) l.Add (Remap (e, map));
				return l;
			}
			return v;
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		/// <summary>
		/// The getter reads the fixed frame step and the setter ignores any value, where setting it
		/// in Unity changes the physics step.
		/// </summary>
		public static float fixedDeltaTime { get { return Host.FrameTime; } set { } }
		public static float timeScale = 1;
		public static int frameCount { get; internal set; }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
		public static void LogWarning (object message) { Console.WriteLine ("Warning: " + message); }
		public static void LogError (object message) { Console.WriteLine ("Error: " + message); }
		public static void LogException (Exception e) { Console.WriteLine ("Exception: " + e); exceptions.Add (e); }
		// Every exception a script threw, for the host and tests to see.
		public static List<Exception> exceptions = new List<Exception> ();
	}

	public enum KeyCode { None, Escape, Space, Return, Backspace, UpArrow, DownArrow, LeftArrow, RightArrow, A, D, S, W }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch
	{
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		static HashSet<KeyCode> down = new HashSet<KeyCode> ();
		static List<Touch> touchList = new List<Touch> ();
		public static bool GetKeyDown (KeyCode k) { return down.Contains (k); }
		public static int touchCount { get { return touchList.Count; } }
		public static Touch GetTouch (int i) { return touchList [i]; }
		public static Touch[] touches { get { return touchList.ToArray (); } }

		// Host side: a key pressed for one frame, and a finger put down, moved and lifted.
		public static void PressKey (KeyCode k) { down.Add (k); }
		public static void SetTouch (Vector2 position)
		{
			if (touchList.Count == 0)
				touchList.Add (new Touch { position = position, phase = TouchPhase.Began });
			else {
				Touch t = touchList [0];
				t.deltaPosition = position - t.position;
				t.position = position;
				t.phase = t.phase == TouchPhase.Began && t.deltaPosition == Vector2.zero ? TouchPhase.Began : TouchPhase.Moved;
				touchList [0] = t;
			}
		}
		public static void EndTouch ()
		{
			if (touchList.Count == 0) return;
			Touch t = touchList [0];
			t.phase = TouchPhase.Ended;
			touchList [0] = t;
		}
		internal static void EndFrame ()
		{
			down.Clear ();
			for (int i = touchList.Count - 1; i >= 0; i--) {
				Touch t = touchList [i];
				if (t.phase == TouchPhase.Ended) { touchList.RemoveAt (i); continue; }
				t.phase = TouchPhase.Stationary;
				t.deltaPosition = Vector2.zero;
				touchList [i] = t;
			}
		}
		internal static void Clear () { down.Clear (); touchList.Clear (); }
	}

	public static class Screen
	{
		/// <summary>
		/// The size is fixed at 1280 by 720, where Unity reports the real window or device size.
		/// </summary>
		public static int width = 1280, height = 720;
	}

	public static class Application
	{
		/// <summary>
		/// This value has no effect here, because frames run only when the host steps them, each
		/// lasting 0.02 s of unscaled time.
		/// </summary>
		public static int targetFrameRate = 60;
		public static int loadedLevel { get { return Host.sceneIndex; } }
		public static void LoadLevel (int index) { Host.RequestScene (index, null); }
		/// <summary>
		/// An unknown name gives index -1, which leaves no scene pending, so the request is dropped
		/// without any message. Unity reports an error for a scene that is not in the build
		/// settings.
		/// </summary>
		public static void LoadLevel (string name) { Host.RequestScene (Host.SceneIndex (name), null); }
		public static AsyncOperation LoadLevelAsync (int index) { var op = new AsyncOperation (); Host.RequestScene (index, op); return op; }
		public static AsyncOperation LoadLevelAsync (string name) { return LoadLevelAsync (Host.SceneIndex (name)); }
		public static void OpenURL (string url) { Host.openedUrls.Add (url); Debug.Log ("OpenURL " + url); }
		/// <summary>
		/// This only records the request, whereas in a Unity player the application closes.
		/// </summary>
		public static void Quit () { Host.quitRequested = true; Debug.Log ("Application.Quit"); }
	}

	// Keeps its keys in a JSON file (PLAYERPREFS_FILE, else playerprefs.json in the working folder), written
	// on Save.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> data;
		static string file { get { return Environment.GetEnvironmentVariable ("PLAYERPREFS_FILE") ?? "playerprefs.json"; } }
		static Dictionary<string, object> Data {
			get {
				if (data == null)
					data = System.IO.File.Exists (file)
						? Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, object>> (System.IO.File.ReadAllText (file))
						: new Dictionary<string, object> ();
				return data;
			}
		}
		public static void SetInt (string key, int v) { Data [key] = (long)v; }
		public static void SetString (string key, string v) { Data [key] = v; }
		/// <summary>
		/// Whatever value the key holds is converted, so a string is read as its number or throws
		/// if it is not numeric. Unity keeps the types apart and returns the default instead.
		/// </summary>
		public static int GetInt (string key, int d = 0) { object v; return Data.TryGetValue (key, out v) ? Convert.ToInt32 (v) : d; }
		/// <summary>
		/// A number stored under the key comes back here as its text, while Unity returns the
		/// default for a key set as an int.
		/// </summary>
		public static string GetString (string key, string d = "") { object v; return Data.TryGetValue (key, out v) ? Convert.ToString (v) : d; }
		public static void DeleteAll () { data = new Dictionary<string, object> (); Save (); }
		/// <summary>
		/// The file is written only here and by DeleteAll. Unity also saves on quitting, so values
		/// set without calling Save are lost here when the process ends.
		/// </summary>
		public static void Save () { System.IO.File.WriteAllText (file, Newtonsoft.Json.JsonConvert.SerializeObject (Data)); }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex;
		public string name { get { return Host.SceneName (buildIndex); } }
	}
	public static class SceneManager
	{
		public static Scene GetActiveScene () { return new Scene { buildIndex = Host.sceneIndex }; }
		public static void LoadScene (string name) { Application.LoadLevel (name); }
		public static void LoadScene (int index) { Application.LoadLevel (index); }
	}
}
