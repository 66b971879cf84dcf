/*
 * Runs the language menu. On Awake it publishes itself through the static menuLanguage field and
 * marks the entry for LanguageController's tempLanguage as current: it disables that entry's
 * button and sets its indicator image to iconChooseYes. Each language handler briefly blocks its
 * own button through GameController.DelayButton, hides the menu, and opens a URL. GameController
 * picks that URL per platform from the Android and iOS fields for the language. The current
 * language is only read here, never written.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuLanguage : MonoBehaviour {

	/// <summary>
	/// Set in Awake to the most recently awakened instance; other scripts reach this menu through
	/// it.
	/// </summary>
	public static MenuLanguage menuLanguage;
	
	/// <summary>
	/// Buttons passed to DelayButton by the handlers below; startMenuLanguage disables the one for
	/// the current language.
	/// </summary>
	public GameObject btnLangEnglish;
	public GameObject btnLangGerman;
	public GameObject btnLangRussia;
	public GameObject btnLangNorway;
	public GameObject btnLangSpanish;
	public GameObject btnLangItalian;
	public GameObject btnLangFrench;
	public GameObject btnLangDutch;
	public GameObject btnLangPortuguese;	
	
	/// <summary>
	/// Indicator images; only the current language's image gets iconChooseYes. Nothing here assigns
	/// iconChooseNo, so the others keep the sprite they were given in the scene.
	/// </summary>
	public GameObject chooseEnglish;
	public GameObject chooseGerman;
	public GameObject chooseRussia;
	public GameObject chooseNorway;
	public GameObject chooseSpanish;
	public GameObject chooseItalian;
	public GameObject chooseFrench;
	public GameObject chooseDutch;
	public GameObject choosePortuguese;
	
	public Sprite iconChooseYes;
	public Sprite iconChooseNo;
		
	void Awake()
	{
		menuLanguage = this;
		
		// Runs during Awake, so LanguageController.languageController must already be set by then,
		// otherwise the lookup throws a NullReferenceException.
		startMenuLanguage();
	}
	
	/// <summary>
	/// Matches tempLanguage exactly against each name, and only one branch runs. For example,
	/// "Italiano" disables btnLangItalian and sets chooseItalian to iconChooseYes, leaving every
	/// other button and image untouched rather than re-enabled.
	/// </summary>
	public void startMenuLanguage()
	{
		
		if(LanguageController.languageController.tempLanguage == "English")
		{
			btnLangEnglish.GetComponent<Button>().interactable = false;
			chooseEnglish.GetComponent<Image>().sprite = iconChooseYes;
		}
		else if(LanguageController.languageController.tempLanguage == "Deutsch")
		{
			btnLangGerman.GetComponent<Button>().interactable = false;
			chooseGerman.GetComponent<Image>().sprite = iconChooseYes;
		}
		else if(LanguageController.languageController.tempLanguage == "Pусский")
		{
			btnLangRussia.GetComponent<Button>().interactable = false;
			chooseRussia.GetComponent<Image>().sprite = iconChooseYes;
		}
		else if(LanguageController.languageController.tempLanguage == "Norsk")
		{
			btnLangNorway.GetComponent<Button>().interactable = false;
			chooseNorway.GetComponent<Image>().sprite = iconChooseYes;
		}
		else if(LanguageController.languageController.tempLanguage == "Español")
		{
			btnLangSpanish.GetComponent<Button>().interactable = false;
			chooseSpanish.GetComponent<Image>().sprite = iconChooseYes;
		}
		else if(LanguageController.languageController.tempLanguage == "Français")
		{
			btnLangFrench.GetComponent<Button>().interactable = false;
			chooseFrench.GetComponent<Image>().sprite = iconChooseYes;
		}
		else if(LanguageController.languageController.tempLanguage == "Italiano")
		{
			btnLangItalian.GetComponent<Button>().interactable = false;
			chooseItalian.GetComponent<Image>().sprite = iconChooseYes;
		}
		else if(LanguageController.languageController.tempLanguage == "Nederlands")
		{
			btnLangDutch.GetComponent<Button>().interactable = false;
			chooseDutch.GetComponent<Image>().sprite = iconChooseYes;
		}
		else if(LanguageController.languageController.tempLanguage == "Portugal")
		{
			btnLangPortuguese.GetComponent<Button>().interactable = false;
			choosePortuguese.GetComponent<Image>().sprite = iconChooseYes;
		}
		else
		{
			btnLangEnglish.GetComponent<Button>().interactable = false;
			chooseEnglish.GetComponent<Image>().sprite = iconChooseYes;
		}
	}
		
	/// <summary>
	/// Each language handler calls this before opening its URL, so the menu is already hidden when
	/// the URL is handed to the system.
	/// </summary>
	public void ButtonClose(){
		GameController.gamecontroller.MenuLanguage_Hide();
	}
	
	public void btnLanguageEnglish()
	{
		// Every handler below follows the same three steps: block the pressed button, hide the
		// menu, open the platform URL for that language. getPathPlatForm takes the Android value
		// first and the iOS value second.
		GameController.gamecontroller.DelayButton(btnLangEnglish);
		ButtonClose();
		Application.OpenURL(GameController.gamecontroller.getPathPlatForm(GameController.gamecontroller.androidAppEnglish, GameController.gamecontroller.iOSAppEnglish));
	}
	
	public void btnLanguageGerman()
	{
		GameController.gamecontroller.DelayButton(btnLangGerman);
		ButtonClose();
		Application.OpenURL(GameController.gamecontroller.getPathPlatForm(GameController.gamecontroller.androidAppGerman, GameController.gamecontroller.iOSAppGerman));
	}
	public void btnLanguageRussia()
	{
		GameController.gamecontroller.DelayButton(btnLangRussia);
		ButtonClose();
		Application.OpenURL(GameController.gamecontroller.getPathPlatForm(GameController.gamecontroller.androidAppRussia, GameController.gamecontroller.iOSAppRussia));
	}
	public void btnLanguageNorway()
	{
		GameController.gamecontroller.DelayButton(btnLangNorway);
		ButtonClose();
		Application.OpenURL(GameController.gamecontroller.getPathPlatForm(GameController.gamecontroller.androidAppNorway, GameController.gamecontroller.iOSAppNorway));
	}
	public void btnLanguageSpainish()
	{
		GameController.gamecontroller.DelayButton(btnLangSpanish);
		ButtonClose();
		Application.OpenURL(GameController.gamecontroller.getPathPlatForm(GameController.gamecontroller.androidAppSpainish, GameController.gamecontroller.iOSAppSpainish));
	}
	public void btnLanguageItalian()
	{
		GameController.gamecontroller.DelayButton(btnLangItalian);
		ButtonClose();
		Application.OpenURL(GameController.gamecontroller.getPathPlatForm(GameController.gamecontroller.androidAppItalian, GameController.gamecontroller.iOSAppItalian));
	}
	public void btnLanguageFrench()
	{
		GameController.gamecontroller.DelayButton(btnLangFrench);
		ButtonClose();
		Application.OpenURL(GameController.gamecontroller.getPathPlatForm(GameController.gamecontroller.androidAppFrench, GameController.gamecontroller.iOSAppFrench));
	}
	public void btnLanguageDutch()
	{
		GameController.gamecontroller.DelayButton(btnLangDutch);
		ButtonClose();
		Application.OpenURL(GameController.gamecontroller.getPathPlatForm(GameController.gamecontroller.androidAppDutch, GameController.gamecontroller.iOSAppDutch));
	}
	public void btnLanguagePortuguese()
	{
		GameController.gamecontroller.DelayButton(btnLangPortuguese);
		ButtonClose();
		Application.OpenURL(GameController.gamecontroller.getPathPlatForm(GameController.gamecontroller.androidAppPortuguese, GameController.gamecontroller.iOSAppPortuguese));
	}
}
