/*
 * Sets the menu panels' scale once at startup from the screen's width-to-height ratio, using
 * smaller scales for wider screens. Panels that a ratio band does not touch keep the scale set in
 * the scene.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIManager : MonoBehaviour {

    public GameObject MenuHome_Wrap;
	public GameObject MenuPlay_Wrap;
    public GameObject MenuPlay_Pause;
	public GameObject MenuShowConfirm_Wrap;
	public GameObject MenuLanguage_Wrap;
    public GameObject MenuDifficult_Wrap;

    /// <summary>
    /// Uniform scale factors, applied on all three axes.
    /// </summary>
    private float scalse098 = 0.98f;
    private float scalse095 = 0.95f;
    private float scalse09 = 0.9f;
    private float scalse08 = 0.8f;
    private float scalse075 = 0.75f;

   
	void Awake ()
	{
        // At a ratio of 0.65 or more, e.g. 768×1024 (0.75), all six panels go to 0.75. Below 0.58,
        // e.g. 1080×1920 (0.5625), no panel is rescaled.
        if ((float)Screen.width / (float)Screen.height >= 0.65)
        {
            MenuHome_Wrap.transform.localScale   = new Vector3(scalse075, scalse075, scalse075);
            MenuPlay_Wrap.transform.localScale   = new Vector3(scalse075, scalse075, scalse075);
            MenuPlay_Pause.transform.localScale = new Vector3(scalse075, scalse075, scalse075);

            MenuShowConfirm_Wrap.transform.localScale = new Vector3(scalse075, scalse075, scalse075);
            MenuLanguage_Wrap.transform.localScale       = new Vector3(scalse075, scalse075, scalse075);
            MenuDifficult_Wrap.transform.localScale       = new Vector3(scalse075, scalse075, scalse075);
        }
        else if ((float)Screen.width / (float)Screen.height < 0.65 && (float)Screen.width / (float)Screen.height >= 0.6125)
        {
            // From 0.6125 up to 0.65, e.g. 1200×1920 (0.625), only the home and play panels are
            // scaled.
            MenuHome_Wrap.transform.localScale = new Vector3(scalse09, scalse09, scalse09);
            MenuPlay_Wrap.transform.localScale = new Vector3(scalse09, scalse09, scalse09);
        }
        else if ((float)Screen.width / (float)Screen.height < 0.6125 && (float)Screen.width / (float)Screen.height >= 0.58)
        {
            // From 0.58 up to 0.6125, e.g. 1080×1800 (0.6), only the home and play panels go to
            // 0.95.
            MenuHome_Wrap.transform.localScale   = new Vector3(scalse095, scalse095, scalse095);
            MenuPlay_Wrap.transform.localScale   = new Vector3(scalse095, scalse095, scalse095);
        }
        else if ((float)Screen.width / (float)Screen.height < 0.58)
        {
            
        }
	}
}
