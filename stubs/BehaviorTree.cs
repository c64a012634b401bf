// Stands in for the Behavior Designer plug-in's BehaviorTree component. The game only looks it up
// and switches it on and off (InvokeBehaviorTree, EventHandler, NPCAnimationController); no tree
// is run.
using UnityEngine;

namespace BehaviorDesigner.Runtime
{
	public class BehaviorTree : Behaviour
	{
	}
}
