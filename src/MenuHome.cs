/*
 * Drives the home screen's two buttons, each of which first passes itself to DelayButton. Play
 * swaps the home panel for the play panel, prepares play settings, loads the puzzle and starts the
 * play menu. More Apps opens the address that getPathPlatForm picks from the Android and iOS
 * fields.
 */
using UnityEngine;

/// <summary>
/// Home screen: Play continues the autosaved puzzle or opens a random level.
/// </summary>
public class MenuHome : MonoBehaviour {

	public static MenuHome menuHome;

	public GameObject btnPlay;
	public GameObject btnMoreApp;

	public Sprite btnSoundON;
	public Sprite btnSoundOFF;

	void Awake()
	{
		menuHome = this;
	}

	public void ButtonPlay()
	{
		GameController.gamecontroller.DelayButton(btnPlay);

		GameController.gamecontroller.MenuHome_Hide();
		GameController.gamecontroller.MenuPlay_Show();

		CrosswordsAlgorithm.crosswordsAlgorithm.setSettingForPlay();
		if(!CrosswordsAlgorithm.crosswordsAlgorithm.OpenSaveGame())
		{
			CrosswordsAlgorithm.crosswordsAlgorithm.OpenData();
		}

		MenuPlay.menuPlay.startMenuPlay();
	}

	public void ButtonMoreApp()
	{
		GameController.gamecontroller.DelayButton(btnMoreApp);
		Application.OpenURL(GameController.gamecontroller.getPathPlatForm(GameController.gamecontroller.androidMoreAppUrl, GameController.gamecontroller.iOSMoreAppUrl));
	}
}
