using System;
using System.IO;
using UnityEngine;

public class HiResScreenShots : MonoBehaviour {
	/// <summary>
	/// Saves the picture to a new file in the temporary folder.
	/// </summary>
	public void CapturePic () {
		Application.CaptureScreenshot(Path.Combine(Path.GetTempPath(), "StickManPic_" + DateTime.Now.Ticks + ".png"));
	}
}
