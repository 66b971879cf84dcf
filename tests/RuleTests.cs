// The crossword rules that the jobs rest on: where a word may stand, and what a generated puzzle holds.
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class RuleTests
{
	/// <summary>
	/// Builds a word with a fixed clue at the given start cell and direction, across when no
	/// direction is given.
	/// </summary>
	static CrossedWord Word(string word, int x, int y, CrossedWord.Direction direction = CrossedWord.Direction.Horizontal) =>
		new CrossedWord(word, "clue") { StartingPosition = new Tile(x, y), WordDirection = direction };

	[Fact]
	public void CanAcceptCountsACrossingAndRefusesClashesAndTouches()
	{
		CrossedWord cat = Word("cat", 0, 0);
		const CrossedWord.Direction down = CrossedWord.Direction.Vertical;

		// CanAccept gives 1 for a valid crossing: TEA going down at column 2 shares cat's t, with
		// case ignored.
		Assert.Equal(1, cat.CanAccept(Word("TEA", 2, 0, down)));
		// A parallel word two rows away neither crosses nor touches, which gives 0.
		Assert.Equal(0, cat.CanAccept(Word("dog", 0, 2)));
		// Each -1 is a refusal: sun's s clashes with t, tea overlaps in the same direction, dog in
		// the next row touches, dog at x = 3 touches cat's end, and dog going down from (1, 1)
		// reaches (1, 0), where o clashes with a.
		Assert.Equal(-1, cat.CanAccept(Word("sun", 2, 0, down)));
		Assert.Equal(-1, cat.CanAccept(Word("tea", 2, 0)));
		Assert.Equal(-1, cat.CanAccept(Word("dog", 0, 1)));
		Assert.Equal(-1, cat.CanAccept(Word("dog", 3, 0)));
		Assert.Equal(-1, cat.CanAccept(Word("dog", 1, 1, down)));
	}

	[Fact]
	public void SimilarLetterTilesListsTheCellsOfEachLetterIgnoringCase()
	{
		// There is one list per letter of EVE: e is found at indices 1 and 3 of level, so at x = 3
		// and 5 from start x = 2, and v at index 2, so x = 4.
		List<Tile>[] similar = Word("level", 2, 3).SimilarLetterTiles(Word("EVE", 0, 0));

		Assert.Equal(3, similar.Length);
		Assert.Equal(new[] { (3, 3), (5, 3) }, similar[0].Select(t => (t.X, t.Y)));
		Assert.Equal(new[] { (4, 3) }, similar[1].Select(t => (t.X, t.Y)));
	}

	[Fact]
	public void AGeneratedPuzzleReadsBackExactlyItsWordsLongestPlacedFirst()
	{
		Play.Start();
		List<CrossedWord> words = new[] { "tea", "elephant", "cat" }.Select(w => new CrossedWord(w, "")).ToList();
		// Sorting and then reversing must put the longest word first.
		words.Sort();
		words.Reverse();
		Assert.Equal("elephant", words[0].Word);

		CrosswordsAlgorithm board = Play.Board;
		board.setSettingForPlay();
		// Ten generated boards are each checked.
		for (int round = 0; round < 10; round++)
		{
			board.NewGameDev();
			board.DrawGameTest();
			var runs = new List<string>();
			for (int line = 0; line < 12; line++)
			{
				// Each row is read left to right and each column from row 11 down to row 0; every
				// run of more than one letter between spaces counts as a word.
				runs.AddRange(string.Concat(Enumerable.Range(0, 12).Select(x => board.ArrayTileCharacter[x, line])).Split(' ').Where(r => r.Length > 1));
				runs.AddRange(string.Concat(Enumerable.Range(0, 12).Select(y => board.ArrayTileCharacter[line, 11 - y])).Split(' ').Where(r => r.Length > 1));
			}
			// The runs must match the shown words exactly, so the board holds no extra or broken
			// word.
			Assert.Equal(board.CrToShow.Select(w => w.Word.ToUpper()).OrderBy(w => w), runs.OrderBy(w => w));
		}
	}
}
