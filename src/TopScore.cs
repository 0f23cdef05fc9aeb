/*
 * Reads ten saved score and date strings from PlayerPrefs under indexed keys and shows them in the
 * bound labels.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScoreInfo
{
	public ScoreInfo (string score, string date)
	{
		Score = score;
		Date = date;
	}

	public string Score { get; private set; }
	public string Date { get; private set; }
}

/// <summary>
/// Top score screen: the ten local entries that ScoreUI saves, newest first.
/// </summary>
public class TopScore : MonoBehaviour
{
	public UILabel[] m_Scores;
	public UILabel[] m_Dates;

	public void Awake () {
		Common.SetMusic (gameObject.audio);
		Common.SetSounds (gameObject.audio);
	}

	private void Start () {
		List<ScoreInfo> list = new List<ScoreInfo> ();
		for (int i = 0; i < 10; i++) {
			list.Add (new ScoreInfo (PlayerPrefs.GetString ("Score_Score_" + i), PlayerPrefs.GetString ("Score_Date_" + i)));
		}
		for (int i = 0; i < list.Count; i++) {
			// A stored "1200" shows as "1200m"; a missing key reads as an empty string and shows
			// "-".
			m_Scores [i].text = list [i].Score.Trim () == "" ? "-" : list [i].Score + "m";
			m_Dates [i].text = list [i].Date;
		}
	}

	public void OnClickExitBtn () {
		Application.LoadLevel ("Options");
	}
}
