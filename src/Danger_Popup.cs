/*
 * Detail popup for one danger. ShowPopup acts only when the popup is hidden: it starts the scale
 * tween, fills the image and texts, then activates the object. ResetPopup hides it and rewinds the
 * tween so the next show animates again.
 */
using UnityEngine;

public class Danger_Popup : MonoSingleton<Danger_Popup>
{	
	public UILabel m_Title_Label;
	public UILabel m_Knock_Label;
	public UILabel m_Info_Label;

	public UISprite m_Info;
	public UISprite m_Info_Image;

	public UILabel m_Title_Popup;

	private void Start () {

	}

	private void Update () {
		
	}

	public void ShowPopup (string _name, string _locale_Name, string _locale_Info) {

		// A second call while the popup is open is ignored, so its contents never change
		// mid-display.
		if (!Danger_Popup.instance.gameObject.activeSelf) {
			m_Info.GetComponent<TweenScale>().PlayForward ();

			m_Info_Image.spriteName = "Dangers_" + _name + "_01";
			m_Info_Image.MakePixelPerfect ();

			m_Title_Label.text = _locale_Name;
			m_Info_Label.text = _locale_Info;

			// Builds name + KnockText1 + the stored count + KnockText2, for example "Prickle" +
			// fragment + 3 + fragment; a missing count reads as 0.
			m_Knock_Label.text = _locale_Name + Locale.instance.getTextById ("KnockText1") + PlayerPrefs.GetInt (_name + "_Knock") + Locale.instance.getTextById ("KnockText2");

			Danger_Popup.instance.gameObject.SetActive (true);
		}
	}

	public void ResetPopup () {
		Danger_Popup.instance.gameObject.SetActive (false);

		m_Info.GetComponent<TweenScale> ().ResetToBeginning ();
	}
}
