/*
 * Handles the pause menu; each button hides the pause menu through GameController. Solve then
 * reveals every tile through TileController, while Exit clears the drawn grid and switches from
 * play to the home menu.
 */
using UnityEngine;

public class MenuPause : MonoBehaviour {

	public static MenuPause menuPause;
	
	public GameObject btnSolve;
	public GameObject btnBack;
	public GameObject btnExit;
	
	void Awake()
	{
		menuPause = this;
	}

	public void ButtonSolve(){
		
		GameController.gamecontroller.DelayButton(btnSolve);
		
		GameController.gamecontroller.MenuPause_Hide();
		TileController.tileController.HintAllTile();
	}
	
	public void ButtonBack(){
		GameController.gamecontroller.DelayButton(btnBack);
		GameController.gamecontroller.MenuPause_Hide();
	}
	
	/// <summary>
	/// Hides without calling DelayButton, unlike Back.
	/// </summary>
	public void ButtonClose(){
		GameController.gamecontroller.MenuPause_Hide();
	}
	
	
	public void ButtonExit(){
		
		GameController.gamecontroller.DelayButton(btnExit);
		
		CrosswordsAlgorithm.crosswordsAlgorithm.ClearDraw();
		
		GameController.gamecontroller.MenuPause_Hide();
		GameController.gamecontroller.MenuPlay_Hide();
		GameController.gamecontroller.MenuHome_Show();
	}
}
