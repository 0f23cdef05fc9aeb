/*
 * Holds the revive hearts for a game and runs the revive screen: canReborn needs a video ad and at
 * least one heart, and ResetGame waits two seconds, respawns the cat and hides the screen.
 */
using UnityEngine;
using System.Collections;


public class Reborn : MonoSingleton<Reborn>
{
    public int heart { get; set; }
	public UILabel m_Title;
    public Reborn()
    {
        heart = Constant.HEART_PER_GAME;
    }

    public bool canReborn()
    {
       if (!GoogleAds.instance.HasVideoAds()) return false;
       else
       {
           return heart > 0;
       }
        
    }

	void Start () {
		m_Title.text = Locale.instance.getTextById ("Reborn");
	}

	void Update () {
		
	}

    public void OnResetGame()
    {
        StartCoroutine(ResetGame());
    }

    public IEnumerator ResetGame()
    {
        yield return new WaitForSeconds(2);
        CatControl.instance.Respawn();
        Reborn.instance.gameObject.SetActive(false);
    }
}
