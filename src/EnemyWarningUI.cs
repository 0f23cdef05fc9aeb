/*
 * Shows a one-time warning for an enemy id: the first call displays its localized name and sprite,
 * replays the scale and alpha tweens, reports the id to EndGameUI as unlocked and hides itself
 * after three seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EnemyWarningUI : MonoSingleton<EnemyWarningUI>
{
    public UILabel messageUI;
	public UISprite m_Image_Waring;

    public void Show(string enemy)
    {
		// The id is also a PlayerPrefs key, set to 1 below, so each enemy warns only once until
		// saved data is deleted.
		if (PlayerPrefs.GetInt (enemy) == 1) {
			return;
		}
        gameObject.SetActive(true);
		messageUI.text = "Danger ahead: " + Locale.instance.getTextById(enemy);
		m_Image_Waring.spriteName = "Dangers_" + enemy + "_02";
		m_Image_Waring.MakePixelPerfect ();
		m_Image_Waring.transform.localScale = new Vector3 (0.6f, 0.6f, 1);
        gameObject.GetComponent<TweenScale>().ResetToBeginning();
        gameObject.GetComponent<TweenScale>().PlayForward();
        gameObject.GetComponent<TweenAlpha>().ResetToBeginning();
        gameObject.GetComponent<TweenAlpha>().PlayForward();
		PlayerPrefs.SetInt (enemy, 1);
		EndGameUI.instance.AddNewUnlock (enemy);
        StartCoroutine(ShowTimeout());

    }

    IEnumerator ShowTimeout()
    {
        yield return new WaitForSeconds(3);
        gameObject.SetActive(false);
    }

}
