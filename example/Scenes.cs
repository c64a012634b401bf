// The scenes of the build settings, built in code as the editor's scene files would hold them.
using UnityEngine;

public static partial class Scenes
{
	public static void Intro () { }
	public static void Plugins () { }
}
