/*
 * Runs an options screen: Start reads sound and music flags from PlayerPrefs, each flag shows one
 * button of an on/off pair, and a click flips the flag, saves it and passes it to Common. The rank
 * button opens the Play Games leaderboard when signed in, then runs a five-second activity spinner
 * that ends in a network error message unless focus returns first.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

public class OptionsScene : MonoSingleton<OptionsScene>
{
    public GameObject m_btn_SoundOn, m_btn_SoundOff;
    public GameObject m_btn_MusicOn, m_btn_MusicOff;

    /// <summary>
    /// Cached flags read by both icon updaters, so they must be set before either updater runs.
    /// </summary>
    bool curOptionSound, curOptionMusic;

    [HideInInspector]
    public string prevScene = "Menu";

    /// <summary>
    /// Set by OnClickRankBtn and cleared by OnApplicationFocus(true); Load reads it after its wait
    /// to decide whether to report an error.
    /// </summary>
    private bool isError = false;

    public void Awake()
    {
        Common.SetMusic(audio);
        Common.SetSounds(audio);
    }

    public void Start()
    {
        // A missing key reads as 0, so both options start off until a button stores 1.
        curOptionSound = PlayerPrefs.GetInt("optionSound") == 1;
        curOptionMusic = PlayerPrefs.GetInt("optionMusic") == 1;
        
        UpdateSoundIcon();
        UpdateMusicIcon();
    }

    public void Update()
    {
    }


    public void OnClickExitBtn()
    {
        // Main hides this object in place, Menu loads the Menu scene, and any other value leaves
        // the screen open.
        switch (prevScene)
        {
            case "Main": gameObject.SetActive(false); break;
            case "Menu": Application.LoadLevel("Menu"); break;
        }
    }

	public void OnClickSoundBtn()
	{
        curOptionSound = !curOptionSound;
        UpdateSoundIcon();
       
        PlayerPrefs.SetInt("optionSound", curOptionSound ? 1 : 0);
        Common.SetSounds(audio, curOptionSound);
    }


	public void OnClickMusicBtn()
	{
        curOptionMusic = !curOptionMusic;
        UpdateMusicIcon();
		
        PlayerPrefs.SetInt("optionMusic", curOptionMusic ? 1 : 0);
        Common.SetMusic(audio, curOptionMusic);
    }

    public void OnClickCreditsBtn()
    {
        Application.LoadLevel("Credits");
    }

    public void OnClickTopBtn()
    {
        Application.LoadLevel("TopScore");
    }
    public void UpdateSoundIcon()
    {
        m_btn_SoundOn.SetActive(curOptionSound);
        m_btn_SoundOff.SetActive(!curOptionSound);
    }

    public void UpdateMusicIcon()
    {
        m_btn_MusicOn.SetActive(curOptionMusic);
        m_btn_MusicOff.SetActive(!curOptionMusic);
    }

    public void OnClickRankBtn()
    {
        ShowLeader();
        isError = true;
        StartCoroutine("Load");
    }



    public void ShowLeader()
    {

        if (Social.localUser.authenticated)
        {
           ((PlayGamesPlatform)Social.Active).ShowLeaderboardUI("YOUR_LEADERBOARD_ID");
        }
    }

    IEnumerator Load() //<--------------Coroutine must have a return type of IEnumerator
    {
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.InversedSmall);
        Handheld.StartActivityIndicator();
        yield return new WaitForSeconds(5.0f);
        Handheld.StopActivityIndicator();
        // Still true only if OnApplicationFocus(true) did not run during the wait.
        if (isError)
        {
            IOSShowAlert("NetworkError");
            AndroidShowToast("NetworkError");
        }

    }

    void OnApplicationFocus(bool focusStatus)
    {
        // Regaining focus stops the spinner early and clears isError, so a pending Load shows no
        // error.
        if (focusStatus)
        {
            Handheld.StopActivityIndicator();
            isError = false;
        }
    }


    private void AndroidShowToast(string _error)
    {
        EtceteraAndroid.showToast(Locale.instance.getTextById(_error), true);
    }

    private void AndroidShowAlert(string _error)
    {
        EtceteraAndroid.showAlert(string.Empty, Locale.instance.getTextById(_error), "OK", string.Empty);
    }

    private void IOSShowAlert(string _error)
    {
    }


}
