/*
 * Plays the UI sound clips and stores the sound toggle in PlayerPrefs under soundOnOFF, where 1 or
 * an unset key means on and 0 means off. Each play method checks the toggle before playing its
 * AudioSource, and the home menu's sound button sprite mirrors it.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundController : MonoBehaviour {
	
	public static SoundController soundcontroller;
	
	public GameObject soundButton;
	public GameObject soundFail;
	public GameObject soundWin;
	
	public GameObject soundKey;
	
	public GameObject ObjectButtonSound_MenuHome;
	public Button ButtonSound_MenuHome;	
	
	void Awake(){	soundcontroller = this;	}
	
	void Start(){
		
		if(PlayerPrefs.GetInt("soundOnOFF",1) == 0){
			soundcontroller.ButtonSound_MenuHome.image.sprite = MenuHome.menuHome.btnSoundOFF;
		}else{
			soundcontroller.ButtonSound_MenuHome.image.sprite = MenuHome.menuHome.btnSoundON;
		}
	}
	
	public void ButtonSoundOnOFF(){
		
		// The click plays before the toggle, so it is heard when switching off and silent when
		// switching on.
		playSoundButton();
		
		if(PlayerPrefs.GetInt("soundOnOFF",1) == 0){
			PlayerPrefs.SetInt("soundOnOFF", 1);
			soundcontroller.ButtonSound_MenuHome.image.sprite = MenuHome.menuHome.btnSoundON;
		}else{
			PlayerPrefs.SetInt("soundOnOFF", 0);
			soundcontroller.ButtonSound_MenuHome.image.sprite = MenuHome.menuHome.btnSoundOFF;
		}
		
		GameController.gamecontroller.DelayButton(ObjectButtonSound_MenuHome);
	}
	
	public void playSoundButton()
	{
		// Only an exact stored 1 plays; any other value stays silent.
		if (PlayerPrefs.GetInt("soundOnOFF",1) == 1)
		{
			soundButton.transform.GetComponent<AudioSource>().Play();
		}
	}
	
	public void playSoundFail()
	{
		if (PlayerPrefs.GetInt("soundOnOFF",1) == 1)
		{
			soundFail.transform.GetComponent<AudioSource>().Play();
		}
	}
	
	public void playSoundWin()
	{
		if (PlayerPrefs.GetInt("soundOnOFF",1) == 1)
		{
			soundWin.transform.GetComponent<AudioSource>().Play();
		}
	}
	
	public void playSoundKey()
	{
		if (PlayerPrefs.GetInt("soundOnOFF",1) == 1)
		{
			soundKey.transform.GetComponent<AudioSource>().Play();
		}
	}
}
