/*
 * Handles a tap on a grid tile. The tile's local position divided by sizeTile gives its cell:
 * (120, 240) with size 60 gives (2, 4), and the int cast truncates any fraction.
 */
using UnityEngine;
using UnityEngine.UI;

public class TileClick : MonoBehaviour {
	
	public static TileClick tileClick;
	
	float tempLetterPosX = -1;
	float tempLetterPosY = -1;
	
	void Awake()
	{
		tileClick = this;
	}
	
	public void clickTile()
	{
		TileController.tileController.stageOfKeyboard = true;
		
		float temp_letter_cat_pos_x;
		float temp_letter_cat_pos_y;
		
		temp_letter_cat_pos_x = gameObject.transform.localPosition.x / CrosswordsAlgorithm.crosswordsAlgorithm.sizeTile;
		temp_letter_cat_pos_y = gameObject.transform.localPosition.y / CrosswordsAlgorithm.crosswordsAlgorithm.sizeTile;

		TileController.tileController.listTileInput.Clear();
		TileController.tileController.resetColorTile();
		
		// A second tap on the same cell passes true to chooseTileInput and forgets the cell, so a
		// third tap counts as a first again. The remembered position belongs to this component
		// instance.
		if(temp_letter_cat_pos_x != tempLetterPosX || temp_letter_cat_pos_y != tempLetterPosY)
		{
			TileController.tileController.chooseTileInput((int)temp_letter_cat_pos_x, (int)temp_letter_cat_pos_y, false);
			tempLetterPosX = temp_letter_cat_pos_x;
			tempLetterPosY = temp_letter_cat_pos_y;
		}
		else if(temp_letter_cat_pos_x == tempLetterPosX && temp_letter_cat_pos_y == tempLetterPosY)
		{
			TileController.tileController.chooseTileInput((int)temp_letter_cat_pos_x, (int)temp_letter_cat_pos_y, true);
			
			tempLetterPosX = -1;
			tempLetterPosY = -1;
		}
	}
}
