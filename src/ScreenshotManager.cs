using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Takes the screenshot the player shares, through the engine, into the data folder.
/// </summary>
public class ScreenshotManager : Singleton<ScreenshotManager>
{
	public event Action<string> screenshotSaved;

	public string screenshotFilePath { get; private set; }

	/// <summary>
	/// The part of the screen captured: the whole screen the game is laid out for.
	/// </summary>
	public Rect captureArea
	{
		get { return new Rect(0f, 0f, SettingsManager.Instance.screenWidth, SettingsManager.Instance.screenHeight); }
	}

	/// <summary>
	/// The last picture taken, as a texture to show.
	/// </summary>
	public Texture screenshot { get; private set; }

	public void TakeScreenshot(string fileName)
	{
		screenshotFilePath = Path.Combine(Application.persistentDataPath, string.IsNullOrEmpty(fileName) ? "screenshot.png" : fileName);
		Application.CaptureScreenshot(screenshotFilePath);
		screenshot = new Texture { name = Path.GetFileName(screenshotFilePath) };
		NELogger.Log("Screenshot saved to " + screenshotFilePath);
		if (screenshotSaved != null)
		{
			screenshotSaved(screenshotFilePath);
		}
	}

	public void CleanUpScreenshot()
	{
		if (screenshotFilePath != null && File.Exists(screenshotFilePath))
		{
			File.Delete(screenshotFilePath);
		}
		screenshotFilePath = null;
		screenshot = null;
	}
}
