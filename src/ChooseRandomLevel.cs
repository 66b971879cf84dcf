using UnityEngine;

public class ChooseRandomLevel : MonoBehaviour {

	public static ChooseRandomLevel chooseRandomLevel;

	void Awake()
	{
		chooseRandomLevel = this;
	}

	/// <summary>
	/// A level number from 1 to totalLevel.
	/// </summary>
	public int startChooseRandomLevel()
	{
		return Random.Range(1, GameController.gamecontroller.totalLevel + 1);
	}
}
