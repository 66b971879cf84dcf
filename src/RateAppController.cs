/*
 * Decides whether to offer a rating dialog by counting launches in PlayerPrefs. countForRate rises
 * by one on each Start, and the dialog is allowed once the count reaches checkRate; the dialog's
 * result then resets both values.
 */
using UnityEngine;

public class RateAppController : MonoBehaviour {

	public static RateAppController rateAppController;
	
	public bool showRate;
	
	void Awake()
	{
		rateAppController = this;
	}
	
	void Start() 
	{		
		if(PlayerPrefs.GetInt("countForRate", 0) == 0)
		{
			showRate = true;
			PlayerPrefs.SetInt("checkRate", 1);
		}
		
		// For example, after a decline checkRate is 50 and countForRate is 1, so this check passes
		// again on the fiftieth later launch. After rating, checkRate 1000 pushes the next prompt
		// far off.
		if(PlayerPrefs.GetInt("countForRate", 0) >= PlayerPrefs.GetInt("checkRate", 0))
		{
			showRate = true;
		}
		
		PlayerPrefs.SetInt("countForRate", PlayerPrefs.GetInt("countForRate")+1);
    }
	
	public void RatePopUp()
	{
		if(showRate)
		{
			MobileNativeRateUs rateAppRewardSystem = new MobileNativeRateUs(
				LanguageController.languageController.ratetitleStr,
				LanguageController.languageController.ratedescripbeStr);
			
			rateAppRewardSystem.SetAndroidAppUrl(GameController.gamecontroller.androidAppUrlQuick);
			
			rateAppRewardSystem.Start();
			rateAppRewardSystem.OnComplete += OnRatePopUpClose;
		}
	}
	
	public void OnRatePopUpClose (MNDialogResult result)
	{
		switch(result) 
		{
			case MNDialogResult.RATED:
				{
					PlayerPrefs.SetInt("checkRate", 1000);
					PlayerPrefs.SetInt("countForRate", 1);
				}
			     break;
	     	
	     	case MNDialogResult.REMIND:
				{
					PlayerPrefs.SetInt("checkRate", 1);
					PlayerPrefs.SetInt("countForRate", 1);
				}
				break;
			
	     	case MNDialogResult.DECLINED:
				{
					PlayerPrefs.SetInt("checkRate", 50);
					PlayerPrefs.SetInt("countForRate", 1);
				}
				break;
		}
	}
}
