/*
 * Fetches a JSON feed from URL at startup and acts on its entries. One type drives a rotating
 * image banner, PushIcon, whose tap opens the current ad's link; another schedules an update
 * prompt. If the download fails or there is no connection, the banner object is destroyed and
 * flagDestroyPushIcon tells other scripts not to touch it. Delay_Process_PushIcon loads each ad
 * image into arrDataPushIcon, and Display_PushIcon then cycles that dictionary, updating
 * txt_Url_PushIcon for ChooseOK_PushIcon.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using LitJson;

public class PopUpController : MonoBehaviour {

	public static PopUpController popupcontroller;
	
	public GameObject PushIcon;
	public string URL;

	/// <summary>
	/// Banner settings copied from the feed. The times are in seconds, and id_Ads_PushIcon is later
	/// used as the array index of the banner entry itself.
	/// </summary>
	int id_Ads_PushIcon;
	int timeLoop_PushIcon;
	int timestart_PushIcon;
	int count_PushIcon;
	string action_PushIcon;
	
	string txt_Image_PushIcon;
	string txt_Url_PushIcon;
	
	WWW www;
	WWW www1;
	
	public bool flagDestroyPushIcon;

	Dictionary<string, Sprite> arrDataPushIcon = new Dictionary<string, Sprite>();
	
	Sprite sprite_PushIcon = new Sprite();
	
	private JsonData jsonResult;
	
	void Awake() { popupcontroller = this;}
	
	IEnumerator Start()
	{
		PushIcon.SetActive(false);
		
		if(GameController.gamecontroller.checkConnection() == true)
		{
			
			// Yielding on a WWW resumes once the request finishes, whether it succeeded or not.
			www = new WWW (URL);
			yield return www;
			
			if(www.error == null)
			{
				ProcessJSON(www.text);
			}
			else
			{
				Destroy(PushIcon);
				flagDestroyPushIcon = true;
			}
		}
		else
		{
			Destroy(PushIcon);
			flagDestroyPushIcon = true;
		}
	}
	
	/// <summary>
	/// Walks the array under the "NorvaRiaStudio" key; each entry's "type" selects banner or update
	/// handling.
	/// </summary>
	public void ProcessJSON(string jsonStringIn)
	{
		jsonResult = JsonMapper.ToObject(jsonStringIn);
		
		for (int i = 0; i < jsonResult["NorvaRiaStudio"].Count; i++)
		{	
			if(jsonResult["NorvaRiaStudio"][i]["type"].ToString() == "pushIcon")
			{	
				// Convert.ToInt16 throws on non-numeric text or values outside -32768..32767,
				// which stops ProcessJSON before it reaches the remaining entries.
				id_Ads_PushIcon = Convert.ToInt16(jsonResult["NorvaRiaStudio"][i]["ids"].ToString());
				action_PushIcon = jsonResult["NorvaRiaStudio"][i]["action"].ToString();
				timeLoop_PushIcon = Convert.ToInt16(jsonResult["NorvaRiaStudio"][i]["time"].ToString());
				timestart_PushIcon = Convert.ToInt16(jsonResult["NorvaRiaStudio"][i]["timestart"].ToString());
				count_PushIcon = jsonResult["NorvaRiaStudio"][i]["ads"]["ad"].Count;
					
				if(action_PushIcon == "push")
				{
					Process_PushIcon();
				}
				else
				{	
					// Any action other than "push" hides the banner and marks it as gone, but does
					// not destroy the object.
					PushIcon.SetActive(false); 
					flagDestroyPushIcon = true;
				}
			}
			
			if(jsonResult["NorvaRiaStudio"][i]["type"].ToString() == "checkUpdate")
			{
				string action_checkUpdate = jsonResult["NorvaRiaStudio"][i]["action"].ToString();
				
				if(action_checkUpdate == "update")
				{
					string versions_checkUpdate = jsonResult["NorvaRiaStudio"][i]["version"].ToString();
					string description_checkUpdate = jsonResult["NorvaRiaStudio"][i]["description"].ToString();
					int timestart_check_Update = Convert.ToInt16(jsonResult["NorvaRiaStudio"][i]["timestart"].ToString());
					
					// The update check is scheduled only on a local-area connection such as Wi-Fi,
					// not over mobile data.
					if(Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
					{
						StartCoroutine(checkUpdate(versions_checkUpdate, description_checkUpdate, timestart_check_Update));
					}
				}
			}
		}
	}
	
	IEnumerator checkUpdate(string versions, string description, int timestart)
	{
		yield return new WaitForSeconds(timestart); 
		
		string currentAppVersion = Application.version;
		
		// Any difference triggers the prompt, not only a newer version: feed "1.2" against app
		// "1.3" still shows it.
		if(currentAppVersion != versions)
		{	
			GameController.gamecontroller.MenuShowConfirm_Show();
			MenuShowConfirm.menuShowConfirm.txtConfirmAlert.text = description;
		}
	}	
	
	public void Process_PushIcon()
	{
		StartCoroutine(Delay_Process_PushIcon());
	}
	
	IEnumerator Delay_Process_PushIcon()
	{
		// The banner becomes visible after timestart seconds, even before any image has loaded.
		yield return new WaitForSeconds(timestart_PushIcon); 
		PushIcon.SetActive(true);
		
		for (int i = 0; i < count_PushIcon; i++)
		{	
			txt_Image_PushIcon = jsonResult["NorvaRiaStudio"][id_Ads_PushIcon]["ads"]["ad"][i]["image"].ToString();	
			txt_Url_PushIcon = jsonResult["NorvaRiaStudio"][id_Ads_PushIcon]["ads"]["ad"][i]["url"].ToString();
			
			www1 = new WWW(txt_Image_PushIcon);
			yield return www1;
			
			if (www1.texture != null)
			{
				// The sprite rectangle is fixed at 513 by 164 pixels from the texture's lower-left
				// corner, so images are expected to be at least that size.
				sprite_PushIcon = Sprite.Create(www1.texture, new Rect(0.0f, 0.0f, 513, 164), Vector2.zero);
				// Keys are target URLs; of two ads sharing a URL the later one is kept.
				arrDataPushIcon[txt_Url_PushIcon] = sprite_PushIcon;
			}
			
			PushIcon.GetComponent<Image>().sprite = sprite_PushIcon;
			
			// The display loop starts once the last ad is requested; this loop then still waits
			// one more period before ending.
			if(i == count_PushIcon -1)
			{
				StartCoroutine(Display_PushIcon());
			}
			yield return new WaitForSeconds(timeLoop_PushIcon);
		}
	}
	
	public IEnumerator Display_PushIcon()
	{
		// With no ad loaded there is nothing to cycle; else it never exits, cycling the loaded ads
		// and hiding the banner whenever "ScreenCurrent" is not 1.
		if(arrDataPushIcon.Count == 0) yield break;
		while(true)
		{
			foreach (KeyValuePair<string, Sprite> item in arrDataPushIcon)
			{
				txt_Url_PushIcon = item.Key;
				PushIcon.GetComponent<Image>().sprite = item.Value;
				
				yield return new WaitForSeconds(timeLoop_PushIcon);
				
				if(PlayerPrefs.GetInt("ScreenCurrent") != 1)
				{
					PushIcon_Hidden();
				}
			}
		}
	}
	
	public void PushIcon_Show(){
		if(arrDataPushIcon.Count != 0)
		{
			PushIcon.SetActive(true);
		}
	}
	
	public void PushIcon_Hidden(){	PushIcon.SetActive(false);	}
	
	public void ChooseOK_PushIcon(){	Application.OpenURL(txt_Url_PushIcon);	}
}
