using UnityEngine;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

/// <summary>
/// Developer tool: builds level_1 to level_totalLevel from the word list in persistentDataPath
/// into the Resources folder that OpenData loads.
/// </summary>
public class BuildDataForDeveloper : MonoBehaviour {

	public static BuildDataForDeveloper buildDataForDeveloper;

	// The word list's file name, one "word / clue" line per word.
	public string nameFileData;

	void Awake()
	{
		buildDataForDeveloper = this;
	}

	public void BuildData()
	{
		BinaryFormatter BF = new BinaryFormatter();
		Directory.CreateDirectory(Application.dataPath + "/Resources");

		for(int level = 1; level <= GameController.gamecontroller.totalLevel; level++)
		{
			CrosswordsAlgorithm.crosswordsAlgorithm.NewGameDev();
			using(FileStream fileStream = new FileStream(Application.dataPath + "/Resources/level_" + level + ".bytes", FileMode.Create))
			{
				BF.Serialize(fileStream, CrosswordsAlgorithm.crosswordsAlgorithm.CrToShow);
			}
		}
	}
}
