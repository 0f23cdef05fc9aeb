/*
 * Drives the pause panel. Pausing and resuming go through MainScene, and the options button
 * reveals or hides the sound and music buttons. Show reads the stored settings into curOptionSound
 * and curOptionMusic, which the click handlers invert, save and apply to MainScene's audio source.
 */
using UnityEngine;


public class PauseUI : MonoSingleton<PauseUI>
{
    public GameObject m_btn_SoundOn;
    public GameObject m_btn_SoundOff;
    public GameObject m_btn_MusicOn;
    public GameObject m_btn_MusicOff;
    private bool curOptionSound;
    private bool curOptionMusic;
	private bool m_Status = false;
    public AudioClip sound;
    public UISprite cat;

    public void Update()
    {
        // Plays the clip whenever the cat sprite's name ends in "01" and nothing is playing, so it
        // repeats for as long as that frame shows.
        if(!audio.isPlaying && cat.spriteName.EndsWith("01"))
        {
            audio.PlayOneShot(sound);
        }
    }


    public void Show()
    {
        gameObject.SetActive(true);
        // A missing key reads as 0, so sound and music count as off until a 1 is stored.
        curOptionSound = PlayerPrefs.GetInt("optionSound") == 1;
        curOptionMusic = PlayerPrefs.GetInt("optionMusic") == 1;
		HiddenSoundBtn ();
    }
	
	public void OnClickPauseBtn () {
		MainScene.instance.Pause ();
		Show ();
	}

	public void OnClickResumeBtn () {
		MainScene.instance.Resume ();
		gameObject.SetActive(false);
	}

	public void OnClickHomeBtn () {
		// Time.timeScale carries across scene loads, so it is set back to 1 in case the pause
		// changed it.
		Time.timeScale = 1;
		Application.LoadLevel ("Menu");
	}
	
	void HiddenSoundBtn(){
		m_btn_SoundOn.gameObject.SetActive (false);
		m_btn_SoundOff.gameObject.SetActive (false);
		m_btn_MusicOn.gameObject.SetActive (false);
		m_btn_MusicOff.gameObject.SetActive (false);
		m_Status = false;
	}

	public void OnClickOptionsBtn () {
		if (!m_Status) {
			UpdateSoundIcon ();
			UpdateMusicIcon ();
			m_Status = true;
		} else {
			HiddenSoundBtn ();
			m_Status = false;
		}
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

	public void OnClickSoundBtn () {
		curOptionSound = !curOptionSound;
		UpdateSoundIcon();
		PlayerPrefs.SetInt("optionSound", curOptionSound ? 1 : 0);
		Common.SetSounds(MainScene.instance.audio, curOptionSound);
	}
	
	public void OnClickMusicBtn () {
		curOptionMusic = !curOptionMusic;
		UpdateMusicIcon();
		PlayerPrefs.SetInt("optionMusic", curOptionMusic ? 1 : 0);
		Common.SetMusic(MainScene.instance.audio, curOptionMusic);
	}
}
