using System;
using System.Collections.Generic;

/// <summary>
/// A word of the crossword with its clue, direction and first cell; saved with the puzzle data.
/// While generating, letter i stands at (X+i, Y) across and at (X, Y+i) down.
/// </summary>
[Serializable]
public class CrossedWord : IComparable<CrossedWord>
{
	public enum Direction { Horizontal, Vertical }

	public string Word { get; set; }
	public string Clue { get; set; }
	public Direction WordDirection { get; set; }
	public Tile StartingPosition { get; set; }

	public int Size { get { return Word.Length; } }

	public CrossedWord(string word, string clue)
	{
		Word = word;
		Clue = clue;
		WordDirection = Direction.Horizontal;
		StartingPosition = new Tile(0, 0);
	}

	public CrossedWord(CrossedWord other)
	{
		Word = other.Word;
		Clue = other.Clue;
		WordDirection = other.WordDirection;
		StartingPosition = new Tile(other.StartingPosition.X, other.StartingPosition.Y);
	}

	Tile TileAt(int i)
	{
		return WordDirection == Direction.Horizontal
			? new Tile(StartingPosition.X + i, StartingPosition.Y) : new Tile(StartingPosition.X, StartingPosition.Y + i);
	}

	/// <summary>
	/// The index of the letter on the cell, or -1 when the word doesn't cover it.
	/// </summary>
	int IndexAt(int x, int y)
	{
		int i = WordDirection == Direction.Horizontal ? x - StartingPosition.X : y - StartingPosition.Y;
		bool onLine = WordDirection == Direction.Horizontal ? y == StartingPosition.Y : x == StartingPosition.X;
		return onLine && i >= 0 && i < Size ? i : -1;
	}

	/// <summary>
	/// For each letter k of other, the cells of this word that hold the same letter.
	/// </summary>
	public List<Tile>[] SimilarLetterTiles(CrossedWord other)
	{
		List<Tile>[] similar = new List<Tile>[other.Size];
		for (int k = 0; k < other.Size; k++)
		{
			similar[k] = new List<Tile>();
			for (int i = 0; i < Size; i++)
			{
				if (char.ToUpper(Word[i]) == char.ToUpper(other.Word[k]))
					similar[k].Add(TileAt(i));
			}
		}
		return similar;
	}

	/// <summary>
	/// -1 when other can't stand where it is: it shares a cell running the same way, shares a cell
	/// with another letter, or touches a cell of this word that the two don't share. Otherwise the
	/// number of cells they share.
	/// </summary>
	public int CanAccept(CrossedWord other)
	{
		int shared = 0;
		for (int j = 0; j < other.Size; j++)
		{
			Tile t = other.TileAt(j);
			int i = IndexAt(t.X, t.Y);
			if (i >= 0)
			{
				if (WordDirection == other.WordDirection || char.ToUpper(Word[i]) != char.ToUpper(other.Word[j]))
					return -1;
				shared++;
			}
			else if (OnlyMine(other, t.X + 1, t.Y) || OnlyMine(other, t.X - 1, t.Y) || OnlyMine(other, t.X, t.Y + 1) || OnlyMine(other, t.X, t.Y - 1))
			{
				return -1;
			}
		}
		return shared;
	}

	bool OnlyMine(CrossedWord other, int x, int y)
	{
		return IndexAt(x, y) >= 0 && other.IndexAt(x, y) < 0;
	}

	/// <summary>
	/// Orders by Size, so the longest word comes last after Sort and first after Reverse.
	/// </summary>
	public int CompareTo(CrossedWord other)
	{
		return Size.CompareTo(other.Size);
	}
}
