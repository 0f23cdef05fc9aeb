using UnityEngine;

public class ProcessBarUI : MonoSingleton<ProcessBarUI>
{
	private UISlider m_slider;
	public UILabel m_lable;

	float[] preloadVals =
	{0.1f, 0.35f, 0.6f, 0.85f};

	public void Start ()
	{
		#if UNITY_ANDROID
		LoginGameCenter ();
		#endif
		GoogleAds.instance.RequestAds ();

		m_slider = gameObject.GetComponent<UISlider> ();

		m_slider.value = 0;

		if (PlayerPrefs.GetInt ("isNotBeginner") == 0) {
			PlayerPrefs.SetInt ("optionMusic", 1);
			PlayerPrefs.SetInt ("optionSound", 1);
			PlayerPrefs.SetInt ("Prickle", 1);
			PlayerPrefs.SetInt ("Electro", 1);
			PlayerPrefs.SetInt ("BoneSword", 1);
			PlayerPrefs.SetInt ("Jellee", 1);
			PlayerPrefs.SetInt ("Sharkoo", 1);

			PlayerPrefs.SetInt ("isNotBeginner", 1);

			SetFirstArrayScore ();
		}

		Locale.instance.Read ("en");
	}

	private void LoginGameCenter ()
	{
		// Activate the Google Play Games platform
		GooglePlayGames.PlayGamesPlatform.Activate ();
		if (!Social.localUser.authenticated) {
			Social.localUser.Authenticate ((bool success) => {
				
			});
		}
	}

	public void Update ()
	{
		m_slider.value = m_slider.value + Time.deltaTime / Constant.LOADDING_TIME;

		if (m_slider.value > 1) {
			m_slider.value = 1;
		}
		m_lable.text = ((int)(m_slider.value * 100)) + " %";

		if (m_slider.value >= 1) {
			Application.LoadLevel("Menu");
		}
	}

	public void SetFirstArrayScore () {
		for (int i = 0; i < 10; i++)
		{
			PlayerPrefs.SetString ("Score_Score_" + i, " ");
			PlayerPrefs.SetString ("Score_Date_" + i, " ");
		}
	}
}
