using UnityEngine;
using System;

public class QuitGame : MonoBehaviour
{
	// Use this for initialization
    void Start()
    {
        // Survives scene loads, so the back key prompts in every scene.
        DontDestroyOnLoad(this.gameObject);
    }

	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
            EtceteraAndroid.showAlert(string.Empty, Singleton<Locale>.instance.getTextById("ExitQuestion"), Singleton<Locale>.instance.getTextById("ExitYes"), Singleton<Locale>.instance.getTextById("ExitNo"));
            EtceteraAndroidManager.alertButtonClickedEvent += new System.Action<string>(exitButtonClickedEvent);
		}
	}
    private void exitButtonClickedEvent(string positiveButton)
    {
        EtceteraAndroidManager.alertButtonClickedEvent -= exitButtonClickedEvent;
        // The event passes the clicked button's label, which is compared with the localized Yes
        // text.
        if (positiveButton == Singleton<Locale>.instance.getTextById("ExitYes"))
        {
            Application.Quit();
        }
    }
}
