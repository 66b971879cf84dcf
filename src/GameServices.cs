/*
 * Wraps the UM_AdManager interstitial and banner calls, a daily local reminder and app-link
 * sharing behind a static instance set in Awake. Awake subscribes three interstitial handlers,
 * initializes the ad manager, then starts and loads an interstitial. Each handler unsubscribes at
 * least itself, so each event is handled at most once per subscription. InterstitialAdmob records
 * whether a load has been requested; showing an ad clears it, and a coroutine requests the next
 * load 0.9 seconds later.
 */
using UnityEngine;
using System.Collections;

public class GameServices : MonoBehaviour {
	//----//
	public static GameServices gameservices;
	//--
	bool InterstitialAdmob;
	/// <summary>
	/// Zero or less means no banner is shown; it is set by CreateAdBanner and reset to 0 after the
	/// banner is destroyed.
	/// </summary>
	int bannerId;
	
	void Awake(){
		gameservices = this;
		//Init Event
		// AdMob
        UM_AdManager.OnInterstitialLoaded += HandleOnInterstitialLoaded;
        UM_AdManager.OnInterstitialLoadFail += HandleOnInterstitialLoadFail;
        UM_AdManager.OnInterstitialClosed += HandleOnInterstitialClosed;
        UM_AdManager.Init();
        StartInterstitialAd();
        LoadInterstitialAd();
	}

	void Start () {
        showScheduleLocalNotification();
	}

	//-----//

	void HandleOnInterstitialClosed ()	{
		UM_AdManager.OnInterstitialClosed -= HandleOnInterstitialClosed;
	}
	void HandleOnInterstitialLoadFail () {
		UM_AdManager.OnInterstitialLoaded -= HandleOnInterstitialLoaded;
		UM_AdManager.OnInterstitialLoadFail -= HandleOnInterstitialLoadFail;
		UM_AdManager.OnInterstitialClosed -= HandleOnInterstitialClosed;
	}
	void HandleOnInterstitialLoaded () {
		UM_AdManager.OnInterstitialLoaded -= HandleOnInterstitialLoaded;
		UM_AdManager.OnInterstitialLoadFail -= HandleOnInterstitialLoadFail;
	}
	
    //-- Start Interstitial Ad --//
	public void StartInterstitialAd(){
		UM_AdManager.StartInterstitialAd();
	}	
	//-- Load Interstitial Ad --//
	public void LoadInterstitialAd(){
		// The flag blocks another load request until ShowInterstitialAd clears it.
		if(InterstitialAdmob == false) {	
			UM_AdManager.LoadInterstitialAd();
			InterstitialAdmob = true;
		}
	}	
	//-- Show Interstitial Ad --//
	public void ShowInterstitialAd(){
		UM_AdManager.ShowInterstitialAd();
		InterstitialAdmob = false;
		StartCoroutine(DelayLoadInterstitialAd ());
	}
	IEnumerator DelayLoadInterstitialAd(){
		yield return new WaitForSeconds(0.9f);
		LoadInterstitialAd();
	}

    //-- Banner Admod --//
	public void ShowBannerAd_LowerCenter(){
		//-- Check If Admob --//
		if (UM_AdManager.IsInited == false) {
			UM_AdManager.Init ();
		}
		//--  Banner is not showing  --
		if(bannerId <= 0) {
			// The banner is anchored UpperCenter; its id is kept so HiddenBannerAd_LowerCenter can
			// destroy it.
			bannerId = UM_AdManager.CreateAdBanner(TextAnchor.UpperCenter);
			UM_AdManager.ShowBanner(bannerId);
		}
	}
	//-- Hidden Banner AdMod --//
	public void HiddenBannerAd_LowerCenter(){
		try {
			//-- Banner Admob --//
			UM_AdManager.DestroyBanner(bannerId);
			//--  Reset reference id  --
			bannerId = 0;	
		} catch{
		}
	}
    //--- Notification Local --//
    public void showScheduleLocalNotification() {
        // Cancelling every pending notification first keeps a single reminder scheduled; 86400
        // seconds places it one day later.
        SA_Singleton<UM_NotificationController>.instance.CancelAllLocalNotifications(); 
         SA_Singleton<UM_NotificationController>.Instance.ScheduleLocalNotification(LanguageController.languageController.remindtitleStr, LanguageController.languageController.remindscripbeStr, 86400);
    }
    //--------------------------//
    public void shareLink() {
        UM_ShareUtility.ShareMedia(GameController.gamecontroller.getPathPlatForm(GameController.gamecontroller.androidAppUrl, GameController.gamecontroller.iOSAppUrl), GameController.gamecontroller.getPathPlatForm(GameController.gamecontroller.androidAppUrl, GameController.gamecontroller.iOSAppUrl));
    }
}
