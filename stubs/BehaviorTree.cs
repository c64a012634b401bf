// Stands in for the Behavior Designer plug-in's BehaviorTree component. The game looks it up and
// switches it on and off (InvokeBehaviorTree, EventHandler, NPCAnimationController). The tree asset
// is not rebuilt: its tasks are the game methods it calls on its object's scripts, written
// "method" or "method:arg,arg" in the prefab data; onAwake runs once when the object wakes, tasks
// run every frame while the tree is enabled.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace BehaviorDesigner.Runtime
{
	public class BehaviorTree : Behaviour
	{
		public string[] onAwake = new string[0];
		public string[] tasks = new string[0];

		internal override void EngineAwake () { foreach (string task in onAwake) Run (task); }
		internal override void EngineFrame (float dt) { if (enabled && gameObject.activeInHierarchy) foreach (string task in tasks) Run (task); }

		void Run (string task)
		{
			string[] parts = task.Split (':');
			string[] args = parts.Length > 1 ? parts [1].Split (',') : new string[0];
			foreach (MonoBehaviour script in GetComponents<MonoBehaviour> ()) {
				MethodInfo m = script.GetType ().GetMethods ().FirstOrDefault (x => x.Name == parts [0] && x.GetParameters ().Length == args.Length);
				if (m == null) continue;
				ParameterInfo[] ps = m.GetParameters ();
				try {
					m.Invoke (script, args.Select ((a, i) => Convert.ChangeType (a, ps [i].ParameterType, CultureInfo.InvariantCulture)).ToArray ());
				} catch (TargetInvocationException e) {
					Debug.LogException (e.InnerException);
				}
			}
		}
	}
}
