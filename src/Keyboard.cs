using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// The Easy and Normal keyboard: one key for each different letter of the chosen word.
/// </summary>
public class Keyboard : MonoBehaviour {

	public static Keyboard keyboard;

	public GameObject[] keys;

	void Awake()
	{
		keyboard = this;
	}

	/// <summary>
	/// Puts the word's letters on the keys in random order and hides the keys left over.
	/// </summary>
	public void ArrangeKeyboard(string word)
	{
		List<char> letters = new List<char>();
		foreach(char c in word.ToUpper())
		{
			if(!letters.Contains(c))
			{
				letters.Insert(Random.Range(0, letters.Count + 1), c);
			}
		}

		for(int i = 0; i < keys.Length; i++)
		{
			keys[i].SetActive(i < letters.Count);
			keys[i].GetComponent<Text>().text = i < letters.Count ? letters[i].ToString() : string.Empty;
		}
	}

	public void ButtonKey(int index)
	{
		SoundController.soundcontroller.playSoundKey();

		if(TileController.tileController.stageOfKeyboard)
		{
			TileController.tileController.processTile(keys[index].GetComponent<Text>().text);
		}
	}
}
