// One test a job of the game, each through the example's scene and typed commands.
using System;
using System.IO;
using System.Linq;
using SimpleSpritePacker;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class JobTests
{
	/// <summary>
	/// These shortcuts read the controllers' static instances, which each Play.Start builds anew,
	/// so they always point at the scene of the latest start.
	/// </summary>
	static GameController Game => GameController.gamecontroller;
	static MenuPlay PlayScreen => MenuPlay.menuPlay;
	static LanguageController Texts => LanguageController.languageController;

	/// <summary>
	/// Counts the 12 by 12 board's letter cells, taking cell c at column c % 12 and row c / 12 (c =
	/// 13 is [1, 1]) and skipping cells whose answer character is a space.
	/// </summary>
	static int LetterCells() => Enumerable.Range(0, 144).Count(c => Play.Board.ArrayTileCharacter[c % 12, c / 12] != ' ');

	[Fact]
	public void StartOpensHomeWithTheSavedSettingsAndSetsUpServices()
	{
		// The width is raised only for this start, and the finally restores 1080 even if start
		// throws, so later tests keep the usual width; the 0.75 scale of the difficulty panel is
		// asserted as that start's result.
		Screen.width = 1500;
		// Play.Start turns spaces into tabs and commas into newlines, so the saved settings file
		// holds two tab-separated key and value lines.
		try { Play.Start("DifficultyLevel Hard,soundOnOFF 0"); }
		finally { Screen.width = 1080; }

		Assert.True(Game.MenuHome.activeSelf);
		Assert.All(new[] { Game.MenuPlays, Game.MenuPause, Game.MenuShowConfirms, Game.MenuLanguages, Game.MenuDifficultyLevel }, p => Assert.False(p.activeSelf));
		Assert.Equal("HARD", Texts.txtDifficulty_Home.text);
		Assert.Equal("btnSoundOFF", SoundController.soundcontroller.ButtonSound_MenuHome.image.sprite.name);
		Assert.Equal(0.75f, Game.GetComponent<UIManager>().MenuDifficult_Wrap.transform.localScale.x);
		Assert.Contains("Ads: init", Play.Printed);
		// 86400 s is 24 × 3600, so the reminder is expected one day ahead; countForRate reads 1
		// after a single launch in a fresh folder.
		Assert.Contains("Notification: 'Crossword' / 'A new crossword is waiting for you!' in 86400 s", Play.Printed);
		Assert.Equal(1, PlayerPrefs.GetInt("countForRate"));
	}

	[Fact]
	public void PlayOpensAShippedLevelWithTheKeyboardOfTheDifficultyAndSavesIt()
	{
		// Hard is expected to show the full keyboardEN and the small menu button, while Easy,
		// tested further down, shows keyboardEasyNormal and btnMenu instead.
		string dir = Play.Start("DifficultyLevel Hard");
		string printed = Play.Do("MenuHome.ButtonPlay");

		Assert.True(Game.MenuPlays.activeSelf);
		Assert.False(Game.MenuHome.activeSelf);
		Assert.True(Play.Board.CrToShow.Count > 1);
		// Every letter cell gets one Tile and every other cell one TileBlack, so the two counts
		// must add up to 144.
		Assert.Equal(LetterCells(), GameObject.FindGameObjectsWithTag("Tile").Length);
		Assert.Equal(144 - LetterCells(), GameObject.FindGameObjectsWithTag("TileBlack").Length);
		Assert.True(PlayScreen.keyboardEN.activeInHierarchy && PlayScreen.btnMenuSmall.activeSelf);
		Assert.False(PlayScreen.keyboardEasyNormal.activeSelf || PlayScreen.btnMenu.activeSelf);
		Assert.Contains("Ads: interstitial shown", printed);
		Assert.Matches(@"Ads: banner \d+ shown", printed);
		// Opening a level must already write autosave_1.bytes into the test's own data folder.
		Assert.True(File.Exists(Path.Combine(dir, "autosave_1.bytes")));
	}

	[Fact]
	public void TappingATileChoosesItsWordAcrossThenDownAndShowsClueAndKeys()
	{
		Play.Start();
		Play.Do("MenuHome.ButtonPlay");
		// Finds the first across and down pair that share a cell, using Play.Column and Play.Row
		// to turn each letter index into its array cell.
		var crossing = (from across in Play.Board.CrToShow where across.WordDirection == CrossedWord.Direction.Horizontal
			from down in Play.Board.CrToShow where down.WordDirection == CrossedWord.Direction.Vertical
			from i in Enumerable.Range(0, across.Size) from j in Enumerable.Range(0, down.Size)
			where Play.Column(across, i) == Play.Column(down, j) && Play.Row(across, i) == Play.Row(down, j)
			select new { across, down, x = Play.Column(down, j), y = Play.Row(across, i) }).First();

		// The first tap on a crossing must pick the across word: its clue shows, every input tile
		// lies in its row, and the active keys are exactly the word's distinct upper-case letters,
		// sorted on both sides so key order does not matter.
		Play.Do("tap " + crossing.x + " " + crossing.y);
		Assert.Equal(crossing.across.Clue, PlayScreen.txtQuestion.text);
		Assert.All(TileController.tileController.listTileInput, t => Assert.Equal(crossing.y, t.posY));
		Assert.Equal(crossing.across.Word.ToUpper().Distinct().OrderBy(c => c),
			Keyboard.keyboard.keys.Where(k => k.activeSelf).Select(k => k.GetComponent<Text>().text[0]).OrderBy(c => c));

		// A second tap on the same cell must switch to the down word.
		Play.Do("tap " + crossing.x + " " + crossing.y);
		Assert.Equal(crossing.down.Clue, PlayScreen.txtQuestion.text);
		Assert.All(TileController.tileController.listTileInput, t => Assert.Equal(crossing.x, t.posX));

		// The board is cleared and two hand-placed words are drawn; on the 12-row board Play.Row
		// puts box at row 10 and ax at rows 11 and 10, so the two words share the x at column 2,
		// row 10.
		Play.Do("CrosswordsAlgorithm.ClearDraw");
		Play.Board.CrToShow.Add(new CrossedWord("box", "a case") { StartingPosition = new Tile(0, -1) });
		Play.Board.CrToShow.Add(new CrossedWord("ax", "a tool") { StartingPosition = new Tile(2, 0), WordDirection = CrossedWord.Direction.Vertical });
		// Two taps on that shared cell must end on the down word, just as with a generated board.
		Play.Do("CrosswordsAlgorithm.DrawGameTest", "tap 2 10", "tap 2 10");
		Assert.Equal("a tool", PlayScreen.txtQuestion.text);
		Assert.All(TileController.tileController.listTileInput, t => Assert.Equal(2, t.posX));
	}

	[Fact]
	public void KeysTypeIntoTheCursorCellAndDeleteClearsAndStepsBack()
	{
		Play.Start();
		Play.Do("MenuHome.ButtonPlay");
		// Play.Choose taps the word's first cell up to twice until the input tiles follow the
		// word's own direction.
		CrossedWord word = Play.Board.CrToShow.First(w => w.WordDirection == CrossedWord.Direction.Horizontal);
		Play.Choose(word);
		char first = char.ToUpper(word.Word[0]);
		// The key is looked up by its label, the word's first letter upper-cased, so typing it
		// needs no knowledge of the keyboard layout.
		int key = Array.FindIndex(Keyboard.keyboard.keys, k => k.GetComponent<Text>().text == first.ToString());

		// A key press must play the key sound, write the letter into the word's first cell and
		// move the cursor to position 1.
		Assert.Contains("Sound: soundKey", Play.Do("Keyboard.ButtonKey " + key));
		Assert.Equal(first, Play.Board.ArrayTileCharacterTempInput[word.StartingPosition.X, Play.Row(word)]);
		Assert.Equal(1, TileController.tileController.posCurrentTitle);

		// The first delete is checked only for stepping the cursor back to 0; the second must
		// leave a space in the first cell.
		Play.Do("MenuPlay.ButtonDelete");
		Assert.Equal(0, TileController.tileController.posCurrentTitle);
		Play.Do("MenuPlay.ButtonDelete");
		Assert.Equal(' ', Play.Board.ArrayTileCharacterTempInput[word.StartingPosition.X, Play.Row(word)]);
	}

	[Fact]
	public void ABoardFilledRightlyShowsTheWinPanelWithAWinMessageAndSound()
	{
		Play.Start("DifficultyLevel Hard");
		Play.Do("MenuHome.ButtonPlay");
		// TypeAnswers types every answer, word by word, with the Hard keys, and returns all that
		// the typing printed.
		string printed = Play.TypeAnswers();

		Assert.True(PlayScreen.MenuWin.activeSelf);
		// The win text must be one of the '/'-separated options of tempWin_Win, upper-cased.
		Assert.Contains(Texts.txtWin_Win.text, Texts.tempWin_Win.ToUpper().Split('/'));
		Assert.Contains("Sound: soundWin", printed);
	}

	[Fact]
	public void PauseSavesAndItsButtonsGoBackSolveOrExit()
	{
		string dir = Play.Start();
		Play.Do("MenuHome.ButtonPlay");
		// The autosave is deleted first, so its return proves that opening the pause menu wrote
		// it.
		File.Delete(Path.Combine(dir, "autosave_1.bytes"));
		Play.Do("MenuPlay.ButtonMenu");
		Assert.True(Game.MenuPause.activeSelf && File.Exists(Path.Combine(dir, "autosave_1.bytes")));
		Play.Do("MenuPause.ButtonBack");
		Assert.False(Game.MenuPause.activeSelf);
		Assert.True(Game.MenuPlays.activeSelf);

		Play.Do("MenuPlay.ButtonMenu");
		// Solve must copy the answers into the input grid, close the pause menu and show the same
		// win panel, but with a lose text and the fail sound.
		string printed = Play.Do("MenuPause.ButtonSolve");
		Assert.Equal(Play.Board.ArrayTileCharacter, Play.Board.ArrayTileCharacterTempInput);
		Assert.True(PlayScreen.MenuWin.activeSelf && !Game.MenuPause.activeSelf);
		Assert.Contains(Texts.txtWin_Win.text, Texts.tempLose_Win.ToUpper().Split('/'));
		Assert.Contains("Sound: soundFail", printed);

		// FindGameObjectsWithTag counts only objects still in the scene and active in the
		// hierarchy, so both empty results hold whether exit removed the tiles or only hid them.
		Play.Do("MenuPlay.ButtonMenu", "MenuPause.ButtonExit");
		Assert.Empty(GameObject.FindGameObjectsWithTag("Tile"));
		Assert.Empty(GameObject.FindGameObjectsWithTag("TileBlack"));
		Assert.True(Game.MenuHome.activeSelf);
		Assert.False(Game.MenuPlays.activeSelf);
	}

	[Fact]
	public void NewGameFromTheLossPanelOpensAFreshBoard()
	{
		Play.Start();
		// A new game is asked for from the panel that the solve opened.
		Play.Do("MenuHome.ButtonPlay", "MenuPlay.ButtonMenu", "MenuPause.ButtonSolve", "MenuPlay.ButtonNewGame");

		Assert.False(PlayScreen.MenuWin.activeSelf);
		Assert.False(TileController.tileController.flagWin);
		Assert.NotEmpty(Play.Board.CrToShow);
		Assert.Equal(LetterCells(), GameObject.FindGameObjectsWithTag("Tile").Length);
		// Each tile's child text must be empty, so no letter typed on the old board shows on the
		// new one.
		Assert.All(GameObject.FindGameObjectsWithTag("Tile"), t => Assert.Equal("", t.GetComponent<Button>().GetComponentInChildren<Text>().text));
	}

	[Fact]
	public void AfterARestartPlayContinuesTheSavedPuzzleWithItsLetters()
	{
		// Hard is saved, so the restart below uses the same keys and settings.
		string dir = Play.Start("DifficultyLevel Hard");
		Play.Do("MenuHome.ButtonPlay");
		CrossedWord word = Play.Board.CrToShow[0];
		Play.Choose(word);
		// Opening the menu after typing saves the board, as the pause test shows.
		Play.Do("TileController.processTile Q", "MenuPlay.ButtonMenu");
		string[] words = Play.Board.CrToShow.Select(w => w.Word).ToArray();

		// Passing the old folder skips the fresh copy of the word list, and with no settings given
		// the saved file is left as it is, so the game starts on the saved state.
		Play.Start(dir: dir);
		Play.Do("MenuHome.ButtonPlay");
		// The same words in the same order show that the saved puzzle is reopened rather than a
		// new one drawn.
		Assert.Equal(words, Play.Board.CrToShow.Select(w => w.Word));
		Assert.Equal('Q', Play.Board.ArrayTileCharacterTempInput[word.StartingPosition.X, Play.Row(word)]);
		// The typed Q must come back both in the input grid and on a tile's label.
		Assert.Contains(GameObject.FindGameObjectsWithTag("Tile"), t => t.GetComponent<Button>().GetComponentInChildren<Text>().text == "Q");
	}

	[Fact]
	public void DifficultyPickerMarksTheSavedChoiceSavesANewOneAndPicksTheKeyboard()
	{
		Play.Start("DifficultyLevel Normal");
		Play.Do("GameController.MenuDifficultyLevel_Show");
		MenuDifficulty picker = MenuDifficulty.menuDifficulty;
		// The three choose icons are read in Easy, Normal, Hard order, and only Normal, the saved
		// choice, is marked.
		Assert.Equal(new[] { "iconChooseNo", "iconChooseYes", "iconChooseNo" },
			new[] { picker.chooseEasy, picker.chooseNormal, picker.chooseHard }.Select(c => c.GetComponent<Image>().sprite.name));

		// Picking Hard must close the picker, save "Hard" and show HARD on the home screen.
		Play.Do("MenuDifficulty.ButtonHard");
		Assert.False(Game.MenuDifficultyLevel.activeSelf);
		Assert.Equal("Hard", PlayerPrefs.GetString("DifficultyLevel"));
		Assert.Equal("HARD", Texts.txtDifficulty_Home.text);
		Play.Do("MenuHome.ButtonPlay");
		Assert.True(PlayScreen.keyboardEN.activeSelf);

		// The chain pauses, exits to home, reopens the picker, picks Easy and plays again, so the
		// Easy keyboard is checked on a new board.
		Play.Do("MenuPlay.ButtonMenu", "MenuPause.ButtonExit", "GameController.MenuDifficultyLevel_Show", "MenuDifficulty.ButtonEasy", "MenuHome.ButtonPlay");
		Assert.True(PlayScreen.keyboardEasyNormal.activeSelf && PlayScreen.btnMenu.activeSelf);
		Assert.False(PlayScreen.keyboardEN.activeSelf);
	}

	[Fact]
	public void LanguagePickerMarksThisEditionAndOpensAnotherEditionsPage()
	{
		Play.Start();
		Play.Do("GameController.MenuLanguage_Show");
		MenuLanguage picker = MenuLanguage.menuLanguage;
		// This edition's language button is disabled and marked, while the other edition's stays
		// enabled and unmarked.
		Assert.False(picker.btnLangEnglish.GetComponent<Button>().interactable);
		Assert.True(picker.btnLangGerman.GetComponent<Button>().interactable);
		Assert.Equal("iconChooseYes", picker.chooseEnglish.GetComponent<Image>().sprite.name);
		Assert.Equal("iconChooseNo", picker.chooseGerman.GetComponent<Image>().sprite.name);

		// Choosing another edition opens that edition's store page and closes the picker; the
		// close button must close it as well.
		Assert.Contains("OpenURL: https://store.example/androidAppGerman", Play.Do("MenuLanguage.btnLanguageGerman"));
		Assert.False(Game.MenuLanguages.activeSelf);
		Play.Do("GameController.MenuLanguage_Show", "MenuLanguage.ButtonClose");
		Assert.False(Game.MenuLanguages.activeSelf);
	}

	[Fact]
	public void SoundToggleIsSavedShownAndObeyedByEverySound()
	{
		string dir = Play.Start();
		// Assert.Single over the printed lines shows that the toggle plays exactly one sound, the
		// click, before sound goes off.
		Assert.Single(Play.Do("SoundController.ButtonSoundOnOFF").Split('\n'), l => l.StartsWith("Sound:"));
		Assert.Equal("btnSoundOFF", SoundController.soundcontroller.ButtonSound_MenuHome.image.sprite.name);
		// With sound off, playing and solving must print no sound.
		Assert.DoesNotContain("Sound:", Play.Do("MenuHome.ButtonPlay", "MenuPlay.ButtonMenu", "MenuPause.ButtonSolve"));

		// Restarting on the same folder must keep sound off; turning it back on plays one sound
		// and saves 1.
		Play.Start(dir: dir);
		Assert.Equal("btnSoundOFF", SoundController.soundcontroller.ButtonSound_MenuHome.image.sprite.name);
		Assert.Single(Play.Do("SoundController.ButtonSoundOnOFF").Split('\n'), l => l.StartsWith("Sound:"));
		Assert.Equal("btnSoundON", SoundController.soundcontroller.ButtonSound_MenuHome.image.sprite.name);
		Assert.Equal(1, PlayerPrefs.GetInt("soundOnOFF"));
	}

	[Fact]
	public void EscapeClosesPanelsTogglesPauseAndQuitsOnHome()
	{
		Play.Start();
		foreach (string panel in new[] { "MenuLanguage", "MenuDifficultyLevel", "MenuShowConfirm" })
		{
			// Each panel is opened from home and Escape must close it and leave home showing.
			Play.Do("GameController." + panel + "_Show", "key Escape");
			Assert.True(Game.MenuHome.activeSelf);
			Assert.False(Game.MenuLanguages.activeSelf || Game.MenuDifficultyLevel.activeSelf || Game.MenuShowConfirms.activeSelf);
		}
		// During play Escape opens the pause menu and a second Escape closes it, and neither may
		// quit.
		Play.Do("MenuHome.ButtonPlay", "key Escape");
		Assert.True(Game.MenuPause.activeSelf);
		Play.Do("key Escape");
		Assert.False(Game.MenuPause.activeSelf);
		Assert.False(Application.hasQuit);

		Play.Do("MenuPlay.ButtonMenu", "MenuPause.ButtonExit");
		// Only on the home screen does Escape quit, which prints the quit call and sets hasQuit.
		Assert.Contains("Application.Quit", Play.Do("key Escape"));
		Assert.True(Application.hasQuit);
	}

	[Fact]
	public void PromoIconShowsItsAdsInTurnOpensTheShownOneAndAnUpdateIsPrompted()
	{
		// The promo files live in a temp folder: two small images and a config that lists both
		// ads, each an image here and a page to open, plus an update entry.
		string dir = Directory.CreateTempSubdirectory("promo").FullName;
		foreach (string ad in new[] { "one", "two" }) File.WriteAllText(Path.Combine(dir, ad + ".png"), ad);
		// Turns a file name in the folder into a file URI, so the config and Play.Start can refer
		// to it.
		string Address(string file) => new Uri(Path.Combine(dir, file)).AbsoluteUri;
		File.WriteAllText(Path.Combine(dir, "config.json"), "{'NorvaRiaStudio':[{'type':'pushIcon','ids':'0','action':'push','time':'2','timestart':'1','ads':{'ad':["
			+ "{'image':'" + Address("one.png") + "','url':'https://promo.example/one'},{'image':'" + Address("two.png") + "','url':'https://promo.example/two'}]}},"
			+ "{'type':'checkUpdate','action':'update','version':'2.0','description':'Version 2.0 is out','timestart':'2'}]}".Replace('\'', '"'));
		Play.Start(popupUrl: Address("config.json"));

		// After 1 s of game time the icon shows the first ad's image, and OK opens that ad's page.
		Play.Do("wait 1");
		Assert.True(PopUpController.popupcontroller.PushIcon.activeInHierarchy);
		Assert.Equal("one.png", PopUpController.popupcontroller.PushIcon.GetComponent<Image>().sprite.name);
		Assert.Contains("OpenURL: https://promo.example/one", Play.Do("PopUpController.ChooseOK_PushIcon"));
		// Three more seconds must bring the second ad into view, and OK then opens the second
		// page.
		Play.Do("wait 3");
		Assert.Equal("two.png", PopUpController.popupcontroller.PushIcon.GetComponent<Image>().sprite.name);
		Assert.Contains("OpenURL: https://promo.example/two", Play.Do("PopUpController.ChooseOK_PushIcon"));

		// The update entry opens the confirm panel with its description; Yes opens the store page
		// and closes it, and No, after reopening, opens nothing.
		Assert.True(Game.MenuShowConfirms.activeSelf);
		Assert.Equal("Version 2.0 is out", MenuShowConfirm.menuShowConfirm.txtConfirmAlert.text);
		Assert.Contains("OpenURL: https://store.example/androidAppUrlQuick", Play.Do("MenuShowConfirm.ButtonYes"));
		Assert.False(Game.MenuShowConfirms.activeSelf);
		Assert.DoesNotContain("OpenURL", Play.Do("GameController.MenuShowConfirm_Show", "MenuShowConfirm.ButtonNo"));
		Assert.False(Game.MenuShowConfirms.activeSelf);

		// Opening play must hide the push icon.
		Play.Do("MenuHome.ButtonPlay");
		Assert.False(PopUpController.popupcontroller.PushIcon.activeInHierarchy);

		// The second config points at images that do not exist.
		File.WriteAllText(Path.Combine(dir, "none.json"), File.ReadAllText(Path.Combine(dir, "config.json")).Replace(".png", ".missing"));
		Play.Start(popupUrl: Address("none.json"));
		// The 5 s run is made on a task with a 10 s limit, so a hang fails the test instead of
		// blocking it, and the update prompt must still answer Yes.
		Assert.True(System.Threading.Tasks.Task.Run(() => Play.Do("wait 5")).Wait(10000));
		Assert.Contains("OpenURL: https://store.example/androidAppUrlQuick", Play.Do("MenuShowConfirm.ButtonYes"));
	}

	[Fact]
	public void PromoIconGoesAwayOffline()
	{
		// An unreadable config while the network is unreachable must flag the icon for removal and
		// hide it, and play must still open.
		Play.Start(popupUrl: "file:///no/such/config.json", network: NetworkReachability.NotReachable);
		Assert.True(PopUpController.popupcontroller.flagDestroyPushIcon);
		Assert.False(PopUpController.popupcontroller.PushIcon.activeInHierarchy);
		Play.Do("MenuHome.ButtonPlay");
		Assert.True(Game.MenuPlays.activeSelf);
	}

	[Fact]
	public void RatePromptShowsWhenTheLaunchCountAllowsAndTheAnswerSetsTheNextTime()
	{
		string dir = Play.Start();
		// On a fresh folder the rate dialog shows; answering RATED opens the store page and sets
		// checkRate to 1000, and after a restart on that folder the dialog stays away.
		Assert.Contains("Rate dialog: Rate this game", Play.Do("RateAppController.RatePopUp"));
		Assert.Contains("OpenURL: https://store.example/androidAppUrlQuick", Play.Do("dialog RATED"));
		Assert.Equal(1000, PlayerPrefs.GetInt("checkRate"));
		Play.Start(dir: dir);
		Assert.DoesNotContain("Rate dialog", Play.Do("RateAppController.RatePopUp"));

		// A new folder checks the other answers: REMIND, then after a restart DECLINED, which sets
		// checkRate to 50 and keeps the dialog away after the next restart.
		dir = Play.Start();
		Play.Do("RateAppController.RatePopUp", "dialog REMIND");
		Play.Start(dir: dir);
		Play.Do("RateAppController.RatePopUp", "dialog DECLINED");
		Assert.Equal(50, PlayerPrefs.GetInt("checkRate"));
		Play.Start(dir: dir);
		Assert.DoesNotContain("Rate dialog", Play.Do("RateAppController.RatePopUp"));
	}

	[Fact]
	public void ShareSendsTheStorePage()
	{
		Play.Start();
		// The share is expected to carry the same store page twice.
		Assert.Contains("Share: https://store.example/androidAppUrl / https://store.example/androidAppUrl", Play.Do("GameServices.shareLink"));
	}

	[Fact]
	public void DeveloperToolsBuildLevelsOpenOneAndGenerateAPuzzle()
	{
		Play.Start();
		// Levels are built into a temp folder so that the repository's own Resources are left
		// alone.
		Application.dataPath = Directory.CreateTempSubdirectory("levels").FullName;
		// With totalLevel set to 3, BuildData must write three level_*.bytes files into the
		// folder's Resources subfolder.
		Game.totalLevel = 3;
		Play.Do("BuildDataForDeveloper.BuildData");
		Assert.Equal(3, Directory.GetFiles(Path.Combine(Application.dataPath, "Resources"), "level_*.bytes").Length);

		// Opening the play panel and applying the play settings come before OpenData, which loads
		// the third built level by name.
		Play.Do("GameController.MenuPlay_Show", "CrosswordsAlgorithm.setSettingForPlay", "CrosswordsAlgorithm.OpenData level_3");
		Assert.True(Play.Board.CrToShow.Count > 1);
		Assert.Equal(LetterCells(), GameObject.FindGameObjectsWithTag("Tile").Length);

		// Each line of the word list is cut at its first '/' and trimmed, leaving the bare words
		// that every generated answer must come from.
		string[] list = File.ReadAllLines(Path.Combine(Application.persistentDataPath, "words.txt")).Select(l => l.Split('/')[0].Trim()).ToArray();
		Play.Do("CrosswordsAlgorithm.ClearDraw", "CrosswordsAlgorithm.NewGame");
		Assert.All(Play.Board.CrToShow, w => Assert.Contains(w.Word, list));
		Assert.Equal(LetterCells(), GameObject.FindGameObjectsWithTag("Tile").Length);
		// A new game shows the placeholder question until a word is chosen.
		Assert.Equal(Texts.tempQuestion_Play, PlayScreen.txtQuestion.text);
	}

	[Fact]
	public void SpriteInfoGivesANameASizeAndAnOrderByName()
	{
		Texture2D texture = new Texture2D(64, 32) { name = "b" };
		SPSpriteInfo fromTexture = new SPSpriteInfo { source = texture };
		// The second info has a target sprite named "a" and a 10 by 20 sprite cut from the 64 by
		// 32 texture named "b".
		SPSpriteInfo fromSprite = new SPSpriteInfo { targetSprite = new Sprite { name = "a" }, source = Sprite.Create(texture, new Rect(0, 0, 10, 20), Vector2.zero) };

		// Without a target sprite the name and size come from the texture; with one, the name
		// comes from the target and the size from the sprite's rect, and an empty info gives an
		// empty name.
		Assert.Equal(("b", 64f, 32f), (fromTexture.name, fromTexture.sizeForComparison.x, fromTexture.sizeForComparison.y));
		Assert.Equal(("a", 10f, 20f), (fromSprite.name, fromSprite.sizeForComparison.x, fromSprite.sizeForComparison.y));
		Assert.Equal("", new SPSpriteInfo().name);
		var sorted = new[] { fromTexture, fromSprite }.ToList();
		// The sort must put fromSprite first; its name "a" and its smaller size both come before
		// the other's, so either ordering would pass.
		sorted.Sort();
		Assert.Same(fromSprite, sorted[0]);
	}
}
