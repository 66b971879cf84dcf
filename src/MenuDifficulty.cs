/*
 * Shows and changes the difficulty kept in the DifficultyLevel preference, whose stored value is
 * the label text itself. startMenuDifficulty compares the stored text with the three labels and
 * gives each mark iconChooseYes or iconChooseNo. Each button goes through chooseLevel, which
 * passes the button to DelayButton, stores the label and hides the picker.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Difficulty picker: marks the saved choice and stores a new one in "DifficultyLevel".
/// </summary>
public class MenuDifficulty : MonoBehaviour {

	public static MenuDifficulty menuDifficulty;

	public GameObject btnEasy;
	public GameObject btnNormal;
	public GameObject btnHard;

	public GameObject chooseEasy;
	public GameObject chooseNormal;
	public GameObject chooseHard;

	public Sprite iconChooseYes;
	public Sprite iconChooseNo;

	void Awake()
	{
		menuDifficulty = this;
	}

	public void startMenuDifficulty()
	{
		// With nothing stored, Easy is marked. A stored text that matches none of the three
		// current labels, such as one saved under other label texts, leaves all three marks on
		// iconChooseNo.
		string level = PlayerPrefs.GetString("DifficultyLevel", LanguageController.languageController.temp_txtEasy);

		chooseEasy.GetComponent<Image>().sprite = level == LanguageController.languageController.temp_txtEasy ? iconChooseYes : iconChooseNo;
		chooseNormal.GetComponent<Image>().sprite = level == LanguageController.languageController.temp_txtNormal ? iconChooseYes : iconChooseNo;
		chooseHard.GetComponent<Image>().sprite = level == LanguageController.languageController.temp_txtHard ? iconChooseYes : iconChooseNo;
	}

	public void ButtonEasy()
	{
		chooseLevel(btnEasy, LanguageController.languageController.temp_txtEasy);
	}

	public void ButtonNormal()
	{
		chooseLevel(btnNormal, LanguageController.languageController.temp_txtNormal);
	}

	public void ButtonHard()
	{
		chooseLevel(btnHard, LanguageController.languageController.temp_txtHard);
	}

	void chooseLevel(GameObject button, string level)
	{
		GameController.gamecontroller.DelayButton(button);
		PlayerPrefs.SetString("DifficultyLevel", level);
		GameController.gamecontroller.MenuDifficultyLevel_Hide();
	}
}
