/*
 * Runs crossword play on a grid: a tap picks the word through the tapped cell, highlights its
 * tiles, shows its clue and keyboard, and then places typed letters tile by tile. The solution
 * lives in CrosswordsAlgorithm.ArrayTileCharacter[x, y] with ' ' for blank cells, and the player's
 * letters go into ArrayTileCharacterTempInput. On-screen tiles are found by dividing their local
 * position by sizeTile. chooseTileInput fills listTileInput with the word's cells in reading order
 * and sets posCurrentTitle, and processTile and deleteTextTileActive then write or clear the cell
 * at that index and move it. Each processTile call starts checkWin, and once flagWin is set,
 * whether by a win or by HintAllTile, further keys are ignored.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class TileController : MonoBehaviour {

	/// <summary>
	/// Instance set in Awake and reached by other scripts through this field; it is null until that
	/// Awake has run.
	/// </summary>
	public static TileController tileController;

	/// <summary>
	/// Idle tile look; resetColorTile puts every tile back to it.
	/// </summary>
	public Sprite TileClassic;
	/// <summary>
	/// Look for tiles of the selected word, and for tiles that just received or lost a letter.
	/// </summary>
	public Sprite TileChoose;
	/// <summary>
	/// Look for the tile that takes the next key.
	/// </summary>
	public Sprite TileActive;

	/// <summary>
	/// Grid coordinates of the tile last marked active by changeColorTileActive; -1 after
	/// startTileController.
	/// </summary>
	public int posXCurrent;
	public int posYCurrent;

	/// <summary>
	/// Length of the answer whose clue showQuestion last displayed.
	/// </summary>
	public int crwWordLength;
	/// <summary>
	/// Start cell of the selected word: the leftmost cell of a row word, the top (largest y) cell
	/// of a column word. These and directionCurrent keep their values between calls and change only
	/// when a scan reaches a word end.
	/// </summary>
	int posXFirst;
	int posYFirst;
	/// <summary>
	/// 0 for a row word, 1 for a column word.
	/// </summary>
	int directionCurrent;
	int flagChooseTile;

	/// <summary>
	/// Index into listTileInput of the cell the next key goes to.
	/// </summary>
	public int posCurrentTitle;
	public bool stageOfKeyboard;

	public bool flagClickOnTile;
	public bool flagWin;

	/// <summary>
	/// Cells of the selected word, sorted into reading order at the end of chooseTileInput.
	/// </summary>
	public List<ListTileInput> listTileInput = new List<ListTileInput>();
	/// <summary>
	/// Keeps the cells in scan order, because it is given the list that the sort then replaces in
	/// listTileInput.
	/// </summary>
	public List<ListTileInput> listTileInputGeneral = new List<ListTileInput>();

	void Awake ()
	{
		tileController = this;
	}
		
	/// <summary>
	/// Clears the selection state; -1 marks that no cell is current and no word start is known.
	/// </summary>
	public void startTileController()
	{
		stageOfKeyboard = false;
		flagClickOnTile = false;
		posXCurrent = -1;
		posYCurrent = -1;
		posXFirst = -1;
		posYFirst = -1;
	}

	/// <summary>
	/// Shows the clue and keyboard for the word of the given direction that passes through the
	/// cell. Word cells are rebuilt from StartingPosition: row words run along x at y =
	/// maxCountTile-1 + StartingPosition.Y, and column words run downward from that y. With
	/// maxCountTile 10 and StartingPosition (2,0), a column word covers (2,9), (2,8) and so on. The
	/// loop does not stop at a match, so if several words match, the last one's clue stays.
	/// </summary>
	public void showQuestion (int LetterPosX, int LetterPosY, int Direction)
	{
		for (int i = 0; i < CrosswordsAlgorithm.crosswordsAlgorithm.CrToShow.Count; i++)
		{
			CrossedWord ct = CrosswordsAlgorithm.crosswordsAlgorithm.CrToShow[i];

			for (int j = 0; j < ct.Size; j++)
			{
				if (Direction == 0)
				{
					if (ct.WordDirection == CrossedWord.Direction.Horizontal)
					{
						Vector2 v = new Vector2 (ct.StartingPosition.X + j, CrosswordsAlgorithm.crosswordsAlgorithm.maxCountTile-1 + ct.StartingPosition.Y);

						if (v.x == LetterPosX && v.y == LetterPosY)
						{
							MenuPlay.menuPlay.txtQuestion.text = ct.Clue;
							crwWordLength = ct.Word.Length;
							try
							{
								// Any exception from arranging the keyboard is ignored, so the
								// clue still shows.
								Keyboard.keyboard.ArrangeKeyboard (ct.Word.ToString());
							}catch
							{}
						}
					}
				} else
				{
					if (Direction == 1)
					{
						if (ct.WordDirection == CrossedWord.Direction.Vertical)
						{
							Vector2 v = new Vector2 (ct.StartingPosition.X, CrosswordsAlgorithm.crosswordsAlgorithm.maxCountTile-1 + (ct.StartingPosition.Y-j));

							if (v.x == LetterPosX && v.y == LetterPosY)
							{
								MenuPlay.menuPlay.txtQuestion.text = ct.Clue;
								crwWordLength = ct.Word.Length;
								try
								{
									Keyboard.keyboard.ArrangeKeyboard (ct.Word.ToString());
								}catch
								{}
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Selects the word through the tapped cell. On a first tap the row word is tried, and the
	/// column word only if the row has no neighbouring letter. With twoClickInTile the column is
	/// tried first and the row is the fallback. It then shows the clue, marks the word's tiles, and
	/// makes the tapped cell the one to type into.
	/// </summary>
	public void chooseTileInput(int LetterPosX, int LetterPosY, bool twoClickInTile)
	{
		int scount = 0;
		flagClickOnTile = true;

		// Both lists are emptied before the scans refill listTileInput.
		listTileInput.Clear();
		listTileInputGeneral.Clear();
		
        if (!twoClickInTile)
        {
    		// Scan right from the tapped cell, inclusive, until a blank or the grid edge.
    		for (int i = LetterPosX; i < CrosswordsAlgorithm.crosswordsAlgorithm.maxCountTile; i++)
    		{
    			if (CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTileCharacter[i, LetterPosY] != ' ')
    			{
    				listTileInput.Add(new ListTileInput(i,LetterPosY));
    				scount++;
    			} else
    			{
    				break;
    			}
    		}
    
    		// Scan left, again starting at the tapped cell. That cell is not added twice, but it
    		// is counted again, so a cell with no row neighbours yields scount 2. The leftmost
    		// letter becomes the word start.
    		for(int i = LetterPosX; i>=0 ; i--)
    		{
    			if (CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTileCharacter[i, LetterPosY] != ' ')
    			{
    				if (i < LetterPosX)
    				{
    					listTileInput.Add(new ListTileInput(i,LetterPosY));
    				}
    				scount++;
    
    				if (i - 1 >= 0)
    				{
    					if (CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTileCharacter [i - 1, LetterPosY] == ' ') 
    					{
    						posXFirst = i;
    						posYFirst = LetterPosY;
    						directionCurrent = 0;
    						break;
    					}
    				}
    
    				if (i == 0)
    				{
    					posXFirst = i;
    					posYFirst = LetterPosY;
    					directionCurrent = 0;
    				}
    			}else
    			{
    				break;
    			}
    		}
    
    		// Two or fewer means the tapped cell stands alone in its row, so the column word is
    		// taken instead. Example: letters at x=3..5 with a tap at x=4; the right scan counts 4
    		// and 5, the left scan counts 4 and 3, so scount is 4 and the row word stays.
    		if (scount <= 2)
    		{
    			listTileInput.Clear();
    			// Scan up (y increasing) from the tapped cell; the last letter before a blank or
    			// the top edge becomes the word start.
    			for (int i = LetterPosY; i < CrosswordsAlgorithm.crosswordsAlgorithm.maxCountTile; i++)
    			{
    				if (CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTileCharacter[LetterPosX, i] != ' ')
    				{
    					listTileInput.Add(new ListTileInput(LetterPosX,i));
    
    					if (i + 1 < CrosswordsAlgorithm.crosswordsAlgorithm.maxCountTile)
    					{
    						if (CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTileCharacter [LetterPosX, i + 1] == ' ') 
    						{
    							posXFirst = LetterPosX;
    							posYFirst = i;
    							directionCurrent = 1;
    							break;
    						}
    					}
    
    					if (i == CrosswordsAlgorithm.crosswordsAlgorithm.maxCountTile - 1)
    					{
    						posXFirst = LetterPosX;
    						posYFirst = i;
    						directionCurrent = 1;
    					}
    				} else
    				{
    					break;
    				}
    			}
    
    			// Scan down from the cell below the tapped one, adding letters until a blank.
    			for (int i = LetterPosY - 1; i >= 0; i--)
    			{
    				if (CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTileCharacter[LetterPosX, i] != ' ')
    				{
    					listTileInput.Add(new ListTileInput(LetterPosX,i));
    
    					if (i - 1 >= 0)
    					{
    						if (CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTileCharacter [LetterPosX, i - 1] == ' ') 
    						{
    							break;
    						}
    					}
    				} else
    				{
    					break;
    				}
    			}
    		}
        }else
        {
            // On a second tap on the same cell, the column word is scanned first, the same way as
            // in the fallback above.
            for (int i = LetterPosY; i < CrosswordsAlgorithm.crosswordsAlgorithm.maxCountTile; i++)
            {
                if (CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTileCharacter[LetterPosX, i] != ' ')
                {
                    listTileInput.Add(new ListTileInput(LetterPosX,i));
                    scount++;

                    if (i + 1 < CrosswordsAlgorithm.crosswordsAlgorithm.maxCountTile)
                    {
                        if (CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTileCharacter [LetterPosX, i + 1] == ' ') 
                        {
                            posXFirst = LetterPosX;
                            posYFirst = i;
                            directionCurrent = 1;
                            break;
                        }
                    }

                    if (i == CrosswordsAlgorithm.crosswordsAlgorithm.maxCountTile - 1)
                    {
                        posXFirst = LetterPosX;
                        posYFirst = i;
                        directionCurrent = 1;
                    }
                } else
                {
                    break;
                }
            }
            
            for (int i = LetterPosY - 1; i >= 0; i--)
            {
                if (CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTileCharacter[LetterPosX, i] != ' ')
                {
                    listTileInput.Add(new ListTileInput(LetterPosX,i));
                    scount++;
                    if (i - 1 >= 0 && CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTileCharacter[LetterPosX, i-1] == ' ')
                    {
                        break;
                    }
                } else
                {
                    break;
                }
            }
            
            // The column scans count each cell once, so a score of 1 means the tapped cell alone.
            if (scount <= 1)
            {
                // Row fallback, scanned the same way as on a first tap.
                listTileInput.Clear();
                for(int i = LetterPosX; i< CrosswordsAlgorithm.crosswordsAlgorithm.maxCountTile; i++)
                {
                    if (CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTileCharacter[i, LetterPosY] != ' ')
                    {
                        listTileInput.Add(new ListTileInput(i,LetterPosY));
                        scount++;
                    } else
                    {
                        break;
                    }
                }
    
                for(int i = LetterPosX; i>=0 ; i--)
                {
                    if (CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTileCharacter[i, LetterPosY] != ' ')
                    {
                        if (i < LetterPosX)
                        {
                            listTileInput.Add(new ListTileInput(i,LetterPosY));
                        }
                        scount++;
    
                        if (i - 1 >= 0)
                        {
                            if (CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTileCharacter [i - 1, LetterPosY] == ' ') 
                            {
                                posXFirst = i;
                                posYFirst = LetterPosY;
                                directionCurrent = 0;
                                break;
                            }
                        }
    
                        if (i == 0)
                        {
                            posXFirst = i;
                            posYFirst = LetterPosY;
                            directionCurrent = 0;
                        }
                    }else
                    {
                        break;
                    }
                }
            }
        }
        // Both fields now refer to one list. The sorts below give listTileInput a new list, so
        // listTileInputGeneral keeps the scan order.
        listTileInputGeneral = listTileInput;

		// The tapped cell's offset from the word start is its index once the list is sorted.
		// Example: a row word at x=3..6 tapped at x=5 gives 2; a column word at y=5..8 tapped at
		// y=6 gives 8-6=2.
		if (directionCurrent == 0)
		{
		    posCurrentTitle = LetterPosX - posXFirst;
			showQuestion(LetterPosX, LetterPosY, 0);
		}

		if (directionCurrent == 1)
		{
		    posCurrentTitle = posYFirst - LetterPosY;
			showQuestion(LetterPosX, LetterPosY, 1);
		}

 		// LINQ sorts are stable, so after the second sort the list is ordered by y descending,
 		// with ties left in x order. Row words then read left to right and column words top to
 		// bottom, matching the posCurrentTitle offsets.
 		listTileInput = listTileInput.OrderBy (x => x.posX).ToList();
		listTileInput = listTileInput.OrderByDescending (y => y.posY).ToList();

		for (int i = 0; i < listTileInput.Count(); i++)
		{
			changeColorTileChoose(listTileInput[i].posX, listTileInput[i].posY);
		}

        // If the chosen entry is a (-1,-1) entry, the index moves to the first entry from the
        // start of the list that is not.
        if (listTileInput[posCurrentTitle].posX == -1 && listTileInput[posCurrentTitle].posY == -1)
        {
            for (int i = 0; i < listTileInput.Count(); i++)
            {
                if (listTileInput[i].posX == -1 && listTileInput[i].posY == -1)
                {
                    posCurrentTitle++;
                }
                else
                {
                    posCurrentTitle = i;
                    break;
                }
            }
        }            

		// Highlights the current cell without writing a letter.
		stageOfKeyboard = true;
		processTile ("_");
	}

	/// <summary>
	/// Clears both the word and active highlights on every tile.
	/// </summary>
	public void resetColorTile()
	{
		foreach (var ge in CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTile)
		{
			ge.GetComponent<Button>().image.sprite = TileClassic;
		}
	}

	/// <summary>
	/// Waits 0.3 s, then compares the player's letters with the solution in every cell, blanks
	/// included.
	/// </summary>
	public IEnumerator checkWin()
	{
		yield return new WaitForSeconds (0.3f);
		// A win or a hint in the meantime has already shown its panel.
		if (flagWin) yield break;
		// The flag is raised before the comparison, and any differing cell lowers it. It therefore
		// ends true only when all maxCountTile × maxCountTile cells match, and the comparison runs
		// within one frame.
		flagWin = true;

		for (int i = 0; i < CrosswordsAlgorithm.crosswordsAlgorithm.maxCountTile; i++)
		{
			for (int j = 0; j < CrosswordsAlgorithm.crosswordsAlgorithm.maxCountTile; j++)
			{
				if (CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTileCharacterTempInput[i,j].ToString () != CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTileCharacter[i, j].ToString ())
				{
					flagWin = false;
				}
			}
		}

		// On a full match, tile taps are marked off and the Win panel opens; processTile ignores
		// keys from then on.
		if (flagWin)
		{
			flagClickOnTile = false;
			MenuPlay.menuPlay.MenuWin_Show("Win");
		}
	}

	/// <summary>
	/// Handles one key for the selected word. "_" only highlights the current cell; any other
	/// string is written into it, and the index moves to the next entry after it that is not
	/// (-1,-1). On the last cell the index stays, so further keys overwrite that cell.
	/// </summary>
	public void processTile(string s)
	{
		if (!flagWin)
		{
			bool jump = true;
			if (s == "_")
			{
				// Errors here, such as an index outside the list, are ignored.
				try
				{
					changeColorTileActive(listTileInput[posCurrentTitle].posX, listTileInput[posCurrentTitle].posY); 
				}catch
				{
				}
			}else
			{
				try
				{
					// char.Parse inside changeTextTileActive throws unless the string is exactly
					// one character. The catch swallows that, after the tile text has already been
					// set.
					changeTextTileActive(listTileInput[posCurrentTitle].posX, listTileInput[posCurrentTitle].posY, s); 
				}catch
				{
				}

				if (posCurrentTitle < listTileInput.Count())
				{
					for(int i = posCurrentTitle+1; i<listTileInput.Count(); i++)
					{
						if (listTileInput[i].posX != -1 && listTileInput[i].posY != -1)
						{
							posCurrentTitle = i;
							break;
						}
					}

					// If the index sits on a (-1,-1) entry, it walks back over such entries.
					if (listTileInput[posCurrentTitle].posX == -1 && listTileInput[posCurrentTitle].posY == -1)
					{
						if (listTileInput.Count() > 0)
						{
							for(int i = posCurrentTitle; i>=0; i--)
							{
								if (listTileInput[i].posX == -1 && listTileInput[i].posY == -1)
								{
									posCurrentTitle--;
								} else
								{
									break;
								}
							}

							if (listTileInput[posCurrentTitle].posX == -1 && listTileInput[posCurrentTitle].posY == -1)
							{
								posCurrentTitle = -1;
							}
						}else
						{
							stageOfKeyboard = false;
						}
					}

					jump = true;
				}

				// Highlights the tile the index now points to.
				if (listTileInput.Count() > 0)
				{
					changeColorTileActive(listTileInput[posCurrentTitle].posX, listTileInput[posCurrentTitle].posY);
				}
			}
			// Every call, including "_", starts a win check.
			StartCoroutine(checkWin ());
		}
	}

	/// <summary>
	/// Tiles are found by turning local position into grid coordinates (position / sizeTile) and
	/// comparing exactly. With sizeTile 80, a tile at (240, 160) is cell (3, 2), and tiles off that
	/// grid never match.
	/// </summary>
	public void changeColorTileChoose(int posx, int posy)
	{
		foreach (var ge in CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTile)
		{
			var ct = ge.transform.localPosition;
			if (ct.x/CrosswordsAlgorithm.crosswordsAlgorithm.sizeTile == posx)
			{
				if (ge.transform.localPosition.y/CrosswordsAlgorithm.crosswordsAlgorithm.sizeTile == posy)
				{
					ge.GetComponent<Button>().image.sprite = TileChoose;
				}
			}
		}
	}

	/// <summary>
	/// Same lookup as changeColorTileChoose. It also records the cell as posXCurrent/posYCurrent,
	/// but only if a tile matched.
	/// </summary>
	public void changeColorTileActive(int posx, int posy)
	{
		foreach (var ge in CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTile)
		{
			var ct = ge.transform.localPosition;
			if (ct.x/CrosswordsAlgorithm.crosswordsAlgorithm.sizeTile == posx)
			{
				if (ge.transform.localPosition.y/CrosswordsAlgorithm.crosswordsAlgorithm.sizeTile == posy)
				{
					ge.GetComponent<Button>().image.sprite = TileActive;
					posXCurrent = posx;
					posYCurrent = posy;
				}
			}
		}
	}

	/// <summary>
	/// Writes the key on the tile, drops the tile back to TileChoose, and stores the character in
	/// ArrayTileCharacterTempInput. The stored cell comes from listTileInput[posCurrentTitle], not
	/// from posx/posy, so callers pass that entry's coordinates.
	/// </summary>
	public void changeTextTileActive(int posx, int posy, string keyInput)
	{
		foreach (var ge in CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTile)
		{
			var ct = ge.transform.localPosition;
			if (ct.x/CrosswordsAlgorithm.crosswordsAlgorithm.sizeTile == posx)
			{
				if (ge.transform.localPosition.y/CrosswordsAlgorithm.crosswordsAlgorithm.sizeTile == posy)
				{
					ge.GetComponent<Button>().GetComponentInChildren<Text>().text = keyInput;
					ge.GetComponent<Button>().image.sprite = TileChoose;
					CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTileCharacterTempInput[listTileInput[posCurrentTitle].posX,listTileInput[posCurrentTitle].posY] = char.Parse(keyInput);
				}
			}
		}
	}

	/// <summary>
	/// Clears the current cell's tile text and stored letter, then moves the index one step back
	/// and highlights that cell.
	/// </summary>
	public void deleteTextTileActive()
	{
		try
		{
			foreach (var ge in CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTile)
			{
				var ct = ge.transform.localPosition;
				if (ct.x/CrosswordsAlgorithm.crosswordsAlgorithm.sizeTile == listTileInput[posCurrentTitle].posX)
				{
					if (ge.transform.localPosition.y/CrosswordsAlgorithm.crosswordsAlgorithm.sizeTile == listTileInput[posCurrentTitle].posY)
					{
						ge.GetComponent<Button>().GetComponentInChildren<Text>().text = string.Empty;
						ge.GetComponent<Button>().image.sprite = TileChoose;
						CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTileCharacterTempInput[listTileInput[posCurrentTitle].posX,listTileInput[posCurrentTitle].posY] = ' ';
					}
				}
			}
		}catch
		{
		}

		// From a real entry at index k (k ≥ 1) the index becomes k-1. At index 0 the loop does not
		// run and the index stays 0, so the first cell is cleared again on the next call.
		if (posCurrentTitle < listTileInput.Count())
		{
			for(int i = posCurrentTitle; i>0; i--)
			{
				if (listTileInput[i].posX != -1 && listTileInput[i].posY != -1)
				{
					posCurrentTitle = i-1;
					break;
				}
			}

			// Landing on a (-1,-1) entry walks back over such entries.
			if (listTileInput[posCurrentTitle].posX == -1 && listTileInput[posCurrentTitle].posY == -1)
			{
				if (listTileInput.Count() > 0)
				{
					for(int i = posCurrentTitle; i>=0; i--)
					{
						if (listTileInput[i].posX == -1 && listTileInput[i].posY == -1)
						{
							posCurrentTitle--;
							if (i == 0)
							{
								for(int j = 0; i<=listTileInput.Count(); j++)
								{
									if (listTileInput[j].posX != -1 && listTileInput[j].posY != -1)
									{
										posCurrentTitle= j;
										break;
									}
								}
							}
						} else
						{
							break;
						}
					}
				}else
				{
					stageOfKeyboard = false;
				}
			}
		}

		// The new current cell becomes TileActive, while the cleared cell stays TileChoose.
		changeColorTileActive(listTileInput[posCurrentTitle].posX, listTileInput[posCurrentTitle].posY);
	}

	/// <summary>
	/// Reveals the whole solution: it copies every solution character into the player's array,
	/// redraws the letters, and ends the round with the Lose panel.
	/// </summary>
	public void HintAllTile()
	{
		resetColorTile ();
		for (int i = 0; i < CrosswordsAlgorithm.crosswordsAlgorithm.maxCountTile; i++)
		{
			for (int j = 0; j < CrosswordsAlgorithm.crosswordsAlgorithm.maxCountTile; j++)
			{
				CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTileCharacterTempInput[i, j] = CrosswordsAlgorithm.crosswordsAlgorithm.ArrayTileCharacter[i, j];
			}
		}
		CrosswordsAlgorithm.crosswordsAlgorithm.DrawTextToTile ();
		MenuPlay.menuPlay.MenuWin_Show("Lose");
		// Raising flagWin makes processTile ignore keys.
		flagWin = true;
	}
}
