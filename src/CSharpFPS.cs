using UnityEngine;
using UnityEngine.UI;

/// C# version of the FramesPerSecond script (FramesPerSecond.js).
/// Accurately show the FPS (Frames per second) in a GUI.
/// Attach this script to a GUIText.
public class CSharpFPS : MonoBehaviour
{
		/// How often should the number be updated (in seconds).
		public float updateInterval = 0.5f;

		// Accumulated framerate during the update interval.
		private float accum;

		// Frames drawn during the update interval.
		private float frames;

		// Remaining time until the next refresh.
		private float timeleft;

		// GUIText component.
		private Text fps;

		void Start ()
		{
				fps = GetComponent<Text> ();

				if (!fps) {
						print ("FramesPerSecond needs a GUIText component!");
						return;
				}

				// Sets the frame rate request for the whole application, not only for this
				// display.
				Application.targetFrameRate = 60;

				timeleft = updateInterval;
		}

		void Update ()
		{
				// Update the time left.
				timeleft -= Time.deltaTime;

				// Update the total accumulated framerate and the number of frames drawn.
				accum += Time.timeScale / Time.deltaTime;

				++frames;

				// Update the FPS text if needed (every updateInterval seconds).
				if (timeleft <= 0.0) {
						fps.text = "FPS = " + (accum / frames).ToString ("f2");

						// Update text every updateInterval seconds.
						timeleft = updateInterval;

						// Reset drawn frames and framerate.
						accum = 0.0f;
						frames = 0.0f;
				}
		}
}
