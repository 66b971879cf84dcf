/*
 * Shows the update prompt raised by PopUpController.checkUpdate. Yes hides it and opens the
 * platform's app URL from GameController; No only hides it. Both briefly block the pressed button.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuShowConfirm : MonoBehaviour {

	public static MenuShowConfirm menuShowConfirm;	
	
	public GameObject btnYes;
	public GameObject btnNo;
		
	public GameObject iconMenuConfirm;
	
	public Text txtConfirmAlert;
	
	void Awake()
	{
		menuShowConfirm = this;
	}
	
	public void ButtonYes()
	{		
		GameController.gamecontroller.DelayButton(btnYes);
		GameController.gamecontroller.MenuShowConfirm_Hide();
		Application.OpenURL(GameController.gamecontroller.getPathPlatForm(GameController.gamecontroller.androidAppUrlQuick, GameController.gamecontroller.iOSAppUrl));
	}
	
	public void ButtonNo()
	{
		GameController.gamecontroller.DelayButton(btnNo);
		GameController.gamecontroller.MenuShowConfirm_Hide();	
	}
}
