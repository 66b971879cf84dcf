using UnityEngine;

public class GameController : MonoBehaviour
{
	public static GameController gamecontroller;

	public string androidAppUrl;
	public string iOSAppUrl;
	public string androidAppUrlQuick;
	public string iOSGameID;
	public string androidMoreAppUrl;
	public string iOSMoreAppUrl;

	public string androidAppEnglish;
	public string iOSAppEnglish;

	public string androidAppGerman;
	public string iOSAppGerman;

	public string androidAppRussia;
	public string iOSAppRussia;

	public string androidAppNorway;
	public string iOSAppNorway;

	public string androidAppSpainish;
	public string iOSAppSpainish;

	public string androidAppItalian;
	public string iOSAppItalian;

	public string androidAppFrench;
	public string iOSAppFrench;

	public string androidAppDutch;
	public string iOSAppDutch;

	public string androidAppPortuguese;
	public string iOSAppPortuguese;

	public GameObject MenuHome;
	public GameObject MenuPlays;
	public GameObject MenuShowConfirms;
	public GameObject MenuLanguages;
	public GameObject MenuPause;
	public GameObject MenuDifficultyLevel;

	public int totalLevel;

	void Update ()
	{
		// ScreenCurrent codes: 1 home, 2 language, 3 play, 4 pause, 5 confirm, 6 difficulty.
		// Escape from play opens pause and Escape from pause returns to play; any other code,
		// including the default 0 for an unset key, does nothing.
		if(Input.GetKeyDown(KeyCode.Escape)&&PlayerPrefs.GetInt("ScreenCurrent")==1)
		{
			Application.Quit();
		}
		else if (Input.GetKeyDown(KeyCode.Escape)&&PlayerPrefs.GetInt("ScreenCurrent")==2)
		{
			MenuLanguage_Hide();
		}
		else if (Input.GetKeyDown(KeyCode.Escape)&&PlayerPrefs.GetInt("ScreenCurrent")==3)
		{
			MenuPause_Show();
		}
		else if (Input.GetKeyDown(KeyCode.Escape)&&PlayerPrefs.GetInt("ScreenCurrent")==4)
		{
			MenuPause_Hide();
		}	
		else if (Input.GetKeyDown(KeyCode.Escape)&&PlayerPrefs.GetInt("ScreenCurrent")==5)
		{
			MenuShowConfirm_Hide();
		}
		else if (Input.GetKeyDown(KeyCode.Escape)&&PlayerPrefs.GetInt("ScreenCurrent")==6)
		{
			MenuDifficultyLevel_Hide();
		}
	}

	void Awake()
	{
		// Other scripts reach this instance through the static field, so a second GameController
		// in a scene would replace it.
		gamecontroller=this;
	}

	void Start ()
	{
		startGameController();
	}
	public void startGameController ()
	{
		// Home is shown first, and each later hide writes its own ScreenCurrent code, so the
		// screen code is left at 3 by MenuPause_Hide rather than 1; Escape then behaves as on the
		// play screen until another screen sets it.
		MenuHome_Show();
		MenuPlay_Hide();

		MenuShowConfirm_Hide();
		MenuLanguage_Hide();
		MenuPause_Hide();
		MenuDifficultyLevel_Hide();
	}

	public void MenuHome_Show()
	{
		this.MenuHome.SetActive(true);
		PlayerPrefs.SetInt("ScreenCurrent",1);

		if(!PopUpController.popupcontroller.flagDestroyPushIcon)
		{
			PopUpController.popupcontroller.PushIcon_Show();
		}

	}
	public void MenuHome_Hide()
	{
		this.MenuHome.SetActive(false);
		if(!PopUpController.popupcontroller.flagDestroyPushIcon)
		{
			PopUpController.popupcontroller.PushIcon_Hidden();
		}
	}

	public void MenuPlay_Show()
	{
		MenuPlays.SetActive(true);

		PlayerPrefs.SetInt("ScreenCurrent",3);
	}
	public void MenuPlay_Hide()
	{
		MenuPlays.SetActive(false);
		GameServices.gameservices.HiddenBannerAd_LowerCenter();
	}

	public void MenuLanguage_Show()
	{
		PlayerPrefs.SetInt("ScreenCurrent",2);
		MenuLanguages.SetActive(true);
	}

	public void MenuLanguage_Hide()
	{
		// Language, confirm and difficulty always return to home (1), whatever screen opened them.
		PlayerPrefs.SetInt("ScreenCurrent",1);
		MenuLanguages.SetActive(false);
	}

	public void MenuShowConfirm_Show()
	{
		PlayerPrefs.SetInt("ScreenCurrent",5);
		MenuShowConfirms.SetActive(true);
	}
	public void MenuShowConfirm_Hide()
	{
		PlayerPrefs.SetInt("ScreenCurrent",1);
		MenuShowConfirms.SetActive(false);
	}
	public void MenuPause_Show()
	{
		PlayerPrefs.SetInt("ScreenCurrent",4);
		this.MenuPause.SetActive(true);
	}
	public void MenuPause_Hide()
	{
		// Leaving pause assumes play is still under it and sets 3 without activating MenuPlays.
		PlayerPrefs.SetInt("ScreenCurrent",3);
		this.MenuPause.SetActive(false);
	}

	public void MenuDifficultyLevel_Show()
	{
		PlayerPrefs.SetInt("ScreenCurrent",6);
		MenuDifficultyLevel.SetActive(true);
		MenuDifficulty.menuDifficulty.startMenuDifficulty();
	}


	public void MenuDifficultyLevel_Hide()
	{
		PlayerPrefs.SetInt("ScreenCurrent",1);
		MenuDifficultyLevel.SetActive(false);
		// Shows the stored difficulty in upper case, falling back to the current easy label when
		// none is saved.
		LanguageController.languageController.txtDifficulty_Home.text =PlayerPrefs.GetString("DifficultyLevel",LanguageController.languageController.temp_txtEasy).ToUpper ().ToString ();
	}

	public bool checkConnection()
	{
		// Reports reachability only; a reachable network does not mean a request will succeed.
		if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork || Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
		{
			return true;
		} 
		else 
		{
			return false;
		}
	}

	public void DelayButton(GameObject btnObject)
	{
		SoundController.soundcontroller.playSoundButton();
	}
	public  string getPath()
	{
		return Application.persistentDataPath;
	}

	public string getPathPlatForm(string pathAndroid, string pathiOS)
	{
		// Returns the iOS argument on iOS builds and the Android one elsewhere.
#if UNITY_IOS
		return pathiOS;
#else
		return pathAndroid;
#endif
	}
}
