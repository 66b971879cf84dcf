/*
 * Drives the play screen. startMenuPlay resets the round through TileController and
 * LanguageController, then picks the input layout from the saved DifficultyLevel. Easy and Normal
 * get the shared keyboard with the large menu button; Hard gets a per-language keyboard with the
 * small one. MenuWin_Show swaps the keyboard for the result panel. ButtonNewGame clears the grid
 * and, after a short coroutine delay, reloads data and calls startMenuPlay again.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class MenuPlay : MonoBehaviour {

	public static MenuPlay menuPlay;
	
	public GameObject btnMenu;
	public GameObject btnMenuSmall;
	
	public GameObject keyboardWrap;
	public GameObject keyboardEasyNormal;
	
	public GameObject MenuWin;
	public GameObject btnNewGame;
	
	public GameObject keyboardEN;
	public GameObject keyboardDE;
	public GameObject keyboardRU;
	public GameObject keyboardNO;
	public GameObject keyboardES;
	public GameObject keyboardFR;
	
	public Text txtQuestion;
				
	void Awake()
	{
		menuPlay = this;
	}

	/// <summary>
	/// All keyboards and both menu buttons are switched off first, so only the difficulty branch
	/// chosen below turns anything back on.
	/// </summary>
	public void startMenuPlay()
	{
		GameServices.gameservices.ShowInterstitialAd();
		
		TileController.tileController.flagWin = false;
		
		// The push icon is hidden only while it still exists; PopUpController destroys it and sets
		// flagDestroyPushIcon when its download fails or there is no connection.
		if(!PopUpController.popupcontroller.flagDestroyPushIcon)
		{
			PopUpController.popupcontroller.PushIcon_Hidden();
		}
		
		menuPlay.keyboardWrap.SetActive(true);
		
		MenuWin.SetActive(false);
		TileController.tileController.startTileController();
		LanguageController.languageController.resetQuestion_Play();
		
		keyboardWrap.SetActive(true);
		btnMenu.SetActive(false);
		btnMenuSmall.SetActive(false);
		
		keyboardEasyNormal.SetActive(false);
		
		keyboardEN.SetActive(false);
		keyboardDE.SetActive(false);
		keyboardRU.SetActive(false);
		keyboardNO.SetActive(false);
		keyboardES.SetActive(false);
		keyboardFR.SetActive(false);
		
		
		// DifficultyLevel is stored as label text and compared with LanguageController's current
		// labels; with no saved value it reads as Easy.
		if(PlayerPrefs.GetString("DifficultyLevel", LanguageController.languageController.temp_txtEasy) == LanguageController.languageController.temp_txtEasy)
		{
			keyboardEasyNormal.SetActive(true);
			btnMenu.SetActive(true);
		}
		else if(PlayerPrefs.GetString("DifficultyLevel", LanguageController.languageController.temp_txtEasy) == LanguageController.languageController.temp_txtNormal)
		{	
			keyboardEasyNormal.SetActive(true);
			btnMenu.SetActive(true);
		}
		else if(PlayerPrefs.GetString("DifficultyLevel", LanguageController.languageController.temp_txtEasy) == LanguageController.languageController.temp_txtHard)
		{	
			// Hard uses a full on-screen keyboard per language; Italiano, Nederlands, Portugal and
			// unlisted languages share the English layout.
			btnMenuSmall.SetActive(true);
			
			if(LanguageController.languageController.tempLanguage == "English")
			{
				keyboardEN.SetActive(true);
			}
			else if(LanguageController.languageController.tempLanguage == "Deutsch")
			{
				keyboardDE.SetActive(true);
			}
			else if(LanguageController.languageController.tempLanguage == "Pусский")
			{
				keyboardRU.SetActive(true);
			}
			else if(LanguageController.languageController.tempLanguage == "Norsk")
			{
				keyboardNO.SetActive(true);
			}
			else if(LanguageController.languageController.tempLanguage == "Español")
			{
				keyboardES.SetActive(true);
			}
			else if(LanguageController.languageController.tempLanguage == "Français")
			{
				keyboardFR.SetActive(true);
			}
			else if(LanguageController.languageController.tempLanguage == "Italiano")
			{
				keyboardEN.SetActive(true);
			}
			else if(LanguageController.languageController.tempLanguage == "Nederlands")
			{
				keyboardEN.SetActive(true);
			}
			else if(LanguageController.languageController.tempLanguage == "Portugal")
			{
				keyboardEN.SetActive(true);
			}
			else
			{
				keyboardEN.SetActive(true);
			}
		}
		
		// Saves the board as it stands after setup; ButtonMenu saves again before pausing.
		CrosswordsAlgorithm.crosswordsAlgorithm.SaveData();
		GameServices.gameservices.ShowBannerAd_LowerCenter();
	}
	
	
	public void ButtonMenu(){
		
		GameController.gamecontroller.DelayButton(btnMenu);
		CrosswordsAlgorithm.crosswordsAlgorithm.SaveData();
		GameController.gamecontroller.MenuPause_Show();
		
	}
	
	public void ButtonDelete(){
		
		// stageOfKeyboard is set by TileClick.clickTile, so deleting does nothing until a tile is
		// selected; any exception from the delete is discarded.
		if(TileController.tileController.stageOfKeyboard)
		{
			try	{	TileController.tileController.deleteTextTileActive();	}	catch	{}
		}
	}
		
	/// <summary>
	/// stage must equal "Win" exactly; any other value plays the fail sound and uses the lose
	/// phrases.
	/// </summary>
	public void MenuWin_Show(string stage)
	{
		
		
		menuPlay.keyboardWrap.SetActive(false);
		MenuWin.SetActive(true);

		string[] items;
		
		if(stage == "Win")
		{
			SoundController.soundcontroller.playSoundWin();
			// The phrases come as one '/'-separated string. Random.Range with int bounds excludes
			// the upper bound, so with three phrases the index is 0, 1 or 2.
			items = LanguageController.languageController.tempWin_Win.Split('/');
		}
		else
		{
			SoundController.soundcontroller.playSoundFail();
			items = LanguageController.languageController.tempLose_Win.Split('/');
		}
		
		try
		{
			LanguageController.languageController.txtWin_Win.text = items[Random.Range(0, items.Length)].ToUpper();
		}
		catch
		{
			LanguageController.languageController.txtWin_Win.text = items[1].ToUpper();
		}
		
        
		// Every difficulty ends with the large menu button shown; Hard also hides the small one
		// that startMenuPlay turned on.
		if(PlayerPrefs.GetString("DifficultyLevel", LanguageController.languageController.temp_txtEasy) == LanguageController.languageController.temp_txtEasy)
		{	
			btnMenu.SetActive(true);
		}
		else if(PlayerPrefs.GetString("DifficultyLevel", LanguageController.languageController.temp_txtEasy) == LanguageController.languageController.temp_txtNormal)
		{	
			btnMenu.SetActive(true);;
		}
		else if(PlayerPrefs.GetString("DifficultyLevel", LanguageController.languageController.temp_txtEasy) == LanguageController.languageController.temp_txtHard)
		{	
			btnMenuSmall.SetActive(false);
			btnMenu.SetActive(true);
		}
	}
	
	public void ButtonNewGame(){

		// The grid is cleared at once, while the data reload waits for the coroutine.
		CrosswordsAlgorithm.crosswordsAlgorithm.ClearDraw();
		
		GameController.gamecontroller.DelayButton(btnNewGame);
		StartCoroutine(DelayButtonNewGame());
	}

	/// <summary>
	/// After 0.1 seconds it hides the result panel, applies play settings and loads data before
	/// startMenuPlay resets the round.
	/// </summary>
	IEnumerator DelayButtonNewGame()
	{
		yield return new WaitForSeconds (0.1f);
		
		MenuWin.SetActive(false);
		CrosswordsAlgorithm.crosswordsAlgorithm.setSettingForPlay();
		CrosswordsAlgorithm.crosswordsAlgorithm.OpenData();
		
		menuPlay.startMenuPlay();
	}	
}
