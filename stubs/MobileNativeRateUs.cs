// Stand-in for the native rate dialog (not the plug-in): Start prints the dialog, and the host-facing
// Answer replies to the open one as the player would.
using System;
using UnityEngine;

public enum MNDialogResult { RATED, REMIND, DECLINED }

public class MobileNativeRateUs
{
	static MobileNativeRateUs open;

	readonly string title;
	readonly string message;
	string appUrl;

	public event Action<MNDialogResult> OnComplete;

	public MobileNativeRateUs(string title, string message)
	{
		this.title = title;
		this.message = message;
	}

	public void SetAndroidAppUrl(string url) => appUrl = url;

	public void Start()
	{
		open = this;
		Console.WriteLine("Rate dialog: " + title + " - " + message + " [RATED | REMIND | DECLINED]");
	}

	/// <summary>Host-facing: answers the open dialog; RATED also opens the app's address.</summary>
	public static void Answer(MNDialogResult result)
	{
		MobileNativeRateUs dialog = open;
		open = null;
		if (dialog == null) { Console.WriteLine("Rate dialog: none open"); return; }
		if (result == MNDialogResult.RATED) Application.OpenURL(dialog.appUrl);
		dialog.OnComplete?.Invoke(result);
	}
}
