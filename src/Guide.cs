/*
 * Paged guide screen: localizes every label and button on Start, then slides the scroll view one
 * screen width per Next or Back. On the first run only Continue is offered and the run is marked
 * seen. Later runs offer only Close. Both exits mark the guide as seen, then load Main or Menu.
 */
using UnityEngine;

public class Guide : MonoBehaviour
{	
	public UILabel[] mListLabel;
	public UIScrollView mScrollView;
	public UILabel mLableBtnNext1;
	public UILabel mLableBtnNext2;
	public UILabel mLableBtnNext3;
	public UILabel mLableBtnBack2;
	public UILabel mLableBtnBack3;
	public UIButton mClose;
	public UIButton mContinue;

	private void Start ()
	{
		for (int i = 0; i < mListLabel.Length; i++) {
			// Label i gets the locale id "Guide" + (i + 1), so the array order must match the ids
			// Guide1, Guide2 and so on.
			mListLabel [i].text = Locale.instance.getTextById ("Guide" + (i + 1));
		}

		// Indices 7 and 8 are overwritten to append the cooldowns, for example "…4s" and "…8s".
		// This requires at least nine labels.
		mListLabel [7].text = Locale.instance.getTextById ("Guide8") + Constant.SHIELD_COOL_DOWN + "s";
		mListLabel [8].text = Locale.instance.getTextById ("Guide9") + Constant.SPEAR_COOL_DOWN + "s";

		mLableBtnNext1.text = Locale.instance.getTextById ("GuideNext");
		mLableBtnNext2.text = Locale.instance.getTextById ("GuideNext");
		mLableBtnNext3.text = Locale.instance.getTextById ("GuideNext");

		mLableBtnBack2.text = Locale.instance.getTextById ("GuideBack");
		mLableBtnBack3.text = Locale.instance.getTextById ("GuideBack");

		// The flag is set immediately, so leaving the first view by any route still counts as
		// having seen the guide.
		if (PlayerPrefs.GetInt ("IsFirst") == 0) {
			mClose.gameObject.SetActive (false);
			PlayerPrefs.SetInt ("IsFirst", 1);
		} else {
			mContinue.gameObject.SetActive (false);
			// Later runs also hide the third page's Next, so the last page offers only Back and
			// Close.
			mLableBtnNext3.gameObject.SetActive (false);
		}
	}

	public void Awake () {
		Common.SetMusic (gameObject.audio);
		Common.SetSounds (gameObject.audio);
	}

	private void Update ()
	{

	}

	public void OnClickNextBtn ()
	{
		// Moves the panel one page left by 11.36 × 100 = 1136 UI pixels with spring strength 13.
		// OnClickBackBtn is the exact mirror.
		SpringPanel.Begin (mScrollView.gameObject, new Vector3 (mScrollView.transform.localPosition.x - 
			Constant.GAME_WIDTH * Constant.PIXELS_PER_METER, 0, 1), 13);
	}

	public void OnClickGoToGameBtn ()
	{
		PlayerPrefs.SetInt ("IsFirst", 1);

		Application.LoadLevel ("Main");
	}

	public void OnClickBackBtn ()
	{
		SpringPanel.Begin (mScrollView.gameObject, new Vector3 (mScrollView.transform.localPosition.x + 
			Constant.GAME_WIDTH * Constant.PIXELS_PER_METER, 0, 1), 13);
	}

	public void OnClickBackToMenuBtn ()
	{
		PlayerPrefs.SetInt ("IsFirst", 1);

		Application.LoadLevel ("Menu");
	}
}
