// Stand-in for the Ultimate Mobile plug-in's ads, local notifications and share (not the plug-in):
// each call prints one line of what it was asked; no ad is served.
using System;
using UnityEngine;

public static class UM_AdManager
{
	static int lastBannerId;

	/// <summary>
	/// No ad is loaded here, so none of these interstitial events is ever raised, whereas the
	/// plug-in raises them as ads load, fail and close.
	/// </summary>
	public static event Action OnInterstitialLoaded;
	public static event Action OnInterstitialLoadFail;
	public static event Action OnInterstitialClosed;

	public static bool IsInited { get; private set; }

	public static void Init()
	{
		IsInited = true;
		Console.WriteLine("Ads: init");
	}

	public static void StartInterstitialAd() => Console.WriteLine("Ads: interstitial started");
	public static void LoadInterstitialAd() => Console.WriteLine("Ads: interstitial asked for");
	public static void ShowInterstitialAd() => Console.WriteLine("Ads: interstitial shown (none served)");

	public static int CreateAdBanner(TextAnchor anchor)
	{
		Console.WriteLine("Ads: banner " + ++lastBannerId + " created at " + anchor);
		return lastBannerId;
	}

	public static void ShowBanner(int id) => Console.WriteLine("Ads: banner " + id + " shown (none served)");
	public static void DestroyBanner(int id) => Console.WriteLine("Ads: banner " + id + " destroyed");
}

public class SA_Singleton<T> where T : new()
{
	static T single;

	public static T instance => single ??= new T();
	public static T Instance => instance;
}

public class UM_NotificationController : SA_Singleton<UM_NotificationController>
{
	public void CancelAllLocalNotifications() => Console.WriteLine("Notification: all cancelled");

	public void ScheduleLocalNotification(string title, string message, int seconds) =>
		Console.WriteLine("Notification: '" + title + "' / '" + message + "' in " + seconds + " s");
}

public static class UM_ShareUtility
{
	public static void ShareMedia(string caption, string message) => Console.WriteLine("Share: " + caption + " / " + message);
}
