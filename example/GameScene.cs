// The example's part of the engine: builds the game's objects as its Unity scene would hold them, delivers
// the host's typed commands and prints the screen as text. Program and the tests use it alike.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Walks up from the folder the program runs from until one holds src/Resources, and returns that
/// folder. If no ancestor has it, dir becomes null past the root and the next loop test throws a
/// NullReferenceException.
/// </summary>
public static class GameScene
{
	public static string RepositoryRoot()
	{
		DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory);
		while (!Directory.Exists(Path.Combine(dir.FullName, "src", "Resources"))) dir = dir.Parent;
		return dir.FullName;
	}

	/// <summary>Empties the engine, loads the scene, wakes it and runs its first half second.</summary>
	public static void Build(string persistentDataPath, string dataPath = null)
	{
		EngineLoop.Reset();
		// The paths are set before any component is made: the level count below reads
		// <dataPath>/Resources, and Resources.Load and PlayerPrefs find their files through these
		// statics. Without a dataPath argument the repository's src folder is used.
		Application.persistentDataPath = persistentDataPath;
		Application.dataPath = dataPath ?? Path.Combine(RepositoryRoot(), "src");
		Application.version = "1.0";

		// The root stays inactive while every reference is wired and is switched on only at the
		// end, so the behaviours are woken with their fields already filled, as a loaded scene's
		// are.
		GameObject scene = new GameObject("Scene");
		scene.SetActive(false);
		// Holds the Tile and Tile_Black templates. It is inactive, so they stand apart from the
		// board's cells.
		GameObject prefabs = Obj(scene, "Prefabs");
		prefabs.SetActive(false);

		GameObject controllers = Obj(scene, "Controllers");
		LanguageController language = controllers.AddComponent<LanguageController>();
		GameController game = controllers.AddComponent<GameController>();
		SoundController sound = controllers.AddComponent<SoundController>();
		CrosswordsAlgorithm crosswords = controllers.AddComponent<CrosswordsAlgorithm>();
		TileController tiles = controllers.AddComponent<TileController>();
		PopUpController popup = controllers.AddComponent<PopUpController>();
		UIManager ui = controllers.AddComponent<UIManager>();
		controllers.AddComponent<GameServices>();
		controllers.AddComponent<RateAppController>();
		controllers.AddComponent<ChooseRandomLevel>();
		controllers.AddComponent<BuildDataForDeveloper>().nameFileData = "words.txt";

		game.MenuHome = Obj(scene, "MenuHome");
		game.MenuPlays = Obj(scene, "MenuPlay");
		game.MenuShowConfirms = Obj(scene, "MenuShowConfirm");
		game.MenuLanguages = Obj(scene, "MenuLanguage");
		game.MenuPause = Obj(scene, "MenuPause");
		game.MenuDifficultyLevel = Obj(scene, "MenuDifficulty");
		// Counts the level_*.bytes files in <dataPath>/Resources. With level_1 to level_40 present
		// it is 40, and ChooseRandomLevel draws from 1 to 40. With none it is 0, and
		// Random.Range(1, 1) still returns 1.
		game.totalLevel = Directory.GetFiles(Path.Combine(Application.dataPath, "Resources"), "level_*.bytes").Length;
		// Gives every public string field of GameController a placeholder address ending in the
		// field's own name, so a button that opens such an address prints which field it used.
		foreach (FieldInfo field in Fields(game).Where(f => f.FieldType == typeof(string)))
			field.SetValue(game, "https://store.example/" + field.Name);

		ui.MenuHome_Wrap = Obj(game.MenuHome, "MenuHome_Wrap");
		ui.MenuPlay_Wrap = Obj(game.MenuPlays, "MenuPlay_Wrap");
		ui.MenuPlay_Pause = Obj(game.MenuPause, "MenuPlay_Pause");
		ui.MenuShowConfirm_Wrap = Obj(game.MenuShowConfirms, "MenuShowConfirm_Wrap");
		ui.MenuLanguage_Wrap = Obj(game.MenuLanguages, "MenuLanguage_Wrap");
		ui.MenuDifficult_Wrap = Obj(game.MenuDifficultyLevel, "MenuDifficult_Wrap");

		// Button.image looks up this Image, and Render reads the sound icon's sprite through it.
		GameObject soundIcon = Obj(game.MenuHome, "ButtonSound");
		soundIcon.AddComponent<Image>();
		sound.ButtonSound_MenuHome = soundIcon.AddComponent<Button>();
		sound.ObjectButtonSound_MenuHome = soundIcon;
		popup.PushIcon = Obj(game.MenuHome, "PushIcon");
		popup.PushIcon.AddComponent<Image>();
		// Read from the environment; when the variable is unset, the value is an empty string.
		popup.URL = Environment.GetEnvironmentVariable("POPUP_URL") ?? "";

		// Tap and RenderPlay read tile positions as multiples of sizeTile, so cell (3, 2) sits at
		// local position (180, 120). maxCountTile is the side of the grid RenderPlay draws, 12 by
		// 12.
		crosswords.sizeTile = 60;
		crosswords.maxCountTile = 12;
		crosswords.numberOfWord = 8;
		crosswords.WrapTile = Obj(game.MenuPlays, "WrapTile");
		// This is the template board cell. The Tile tag is how Tap and RenderPlay find cells, and
		// RenderPlay reads the letter from the child Text through the Button. Tile_Black carries
		// no Button, which is why RenderPlay checks the tag before looking for one.
		crosswords.Tile = Obj(prefabs, "Tile");
		crosswords.Tile.tag = "Tile";
		crosswords.Tile.AddComponent<Button>();
		crosswords.Tile.AddComponent<Image>();
		crosswords.Tile.AddComponent<TileClick>();
		Obj(crosswords.Tile, "Text").AddComponent<Text>();
		crosswords.Tile_Black = Obj(prefabs, "Tile_Black");
		crosswords.Tile_Black.tag = "TileBlack";
		crosswords.Tile_Black.AddComponent<Image>();

		MenuPlay play = game.MenuPlays.AddComponent<MenuPlay>();
		play.keyboardWrap = Obj(game.MenuPlays, "keyboardWrap");
		play.keyboardEasyNormal = Obj(play.keyboardWrap, "keyboardEasyNormal");
		Keyboard keyboard = play.keyboardEasyNormal.AddComponent<Keyboard>();
		// Makes ten keys, key0 to key9, each with a Text. ArrangeKeyboard fills at most ten, so a
		// word with more different letters shows only the first ten of its shuffled list.
		keyboard.keys = Enumerable.Range(0, 10).Select(i => Obj(play.keyboardEasyNormal, "key" + i)).ToArray();
		foreach (GameObject key in keyboard.keys) key.AddComponent<Text>();
		// Sets keyboardEN through keyboardFR by name. A name with no such field makes GetField
		// return null and SetValue throw.
		foreach (string edition in new[] { "EN", "DE", "RU", "NO", "ES", "FR" })
			typeof(MenuPlay).GetField("keyboard" + edition).SetValue(play, Obj(play.keyboardWrap, "keyboard" + edition));
		play.MenuWin = Obj(game.MenuPlays, "MenuWin");
		// The six Hard keyboards and the win panel start hidden. RenderPlay reports each one only
		// once it becomes active.
		foreach (GameObject hidden in new[] { play.keyboardEN, play.keyboardDE, play.keyboardRU, play.keyboardNO, play.keyboardES, play.keyboardFR, play.MenuWin })
			hidden.SetActive(false);
		play.btnNewGame = Obj(play.MenuWin, "btnNewGame");
		language.txtWin_Win = Obj(play.MenuWin, "txtWin").AddComponent<Text>();
		language.txtDifficulty_Home = Obj(game.MenuHome, "txtDifficulty").AddComponent<Text>();

		MenuLanguage languages = game.MenuLanguages.AddComponent<MenuLanguage>();
		MenuDifficulty difficulty = game.MenuDifficultyLevel.AddComponent<MenuDifficulty>();
		// Wire comes after the explicit assignments and fills only the fields they left null, so
		// the references set above are kept.
		Wire(sound, tiles, play, game.MenuHome.AddComponent<MenuHome>(), game.MenuPause.AddComponent<MenuPause>(),
			game.MenuShowConfirms.AddComponent<MenuShowConfirm>(), languages, difficulty);
		// Starts each picker's choose marks on iconChooseNo. This must follow Wire, which gave
		// every mark an Image and created the iconChooseNo Sprite.
		foreach (MonoBehaviour picker in new MonoBehaviour[] { languages, difficulty })
			foreach (FieldInfo mark in Fields(picker).Where(f => f.Name.StartsWith("choose")))
				((GameObject)mark.GetValue(picker)).GetComponent<Image>().sprite = (Sprite)Fields(picker).First(f => f.Name == "iconChooseNo").GetValue(picker);

		scene.SetActive(true);
		EngineLoop.Run(0.5f);
	}

	/// <summary>
	/// Creates a named object under the given one, so hiding the parent hides it too, as Render's
	/// activeInHierarchy checks assume.
	/// </summary>
	static GameObject Obj(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>Sets each public field still empty as the scene does: sprites by name, Texts and
	/// GameObjects as children of the behaviour's object (sounds with an AudioSource, the rest with
	/// an Image, buttons with a Button too).</summary>
	static void Wire(params MonoBehaviour[] behaviours)
	{
		// Only reference-typed fields can be null, so ints and bools are never touched, and each
		// Sprite gets a fresh Sprite named after its field. For example, btnPlay on MenuHome
		// becomes a child btnPlay with an Image and a Button, and txtQuestion becomes a child with
		// a Text. A field starting with sound gets an AudioSource, which prints the child's name
		// when played.
		foreach (MonoBehaviour behaviour in behaviours)
			foreach (FieldInfo field in Fields(behaviour).Where(f => f.GetValue(behaviour) == null))
			{
				if (field.FieldType == typeof(Sprite)) { field.SetValue(behaviour, new Sprite { name = field.Name }); continue; }
				GameObject go = Obj(behaviour.gameObject, field.Name);
				if (field.FieldType == typeof(Text)) { field.SetValue(behaviour, go.AddComponent<Text>()); continue; }
				if (field.Name.StartsWith("sound")) go.AddComponent<AudioSource>();
				else go.AddComponent<Image>();
				if (field.Name.StartsWith("btn")) go.AddComponent<Button>();
				field.SetValue(behaviour, go);
			}
	}

	/// <summary>
	/// Takes public instance fields only. The static singleton fields such as menuDifficulty are
	/// left out, so Wire never fills them and Awake sets them.
	/// </summary>
	static FieldInfo[] Fields(MonoBehaviour behaviour) => behaviour.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public);

	/// <summary>Carries out one typed command, then lets half a second of game time pass.</summary>
	public static void Command(string line)
	{
		// Runs of spaces are collapsed, so "tap  3   2" reads as three words. The commands are tap
		// X Y, key Escape, wait SECONDS, dialog RATED|REMIND|DECLINED, or Class.Method followed by
		// its arguments.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			// An empty or all-space line returns from inside the try, so no game time passes for
			// it. A missing argument or a bad number throws and is printed as an error, and the
			// half second still runs.
			if (words.Length == 0) return;
			else if (words[0] == "tap") Tap(int.Parse(words[1]), int.Parse(words[2]));
			else if (words[0] == "key") Input.Press(Enum.Parse<KeyCode>(words[1]));
			else if (words[0] == "wait") EngineLoop.Run(float.Parse(words[1]));
			else if (words[0] == "dialog") MobileNativeRateUs.Answer(Enum.Parse<MNDialogResult>(words[1]));
			else Call(words[0], words.Skip(1).ToArray());
		}
		catch (Exception e)
		{
			// Exceptions raised by the invoked game method arrive wrapped in
			// TargetInvocationException, and the inner one carries the game's own message.
			Console.WriteLine("Error: " + (e is TargetInvocationException ? e.InnerException : e).Message);
		}
		EngineLoop.Run(0.5f);
	}

	/// <summary>Calls a public method on the scene's component of that class, as a button wired to it does.</summary>
	static void Call(string target, string[] args)
	{
		// "MenuHome.ButtonPlay" splits into class MenuHome and method ButtonPlay. A target with no
		// dot throws IndexOutOfRangeException, which Command reports as an error. The class is
		// looked up in the game's own assembly.
		string[] parts = target.Split('.');
		Type type = typeof(GameController).Assembly.GetType(parts[0]) ?? throw new ArgumentException("no class " + parts[0]);
		// Takes the first public method of that name with as many parameters as arguments. Each
		// text argument is converted to its parameter's type, so "Keyboard.ButtonKey 3" passes the
		// int 3.
		MethodInfo method = type.GetMethods().FirstOrDefault(m => m.Name == parts[1] && m.GetParameters().Length == args.Length)
			?? throw new ArgumentException("no method " + target + " taking " + args.Length + " argument(s)");
		object[] values = method.GetParameters().Select((p, i) => Convert.ChangeType(args[i], p.ParameterType)).ToArray();
		method.Invoke(EngineLoop.Find(type), values);
	}

	static void Tap(int x, int y)
	{
		// Grid coordinates are scaled by sizeTile and compared exactly with each tagged tile's
		// local position: with sizeTile 60, tap 3 2 looks for (180, 120).
		float size = CrosswordsAlgorithm.crosswordsAlgorithm.sizeTile;
		GameObject tile = GameObject.FindGameObjectsWithTag("Tile")
			.FirstOrDefault(t => t.transform.localPosition.x == x * size && t.transform.localPosition.y == y * size)
			?? throw new ArgumentException("no tile at " + x + " " + y);
		tile.GetComponent<TileClick>().clickTile();
	}

	/// <summary>The screen as text: the active panels and what each shows.</summary>
	public static string Render()
	{
		GameController game = GameController.gamecontroller;
		StringBuilder screen = new StringBuilder("== panels:");
		// Panels are listed in this fixed order, each by its own active flag, whatever the state
		// of its parents.
		foreach (GameObject panel in new[] { game.MenuHome, game.MenuPlays, game.MenuPause, game.MenuShowConfirms, game.MenuLanguages, game.MenuDifficultyLevel }.Where(p => p.activeSelf))
			screen.Append(" " + panel.name);
		screen.AppendLine();
		if (game.MenuHome.activeSelf)
		{
			GameObject icon = PopUpController.popupcontroller.PushIcon;
			// A missing sprite prints as nothing through ?.name. The promo part appears only while
			// PushIcon is active in the hierarchy.
			screen.AppendLine("Home: difficulty " + LanguageController.languageController.txtDifficulty_Home.text
				+ " | sound icon " + SoundController.soundcontroller.ButtonSound_MenuHome.image.sprite?.name
				+ (icon.activeInHierarchy ? " | promo " + icon.GetComponent<Image>().sprite?.name : ""));
		}
		if (game.MenuPlays.activeSelf) RenderPlay(screen);
		if (game.MenuShowConfirms.activeSelf) screen.AppendLine("Update prompt: " + MenuShowConfirm.menuShowConfirm.txtConfirmAlert.text + " [ButtonYes | ButtonNo]");
		if (game.MenuLanguages.activeSelf) RenderMarks(screen, "Languages:", MenuLanguage.menuLanguage, "btnLang", "choose");
		if (game.MenuDifficultyLevel.activeSelf) RenderMarks(screen, "Difficulty:", MenuDifficulty.menuDifficulty, "btn", "choose");
		return screen.ToString();
	}

	static void RenderPlay(StringBuilder screen)
	{
		CrosswordsAlgorithm crosswords = CrosswordsAlgorithm.crosswordsAlgorithm;
		// Draws a maxCountTile square of three-character cells. A tile whose sprite is TileActive
		// shows as "[A]", one on TileChoose as "(A)", any other as " A ". A black tile's letter is
		// "#", an empty letter is "_", and three spaces mark a cell with no tile.
		int size = crosswords.maxCountTile;
		string[,] cells = new string[size, size];
		foreach (GameObject tile in GameObject.FindGameObjectsWithTag("Tile").Concat(GameObject.FindGameObjectsWithTag("TileBlack")))
		{
			int x = (int)(tile.transform.localPosition.x / crosswords.sizeTile), y = (int)(tile.transform.localPosition.y / crosswords.sizeTile);
			Sprite sprite = tile.GetComponent<Image>().sprite;
			string letter = tile.tag == "TileBlack" ? "#" : tile.GetComponent<Button>().GetComponentInChildren<Text>().text;
			letter = letter == "" ? "_" : letter;
			cells[x, y] = sprite == TileController.tileController.TileActive ? "[" + letter + "]"
				: sprite == TileController.tileController.TileChoose ? "(" + letter + ")" : " " + letter + " ";
		}
		screen.AppendLine("    " + string.Concat(Enumerable.Range(0, size).Select(x => x.ToString().PadLeft(2) + " ")));
		// Rows print from the top y down to 0, so y grows upward as in the tiles' positions. The
		// header pads each column number to line up with the three-wide cells.
		for (int y = size - 1; y >= 0; y--)
			screen.AppendLine(y.ToString().PadLeft(2) + "  " + string.Concat(Enumerable.Range(0, size).Select(x => cells[x, y] ?? "   ")));
		MenuPlay play = MenuPlay.menuPlay;
		screen.AppendLine("Clue: " + play.txtQuestion.text);
		if (play.keyboardEasyNormal.activeInHierarchy)
			screen.AppendLine("Keys:" + string.Concat(Keyboard.keyboard.keys.Select((k, i) => k.activeSelf && k.GetComponent<Text>().text != "" ? " " + i + ":" + k.GetComponent<Text>().text : "")));
		foreach (string edition in new[] { "EN", "DE", "RU", "NO", "ES", "FR" })
			if (((GameObject)typeof(MenuPlay).GetField("keyboard" + edition).GetValue(play)).activeInHierarchy)
				screen.AppendLine("Keyboard " + edition + " (Hard): type with TileController.processTile L");
		if (play.MenuWin.activeSelf) screen.AppendLine("Win panel: " + LanguageController.languageController.txtWin_Win.text + " [MenuPlay.ButtonNewGame]");
		if (GameController.gamecontroller.MenuPause.activeSelf) screen.AppendLine("Pause: [ButtonBack | ButtonSolve | ButtonExit]");
	}

	static void RenderMarks(StringBuilder screen, string title, MonoBehaviour picker, string buttonPrefix, string markPrefix)
	{
		screen.Append(title);
		foreach (FieldInfo mark in Fields(picker).Where(f => f.Name.StartsWith(markPrefix)))
		{
			// With markPrefix choose and buttonPrefix btn, the field chooseEasy gives the label
			// Easy and the button field btnEasy, and the line reads "Easy=iconChooseYes".
			// "(disabled)" is added when that button is not interactable. A missing button field
			// yields null through ?. and adds no note.
			string name = mark.Name.Substring(markPrefix.Length);
			Button button = (picker.GetType().GetField(buttonPrefix + name)?.GetValue(picker) as GameObject)?.GetComponent<Button>();
			screen.Append(" " + name + "=" + ((GameObject)mark.GetValue(picker)).GetComponent<Image>().sprite?.name
				+ (button != null && !button.interactable ? "(disabled)" : ""));
		}
		screen.AppendLine();
	}
}
