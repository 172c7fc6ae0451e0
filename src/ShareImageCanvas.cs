/*
 * Shares a screenshot. The button swaps overlay objects, logs an analytics event and starts a
 * coroutine that captures the rendered frame to a PNG in persistent storage. On devices the
 * coroutine opens the native share dialog, then restores the overlays.
 */
using System.Collections;
using System.IO;
using System;
using EasyMobile;
using UnityEngine;
using UnityEngine.Analytics;

	public class ShareImageCanvas : MonoBehaviour
{
	bool isProcessing;

	[SerializeField]
	private GameObject ShowOnScreenshot;

	[SerializeField]
	private GameObject HideOnScreenshot;

	public bool IsAndroid7()
	{
		string details = UnityEngine.SystemInfo.operatingSystem;
		if (details.Contains("API"))
		{
			string apiLevel1 = details.Substring(details.IndexOf("API"));
			// Reads the two characters after the three-letter marker and one separator, e.g.
			// "API-26" gives 26; int.Parse throws if they are not digits.
			string apiLevel2 = apiLevel1.Substring(4, 2);

			int apiLevel = (int.Parse(apiLevel2));
			if (apiLevel > 23)
			{
				return true;
			}
		}
		return false;
	}
	
	public void ButtonShare()
	{
		ShowOnScreenshot.SetActive(true);
		HideOnScreenshot.SetActive(false);
		Analytics.CustomEvent("ShareResults");
		if (!isProcessing)
		{
			StartCoroutine(ShareScreenshot());
		}
		else
		{
			ShowOnScreenshot.SetActive(false);
			HideOnScreenshot.SetActive(true);
		}
	}

	public IEnumerator ShareScreenshot()
	{
		isProcessing = true;
		// ReadPixels must run after the frame, with ShowOnScreenshot drawn, has finished
		// rendering.
		yield return new WaitForEndOfFrame();
		try
		{
			Texture2D screenTexture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true);
			screenTexture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
			screenTexture.Apply();

			byte[] dataToSave = screenTexture.EncodeToPNG();
			Destroy(screenTexture);

			// Names are timestamped to the second, so two shares in the same second write to the
			// same file.
			string destination = Path.Combine(Application.persistentDataPath, System.DateTime.Now.ToString("yyyy-MM-dd-HHmmss") + ".png");
			File.WriteAllBytes(destination, dataToSave);
			if (!Application.isEditor)
			{

				MobileNativeShare.ShareImage(destination, LanguageStrings.Instance.ShareMessage, "MoonKid");
			}
		}
		catch
		{
			// Ignored
		}

		isProcessing = false;
		ShowOnScreenshot.SetActive(false);
		HideOnScreenshot.SetActive(true);
	}
}
