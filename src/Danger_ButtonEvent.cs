/*
 * Gallery entry whose GameObject name serves as both its PlayerPrefs key and its locale id. A
 * stored flag of 1 shows the "_01" sprite and lets a click open the popup with the localized name
 * and info. Otherwise the "_02" sprite shows and clicks do nothing.
 */
using UnityEngine;

public class Danger_ButtonEvent : MonoSingleton<Danger_ButtonEvent>
{	
	public UISprite m_Image;
	public UILabel m_ButtonLabel;

	private void Start () {
		if (PlayerPrefs.GetInt (name) == 1) {
			m_Image.spriteName = "Dangers_" + name + "_01";
		} else {
			m_Image.spriteName = "Dangers_" + name + "_02";
		}

		m_ButtonLabel.text = Locale.instance.getTextById (name);
	}

	private void Update () {
	
	}

	public void OnClickButton () {
		if (PlayerPrefs.GetInt (name) == 1) {
			string locale_Name = Locale.instance.getTextById (name);

			string locale_Info = Locale.instance.getTextById (name + "_Info");

			Danger_Popup.instance.ShowPopup (name, locale_Name, locale_Info);
		}
	}
}
