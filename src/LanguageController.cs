using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This edition's texts, set in the scene; the difficulty labels are also the values stored in
/// "DifficultyLevel", and win and lose messages are "/"-separated lists.
/// </summary>
public class LanguageController : MonoBehaviour {

	public static LanguageController languageController;

	public string tempLanguage = "English";

	public string temp_txtEasy = "Easy";
	public string temp_txtNormal = "Normal";
	public string temp_txtHard = "Hard";

	public string tempWin_Win = "Well done!/Great job!/You solved it!";
	public string tempLose_Win = "Better luck next time!/Here are the answers./Try another one!";

	public string tempQuestion_Play = "Tap a tile to see its clue";

	public string remindtitleStr = "Crossword";
	public string remindscripbeStr = "A new crossword is waiting for you!";

	public string ratetitleStr = "Rate this game";
	public string ratedescripbeStr = "If you enjoy it, please take a moment to rate it.";

	public Text txtDifficulty_Home;
	public Text txtWin_Win;

	void Awake()
	{
		languageController = this;
	}

	public void resetQuestion_Play()
	{
		MenuPlay.menuPlay.txtQuestion.text = tempQuestion_Play;
	}
}
