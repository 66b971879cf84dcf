using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;

public class CrosswordsAlgorithm : MonoBehaviour {
	//-- STATIC --
	public static CrosswordsAlgorithm crosswordsAlgorithm;
	//--
	public GameObject WrapTile;	
	public GameObject Tile;
	public GameObject Tile_Black;
	GameObject prefabTile;
	GameObject prefabTile_Black;
	public float sizeTile;
	public int maxCountTile;
	public int numberOfWord;
	public GameObject[] ArrayTile;
	public char[,] ArrayTileCharacter;
	public char[,] ArrayTileCharacterTempInput;
	public List<CrossedWord> CrToShow = new List<CrossedWord>();

	//--- Awake ---//
	void Awake(){
		crosswordsAlgorithm = this;
	}
	//--- Del New Game ---//
	public void NewGameDev(){
		//* new Crosswords *//
		do {
			GenerateCrossWords();
		} while(!CheckSize());
	}
	//--- Del New Game ---//
	public void NewGame(){
		//* new Crosswords *//
		do {
			GenerateCrossWords();
		} while(!CheckSize());
		//* Draw *//
		DrawGameTest();
		// --- Add reset ---//
		LanguageController.languageController.resetQuestion_Play();
		// The board is drawn before the question and tile controllers are reset.
		TileController.tileController.startTileController();
	}

	//--- Del CrosswordAlgorithm ---//
	public void GenerateCrossWords()
	{
		CrToShow.Clear();
		//--
		List<CrossedWord> words = new List<CrossedWord>();

		List<string> words_DataBase = new List<string>();
	    String filePath = Application.persistentDataPath + "/" + BuildDataForDeveloper.buildDataForDeveloper.nameFileData;
        // The whole word file is read again on every generation attempt.
        using(StreamReader reader = new StreamReader(filePath))
        {
            while  (reader.Peek() >= 0)
            {
               words_DataBase.Add(reader.ReadLine());              
            }
        }
	    for (int get_index_word = 0; get_index_word < numberOfWord; get_index_word++)
		{
	    	// Each line must hold two parts separated by '/', and a line without one throws. Words
	    	// are drawn with repetition, and those over 10 letters are dropped, so fewer than
	    	// numberOfWord may remain.
	    	string[] line = words_DataBase[UnityEngine.Random.Range(0,words_DataBase.Count)].Split('/');
			string english = line[0].Trim();
			string thai = line[1].Trim();
			if(english.Length <= 10)
	            words.Add(new CrossedWord(english,thai));
		}

		//-- Del --//
		List<CrossedWord> bestWords = new List<CrossedWord>();
		float bestPerimeter = float.MaxValue;
		int bestMinLeft = 0;
		int bestMinTop = 0;
		int bestWordCount = 0;	
		for (int iteration = 0; iteration < words.Count; iteration++)
		{	
			// -- Shuffle the candidate words -- //
			List<CrossedWord> candidateWords = new List<CrossedWord>(words);
			// Odd passes use a Fisher-Yates shuffle, and even passes use CrossedWord's sort order
			// reversed. The number of passes equals the word count.
			if (iteration % 2 == 1)
			{
				for (int j = candidateWords.Count - 1; j > 0; j--)
				{
				    int rnd = UnityEngine.Random.Range(0, j + 1);
				    var temp = candidateWords[rnd];
				    candidateWords[rnd] = candidateWords[j];
				    candidateWords[j] = temp;
				}
			}
			else
			{
				candidateWords.Sort();
				candidateWords.Reverse();
			}
			
			// -- Set the first placed word in the center of the grid -- //
			List<CrossedWord> crosswordsCreate = new List<CrossedWord>();
			crosswordsCreate.Add(new CrossedWord(candidateWords[0]));
			candidateWords.RemoveAt(0);
			int minLeft = 0;
				// The starting box spans the first word's letters along X from the origin.
				int maxRight = crosswordsCreate[0].Size - 1;
			int minTop = 0;
				int maxBottom = 0;
			
			int count = 0;
			// Caps attempts at the square of the remaining candidate count, so words that never
			// cross anything cannot loop forever. Example: 5 candidates allow 25 tries.
			int maxCount = Mathf.FloorToInt(candidateWords.Count * candidateWords.Count);
			int z = 0;
			while (candidateWords.Count != 0 && z < maxCount) {
				z++;
				CrossedWord crossedWord = new CrossedWord(candidateWords[count]);
				bool foundPlacement = false;
				Tile bestStartingPosition = new Tile(0, 0);
				var bestDirection = CrossedWord.Direction.Horizontal;
				float perimeterSum = float.MaxValue;
				
				// -- Attempt to find a valid intersection for the new crossed word with one of the words of the crosswords created -- //
				for (int j = 0; j < crosswordsCreate.Count; j++)
				{					
					// -- Directions are alternated to create a polygon -- //
					CrossedWord prevHighestWord = crosswordsCreate[j];
					// The new word always runs across the word it is tested against.
					crossedWord.WordDirection = prevHighestWord.WordDirection != CrossedWord.Direction.Horizontal ? CrossedWord.Direction.Horizontal : CrossedWord.Direction.Vertical;
					
					// -- Find out each position the two crossed words have in common as a list for each letter -- //
					var similarLetterTiles = prevHighestWord.SimilarLetterTiles(crossedWord);
				
					// -- For each group of common letters between the two words... -- //
					for (int k = 0; k < similarLetterTiles.Length; k++)
					{				
						// -- For each tile in this group of common letters... -- //
						for (int l = 0; l < similarLetterTiles[k].Count; l++)
						{		
							Tile similarTile = similarLetterTiles[k][l];						
							
							// -- Calculate the starting point of the new word based on which Direction he word is facing and the position of the common letter and previous word -- //
							crossedWord.StartingPosition = (prevHighestWord.WordDirection == CrossedWord.Direction.Horizontal) 
								? new Tile(similarTile.X, similarTile.Y - k) : new Tile(similarTile.X - k, similarTile.Y);
							
							int totalIntersections = 0;
							bool fits = true;
							// -- For each word that was already placed, check to see if the new word can intersect with only once with that word if at all -- //
							for (int m = 0; m < crosswordsCreate.Count && fits != false; m++)
							{
								// A CanAccept result of -1 rejects this position outright. A
								// positive value counts crossings, and at least one is required
								// below.
								var intersects = crosswordsCreate[m].CanAccept(crossedWord);
								if (intersects > 0)
									totalIntersections += intersects;
								if (intersects == -1)
									fits = false;
							}
	
							// -- If new word can intersect with already placed words... -- //
							if (fits && totalIntersections > 0)
							{ 
							    int totalPoints = 0 - totalIntersections; // Number of points gained by this word
							    // Lower scores win. The score is a random 0 to 9 minus crossings
							    // times sizeTile, so more crossings are preferred and ties vary.
							    // Example: sizeTile 2, 2 crossings and random 5 give 1.
							    float perimeterModifier = UnityEngine.Random.Range(0, 10) + totalPoints * sizeTile; // Perimeter value of the new word modified by the number of points it recieved
								if (perimeterModifier < perimeterSum) // If the new modified perimeter of the word is better than the previous one created, make new modified perimeter sum
								{
									foundPlacement = true;
									perimeterSum = perimeterModifier;				
									bestStartingPosition = crossedWord.StartingPosition;
									bestDirection = crossedWord.WordDirection;
								}
							}
						}
					}
				}
				
				// -- If the new crossed word found an intersection with an already placed word... -- //
				if (foundPlacement) 
				{
					// Get rid of the new words dependency on stored variables
					crossedWord.StartingPosition = bestStartingPosition;
					crossedWord.WordDirection = bestDirection;
					
					// -- Add new word to crosswords created -- //
					crosswordsCreate.Add(crossedWord);
					// -- Reshuffle the new created crosswords -- //
					for (int j = crosswordsCreate.Count - 1; j > 0; j--)
					{
						int rnd = UnityEngine.Random.Range(0, j + 1);
						var temp = crosswordsCreate[rnd];
						crosswordsCreate[rnd] = crosswordsCreate[j];
						crosswordsCreate[j] = temp;
					}
					
					// Get the left and highest position of the grid box the current Crosswords create fits into 
					minLeft = Mathf.Min(minLeft, crossedWord.StartingPosition.X);
					minTop = Mathf.Min(minTop, crossedWord.StartingPosition.Y);
					
					// Get the right and bottom position of the grid box the current Crosswords create fits into
					maxRight = Mathf.Max(maxRight, (crossedWord.WordDirection != CrossedWord.Direction.Horizontal) 
						? crossedWord.StartingPosition.X : crossedWord.StartingPosition.X + crossedWord.Size - 1);
					maxBottom = Mathf.Max(maxBottom, (crossedWord.WordDirection != CrossedWord.Direction.Vertical) 
						? crossedWord.StartingPosition.Y : crossedWord.StartingPosition.Y + crossedWord.Size - 1);
					
					// Remove the word that was inserted into the Crosswords create from the candidate word list
					candidateWords.RemoveAt(count);
					//-- Reset the count to start at the first word in the shuffled candidate word list as to increase randomness --//
					if(candidateWords.Count > 0)
						count = count % candidateWords.Count;
				}
				else // No appropriate connection found for word
				{
					// Moves to the next candidate cyclically. The loop condition keeps the list
					// non-empty here.
					count = (count + 1) % candidateWords.Count;
				}
			}

			//-- Get the width and height of the grid box that fits the Crosswords created --//
			float perimeter = Mathf.Sqrt((maxRight - minLeft) * (maxRight - minLeft) + (maxBottom - minTop) * (maxBottom - minTop));
			int wordCount = crosswordsCreate.Count;
			// -- If the perimeter of the Crosswords grid box is the best so far and truly contains the most amount of words created... -- //
			if (perimeter - (wordCount - bestWordCount) * 4 < bestPerimeter && bestWordCount < wordCount)
			{
				// -- Save the Crosswords created and its perimeter(ExtravaganAlgorithm greater perimeter the Crosswords create make the words created too far from each other)
				// and offset(highest and left position box, which contains all the words created) --//
				bestWords = crosswordsCreate;
				bestPerimeter = perimeter;
				bestWordCount = wordCount;
				bestMinLeft = minLeft;
				bestMinTop = minTop;
			}
		}
		
		//--Offset the words created to the top left of the grid by its perimeter(minLeft = 0, minTop = 0) --//
		for (int i = 0; i < bestWords.Count; i++)
		{
			// Shifts columns so the leftmost starting cell is column 0.
			bestWords[i].StartingPosition.X -= bestMinLeft;
			// Y is mirrored and shifted by the best top edge, so every start row becomes zero or
			// negative and vertical words grow downward by subtracting the letter index. Example:
			// bestMinTop -3 turns Y -3 into 0 and Y 2 into -5.
			bestWords[i].StartingPosition.Y = -bestWords[i].StartingPosition.Y + bestMinTop;
		}
		//--------------------------------
		//* Crosswords Add *//
		CrToShow = bestWords;
	}

	//--- Check Size Crosswords ---//
	public bool CheckSize(){
		//-- Del --//
		bool check = true;
		foreach(CrossedWord cw in CrToShow){
			for (int i = 0; i < cw.Size; i++) {
				//-- Check Xo --//
				if(cw.WordDirection == CrossedWord.Direction.Horizontal){
					Vector2 mapPosition = new Vector2(cw.StartingPosition.X + i, cw.StartingPosition.Y);
					// After the offset, X is never negative and Y never positive, so only these
					// two edges can be exceeded. A Y of -maxCountTile would map to row -1 when
					// drawn.
					if(mapPosition.x >=  maxCountTile || mapPosition.y <= -maxCountTile){
						//-- Error --//
						check =  false;
					}
				}
				//-- Check Yo --//
				else{
					Vector2 mapPosition = new Vector2(cw.StartingPosition.X , cw.StartingPosition.Y - i);
					if(mapPosition.x >=  maxCountTile || mapPosition.y <= -maxCountTile){
						//-- Error --//
						check =  false;
					}
				}
			}
		}
		return check;
	}

	//--- Clear ---//
	public void ClearDraw(){
		foreach(GameObject StartObj in ArrayTile){
			Destroy(StartObj);
		}
		//--
		GameObject[] ArrayTileB = GameObject.FindGameObjectsWithTag("TileBlack");
		foreach(GameObject StartObj in ArrayTileB){
			Destroy(StartObj);
		}
		CrToShow.Clear();
	}
	//--- New Data ---//
	public void NewData(){
		do {
			GenerateCrossWords();
		} while(!CheckSize());
		DrawGameTest();
	}

	//--- Set Setting for Play ---//
	public void setSettingForPlay (){
		// Both grids are maxCountTile square and must exist before DrawGameTest writes into them.
		ArrayTileCharacter = new char[maxCountTile,maxCountTile];
		ArrayTileCharacterTempInput = new char[maxCountTile,maxCountTile];
	}

	//--- Open Data ---//
	public void OpenData(){
		string lv ="level_" + ChooseRandomLevel.chooseRandomLevel.startChooseRandomLevel ();
		try {
			TextAsset bindata= Resources.Load(lv) as TextAsset;
			Stream stream = new MemoryStream(bindata.bytes);
			System.Runtime.Serialization.Formatters.Binary.BinaryFormatter BF = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
			// Any exception, including one from a missing resource, is swallowed and nothing is
			// drawn.
			CrToShow  =  (List<CrossedWord>) BF.Deserialize (stream);
			//-- Draw --//
			DrawGameTest();
		} catch{}
	}	
	public void OpenData (string filePath){
		try {
			TextAsset bindata= Resources.Load(filePath) as TextAsset;
			Stream stream = new MemoryStream(bindata.bytes);
			System.Runtime.Serialization.Formatters.Binary.BinaryFormatter BF = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
			CrToShow  =  (List<CrossedWord>) BF.Deserialize (stream);
			//-- Draw --//
			DrawGameTest();
		} catch{}
	}	
	public void SaveData(){
		string path = GameController.gamecontroller.getPath ();
		// Each file holds one serialized value, and Create truncates an existing save. The streams
		// are closed in finally, and serialization errors are swallowed.
		FileStream fileStream = new FileStream(path+"/autosave_1.bytes", FileMode.Create);
		FileStream fileStreamCharacter = new FileStream(path+"/autosave_2.bytes", FileMode.Create);
		FileStream fileStreamCharacterTempInput = new FileStream(path+"/autosave_3.bytes", FileMode.Create);
		System.Runtime.Serialization.Formatters.Binary.BinaryFormatter BF = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
		try{
			BF.Serialize(fileStream, CrToShow);
			BF.Serialize(fileStreamCharacter,ArrayTileCharacter);
			BF.Serialize(fileStreamCharacterTempInput,ArrayTileCharacterTempInput);	
		}catch{
		}finally{
			fileStream.Close();
			fileStreamCharacter.Close();
			fileStreamCharacterTempInput.Close();
		}
	}	
	//--
	public bool OpenSaveGame(){
		bool check;
		string path = GameController.gamecontroller.getPath ();
		try {
			check = true;
			//--
			System.Runtime.Serialization.Formatters.Binary.BinaryFormatter BF = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
			using FileStream file_1 = File.Open(path+"/autosave_1.bytes",FileMode.Open);
			using FileStream file_2 = File.Open(path+"/autosave_2.bytes",FileMode.Open);
			using FileStream file_3 = File.Open(path+"/autosave_3.bytes",FileMode.Open);
			// Reads must follow the save order: word list, then solution grid, then player input.
			// A missing file or a failed cast returns false.
			CrToShow  = (List<CrossedWord>) BF.Deserialize(file_1);
			ArrayTileCharacter = (char[,]) BF.Deserialize(file_2);
			ArrayTileCharacterTempInput = (char[,]) BF.Deserialize(file_3);
			file_1.Close ();
			file_2.Close ();
			file_3.Close ();
			//-- Draw --//
			DrawGameSave();
		} catch{
			check = false;
		}
		return check;
	}


	//-Del Game-//
	public void DrawGameTest(){
		//-- Forword -- //
		var _vec = Vector2.zero;
		int _x = 0;
		int _y = 0;
		//-- Check Duplicate --//
        for(int i = 0; i < maxCountTile; i++){
			for(int j = 0; j < maxCountTile; j++){
				// A space marks an empty cell, which is drawn as a black tile.
				ArrayTileCharacter[i,j] = ' ';
				ArrayTileCharacterTempInput[i,j] = ' ';
			}
		}
		//-- Check Create Word --//
		foreach(CrossedWord cw in CrToShow) {
			for (int i = 0; i < cw.Size; i++) {
				//-- Check Xo --//
				if(cw.WordDirection == CrossedWord.Direction.Horizontal){
					// The row index is maxCountTile - 1 plus Y, so Y 0 is the highest row. This
					// relies on CheckSize having kept every cell in range.
					_vec = new Vector2(cw.StartingPosition.X + i, (maxCountTile - 1) + cw.StartingPosition.Y);
					_x = (int)_vec.x;	
					_y = (int)_vec.y;
					ArrayTileCharacter[_x,_y] = char.ToUpper(cw.Word[i]);
				}
				//-- Check Yo --//
				else{
					_vec = new Vector2(cw.StartingPosition.X, (maxCountTile - 1) + (cw.StartingPosition.Y - i));
					_x = (int)_vec.x;	
					_y = (int)_vec.y;
					ArrayTileCharacter[_x,_y] = char.ToUpper(cw.Word[i]);
				}
			}
		}
		//-- Draw Game --//
		for(int i = 0; i < maxCountTile; i++){
			for(int j = 0; j < maxCountTile; j++){
				if(ArrayTileCharacter[i,j] != ' '){
					prefabTile = Instantiate(Tile, new Vector2(0,0), Quaternion.identity) as GameObject;
					prefabTile.transform.parent = WrapTile.transform;
					prefabTile.transform.localScale = new Vector3(1,1,1);
					// Cell [i,j] sits at i and j times sizeTile, so a larger j is drawn higher.
					prefabTile.transform.localPosition = new Vector3(i*sizeTile,j*sizeTile,0);
				}else{
					prefabTile_Black = Instantiate(Tile_Black, new Vector2(0,0), Quaternion.identity) as GameObject;
					prefabTile_Black.transform.parent = WrapTile.transform;
					prefabTile_Black.transform.localScale = new Vector3(1,1,1);
					prefabTile_Black.transform.localPosition = new Vector3(i*sizeTile,j*sizeTile,0);
				}
				
			}
		}
		//-- Get -- //
		ArrayTile = GameObject.FindGameObjectsWithTag("Tile");
	}

	//-- Draw Game Save --//
	public void DrawGameSave(){
		for(int i = 0; i < maxCountTile; i++){
			for(int j = 0; j < maxCountTile; j++){
				if(ArrayTileCharacter[i,j] != ' '){
					prefabTile = Instantiate(Tile, new Vector2(0,0), Quaternion.identity) as GameObject;
					prefabTile.transform.parent = WrapTile.transform;
					prefabTile.transform.localScale = new Vector3(1,1,1);
					prefabTile.transform.localPosition = new Vector3(i*sizeTile,j*sizeTile,0);
				}else{
					prefabTile_Black = Instantiate(Tile_Black, new Vector2(0,0), Quaternion.identity) as GameObject;
					prefabTile_Black.transform.parent = WrapTile.transform;
					prefabTile_Black.transform.localScale = new Vector3(1,1,1);
					prefabTile_Black.transform.localPosition = new Vector3(i*sizeTile,j*sizeTile,0);
				}
			}
		}
		//-- Get -- //
		ArrayTile = GameObject.FindGameObjectsWithTag("Tile");
		//-- Draw Text to Tile
		DrawTextToTile ();
		//-- Reset Color -- //
		TileController.tileController.resetColorTile();
	}

	//-- Draw Text to Tile --//
	public void DrawTextToTile (){
		for(int i = 0; i < maxCountTile; i++){
			for(int j = 0; j < maxCountTile; j++){
				if(ArrayTileCharacterTempInput[i,j] != ' '){
					foreach(GameObject StartObj in ArrayTile){
						// Tiles are matched back to cells by dividing their position by sizeTile
						// and comparing for exact equality.
						if(StartObj.transform.localPosition.x / sizeTile == i) {
							if(StartObj.transform.localPosition.y / sizeTile == j){
								StartObj.GetComponent<UnityEngine.UI.Button>().GetComponentInChildren<UnityEngine.UI.Text>().text = ArrayTileCharacterTempInput[i,j].ToString();
							}
						}
					}
				}
			}
		}
	}
}
