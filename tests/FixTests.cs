// Faults that the jobs ran into: each test failed before its mend.
using UnityEngine;
using Xunit;

/// <summary>
/// Each test drives the game through Play's typed commands and checks what the scene holds or
/// prints afterwards.
/// </summary>
public class FixTests
{
	[Fact]
	public void AFailedConfigDownloadDropsThePromoIconAndPlayStillOpens()
	{
		// A config address that cannot be read makes the download fail, and the push icon must
		// then be flagged for removal.
		Play.Start(popupUrl: "file:///no/such/config.json");
		Assert.True(PopUpController.popupcontroller.flagDestroyPushIcon);

		// Play, pause, exit and play again must print no error, and the second board must lay
		// tiles again.
		Assert.DoesNotContain("Error", Play.Do("MenuHome.ButtonPlay", "MenuPlay.ButtonMenu", "MenuPause.ButtonExit", "MenuHome.ButtonPlay"));
		Assert.True(GameController.gamecontroller.MenuPlays.activeSelf);
		Assert.NotEmpty(GameObject.FindGameObjectsWithTag("Tile"));
	}

	[Fact]
	public void WinAndFailSoundsObeyTheSoundSetting()
	{
		// Sound is saved off before start, so a win and a solve must print no Sound line.
		Play.Start("DifficultyLevel Hard,soundOnOFF 0");
		Play.Do("MenuHome.ButtonPlay");
		Assert.DoesNotContain("Sound:", Play.TypeAnswers());
		Assert.True(MenuPlay.menuPlay.MenuWin.activeSelf);
		Assert.DoesNotContain("Sound:", Play.Do("MenuPlay.ButtonMenu", "MenuPause.ButtonSolve"));
	}
}
