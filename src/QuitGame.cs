/*
 * Keeps its object alive across scene loads and, on Escape, shows a localized Android exit dialog,
 * quitting only if the clicked button's text equals the localized ExitYes label.
 */
using UnityEngine;
using System;

public class QuitGame : MonoBehaviour
{
	// Use this for initialization
    void Start()
    {
        DontDestroyOnLoad(this.gameObject);
    }

	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
            EtceteraAndroid.showAlert(string.Empty, Locale.instance.getTextById("ExitQuestion"), Locale.instance.getTextById("ExitYes"), Locale.instance.getTextById("ExitNo"));
            EtceteraAndroidManager.alertButtonClickedEvent += exitButtonClickedEvent;
		}
	}
    private void exitButtonClickedEvent(string positiveButton)
    {
        // Unsubscribes first so the handler runs once per dialog.
        EtceteraAndroidManager.alertButtonClickedEvent -= exitButtonClickedEvent;
        if (positiveButton == Locale.instance.getTextById("ExitYes"))
        {
            Application.Quit();
        }
    }
}
