// Stands in for the iTween animation plug-in. Only the three calls the game makes are here,
// written from its callers: MoveTo (IdleTransformation), RotateBy (NPCQuest) and PunchScale
// (QuestCompleteListener). Each really animates the transform over the given seconds through a
// small tweener component added to the object and stepped with Time.deltaTime in Update.
using UnityEngine;

public static class iTween
{
	// Moves the object in a straight line from where it is to position (world space). A new
	// MoveTo on the same object replaces the running one.
	public static void MoveTo (GameObject target, Vector3 position, float time)
	{
		Tween tween = Begin (target, Kind.Move, time);
		if (tween == null)
			return;
		tween.from = target.transform.position;
		tween.amount = position;
	}

	// Turns the object by amount degrees about its own axes (NPCQuest passes 0.5 for "about half
	// a degree"). Turns add up, so several may run at once.
	public static void RotateBy (GameObject target, Vector3 amount, float time)
	{
		Tween tween = Begin (target, Kind.Rotate, time);
		if (tween == null)
			return;
		tween.amount = amount;
		tween.done = 0f;
	}

	// Swells the scale by up to amount and swings it back to its normal size, dying away over the
	// time. A punch started during another one keeps the normal size of the first.
	public static void PunchScale (GameObject target, Vector3 amount, float time)
	{
		Tween tween = Begin (target, Kind.Punch, time);
		if (tween == null)
			return;
		tween.amount = amount;
	}

	enum Kind { Move, Rotate, Punch }

	// Reuses the object's tweener of that kind (for RotateBy only an idle one), else adds one.
	static Tween Begin (GameObject target, Kind kind, float time)
	{
		if (target == null)
			return null;
		Tween tween = null;
		foreach (Tween t in target.GetComponents<Tween> ()) {
			if (t.kind == kind && (kind != Kind.Rotate || !t.enabled))
				tween = t;
		}
		if (tween == null) {
			tween = target.AddComponent<Tween> ();
			tween.kind = kind;
			tween.normalScale = target.transform.localScale;
		} else if (!tween.enabled) {
			tween.normalScale = target.transform.localScale;
		}
		tween.time = time;
		tween.elapsed = 0f;
		tween.enabled = true;
		return tween;
	}

	// One running tween; it switches itself off when done and waits to be reused.
	class Tween : MonoBehaviour
	{
		public Kind kind;
		public float time, elapsed, done;
		public Vector3 from, amount, normalScale;

		void Update ()
		{
			elapsed += Time.deltaTime;
			float t = time > 0f ? Mathf.Clamp01 (elapsed / time) : 1f;
			if (kind == Kind.Move) {
				transform.position = Vector3.Lerp (from, amount, t);
			} else if (kind == Kind.Rotate) {
				Vector3 step = amount * (t - done);
				transform.Rotate (step.x, step.y, step.z);
				done = t;
			} else {
				// Three swings that die away, ending exactly at the normal size.
				transform.localScale = normalScale + amount * (Mathf.Sin (t * Mathf.PI * 6f) * (1f - t));
			}
			if (t >= 1f)
				enabled = false;
		}
	}
}
