// Test helpers: the example's scene in a data folder of its own, typed commands and what they print.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	/// <summary>A new data folder holding the word list and, when given, saved settings; the scene is started on it.</summary>
	public static string Start(string prefs = null, string popupUrl = null, string dir = null,
		NetworkReachability network = NetworkReachability.ReachableViaLocalAreaNetwork)
	{
		if (dir == null)
		{
			dir = Directory.CreateTempSubdirectory("crossword").FullName;
			File.Copy(Path.Combine(GameScene.RepositoryRoot(), "data", "words.txt"), Path.Combine(dir, "words.txt"));
		}
		if (prefs != null) File.WriteAllText(Path.Combine(dir, "PlayerPrefs.txt"), prefs.Replace(' ', '\t').Replace(',', '\n'));
		Environment.SetEnvironmentVariable("POPUP_URL", popupUrl);
		Application.internetReachability = network;
		Printed = Output(() => GameScene.Build(dir));
		return dir;
	}

	/// <summary>What the last start printed.</summary>
	public static string Printed { get; private set; }

	public static string Do(params string[] commands) => Output(() => { foreach (string c in commands) GameScene.Command(c); });

	static string Output(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try { action(); }
		finally { Console.SetOut(console); }
		return output.ToString();
	}

	public static CrosswordsAlgorithm Board => CrosswordsAlgorithm.crosswordsAlgorithm;

	public static int Row(CrossedWord word, int i = 0) =>
		Board.maxCountTile - 1 + word.StartingPosition.Y - (word.WordDirection == CrossedWord.Direction.Vertical ? i : 0);

	public static int Column(CrossedWord word, int i = 0) =>
		word.StartingPosition.X + (word.WordDirection == CrossedWord.Direction.Horizontal ? i : 0);

	/// <summary>Taps the word's first cell until its own direction is chosen.</summary>
	public static void Choose(CrossedWord word)
	{
		bool across = word.WordDirection == CrossedWord.Direction.Horizontal;
		for (int tries = 0; tries < 2; tries++)
		{
			Do("tap " + Column(word) + " " + Row(word));
			if (TileController.tileController.listTileInput.All(t => across ? t.posY == Row(word) : t.posX == Column(word))) return;
		}
	}

	/// <summary>Types every answer with the Hard keys, word by word.</summary>
	public static string TypeAnswers()
	{
		string printed = "";
		foreach (CrossedWord word in Board.CrToShow.ToList())
		{
			Choose(word);
			foreach (char letter in word.Word.ToUpper()) printed += Do("TileController.processTile " + letter);
		}
		return printed;
	}
}
