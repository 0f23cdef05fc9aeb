/*
 * Runs the game-over screen. Show spends a revive heart and starts a countdown, during which the
 * player may ask for an ad through ResetCat. Update polls the ad state held by GoogleAds and
 * either reports an error or hands over to the Reborn screen. If the countdown ends first,
 * MoveToEndGame saves a best score and opens EndGameUI. Load is started and stopped by its string
 * name, so that name must match the method.
 */
using UnityEngine;
using System.Collections;

public class GameOverUI : MonoSingleton<GameOverUI>
{
    public AudioClip sound;
    public UILabel m_Time;
    public UILabel m_QuestionLabel;
    public UILabel m_ViewAd;
    public GameObject m_Ads;
    public Transform m_Cat;
    public void Show()
    {
		m_QuestionLabel.text = Locale.instance.getTextById ("QuestionGameOver");
		m_ViewAd.text = Locale.instance.getTextById ("ViewAd");
        gameObject.SetActive(true);
        audio.PlayOneShot(sound);
        // The heart is spent before ShowTimeout calls canReborn, so a player with one heart left
        // gets no revive offer.
        Reborn.instance.heart--;
       StartCoroutine(ShowTimeout());
    }

    IEnumerator ShowTimeout()
    {
        if(Reborn.instance.canReborn())
        {
            m_Ads.SetActive(true);
            m_Cat.localPosition = new Vector2(0,104);
            // Counts 15 down to 0 inclusive, sixteen one-second steps, shown as minutes and
            // seconds: 15 gives "0 : 15".
            int i = 15;
            while (i >= 0)
            {
                m_Time.text = i / 60 + " : " + i % 60;
                yield return new WaitForSeconds(1);
                i--;
            }
        }else{
            m_Ads.SetActive(false);
            m_Cat.localPosition = Vector2.zero;
            yield return new WaitForSeconds(5);
        }
        // Ending the countdown also cancels a pending ad request and its ten-second timeout.
        StopCoroutine ("Load");
        GoogleAds.instance.CancelInterstitial ();
        MoveToEndGame();
        
    }

    public void Reset(){
        gameObject.SetActive(false);
        MainScene.instance.Reset();
    }

    public void MoveToEndGame()
    {
        Handheld.StopActivityIndicator ();
        gameObject.SetActive(false);
        bool isBest = ScoreControl.instance.IsBest();
        int score = (int)ScoreControl.instance.score;
        if (isBest)
        {
            ScoreControl.instance.Save();
        }
        EndGameUI.instance.Show(score, isBest);
    }
	void Update(){
		// m_VideoStt is polled each frame: ADS_ERROR is a load failure, ADS_OPEN and ADS_CLOSE
		// move to the revive screen, and ADS_CLOSE also starts the respawn; it is reset to 0 so
		// each state is handled once.
		if (GoogleAds.instance.m_VideoStt == Define.ADS_ERROR) {
			StopCoroutine ("Load");
			Handheld.StopActivityIndicator ();
			AndroidShowAlert ("NetworkError");
			IOSShowAlert ("NetworkError");
			GoogleAds.instance.m_VideoStt = 0;
		} else if (GoogleAds.instance.m_VideoStt == Define.ADS_OPEN) {
			GameOverUI.instance.gameObject.SetActive (false);
			Reborn.instance.gameObject.SetActive(true);
			GoogleAds.instance.m_VideoStt = 0;
		} else if (GoogleAds.instance.m_VideoStt == Define.ADS_CLOSE) {
			Handheld.StopActivityIndicator ();
			GameOverUI.instance.gameObject.SetActive (false);
			Reborn.instance.gameObject.SetActive(true);
			Reborn.instance.OnResetGame();
			GoogleAds.instance.m_VideoStt = 0;
		}
	}
	public void OnClickViewBtn () {
		ResetCat ();
	}

	public void ResetCat(){
		// The ad state is cleared first so that Update does not act on a state left from an
		// earlier request.
		GoogleAds.instance.m_VideoStt = 0;
		StartCoroutine ("Load");
	}
	IEnumerator Load(){
		Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.Small);
		Handheld.StartActivityIndicator();
		GoogleAds.instance.RequestInterstitial ();
		// With no ad state after ten seconds the request counts as a network failure; Update and
		// ShowTimeout stop this coroutine sooner when they run first.
		yield return new WaitForSeconds (10);
		Handheld.StopActivityIndicator ();
		AndroidShowAlert ("NetworkError");
		IOSShowAlert ("NetworkError");
	}
	private void AndroidShowToast(string _error){
		EtceteraAndroid.showToast (Locale.instance.getTextById(_error), true);
	}
	
	private void AndroidShowAlert(string _error){
		EtceteraAndroid.showAlert (string.Empty, Locale.instance.getTextById(_error), "OK", string.Empty);
	}
	
	private void IOSShowAlert(string _error){
		
	}
}
