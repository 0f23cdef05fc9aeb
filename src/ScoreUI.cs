/*
 * Shows the end-of-run score and records a new best both to the leaderboard and to a ten-entry
 * local history in PlayerPrefs. It also shares the score on Twitter or Facebook. Sharing runs as a
 * chain of callbacks: each button starts the activity indicator, setup leads to login and login
 * leads to a post. The completion and failure handlers stop the indicator and show a localized
 * toast.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class ScoreUI : MonoSingleton<ScoreUI>
{
	public UILabel m_TitleLabelNomal;
	public UILabel m_TitleLabeBest;
	public UISprite m_Best;
	public UILabel m_Question;
	public UILabel m_Score;
	private bool availability;
	public List<ScoreInfo> m_list;

	void Start () {
		m_Question.text = Locale.instance.getTextById ("QuestionScore");
		m_TitleLabeBest.text = Locale.instance.getTextById ("TitleBestScore");
		m_TitleLabelNomal.text = Locale.instance.getTextById ("TitleScore");
		EtceteraAndroid.initTTS ();
	}

	public void Show(int score, bool isBestScore){
		GoogleAds.instance.ShowBaner ();
		if (isBestScore) {
			PostScore(score);
			AddtBestScoreToLocal(score, System.DateTime.Now.ToString("HH:mm MMMM dd, yyyy"));
			m_TitleLabeBest.gameObject.SetActive(true);
			m_Best.gameObject.SetActive(true);
			m_TitleLabelNomal.gameObject.SetActive(false);
		} else {
			m_TitleLabelNomal.gameObject.SetActive(true);
			m_TitleLabeBest.gameObject.SetActive(false);
			m_Best.gameObject.SetActive(false);
		}
		// The score is shown in metres: 120 becomes "120m".
		m_Score.text = score + "m";
	}

	void PostScore(int score){
		// Reports only for an authenticated local user; the result callback ignores success.
		if(Social.localUser.authenticated){
			Social.ReportScore(score,"YOUR_LEADERBOARD_ID", (bool success) => {});
		}
	}

	/// <summary>
	/// Keeps the newest entry first: it loads slots 0 to 9, inserts the new score at the front,
	/// drops the eleventh entry and writes all ten back. A new 300 moves the old slot 0 to slot 1
	/// and discards the old slot 9.
	/// </summary>
	public void AddtBestScoreToLocal(int _Score, string _Date){
		m_list = new List<ScoreInfo> ();
		for (int i = 0; i < 10; i++) {
			m_list.Add(new ScoreInfo(PlayerPrefs.GetString("Score_Score_" + i), PlayerPrefs.GetString("Score_Date_" + i)));
		}
		m_list.Insert (0, new ScoreInfo(_Score.ToString(),_Date));
		m_list.RemoveAt (m_list.Count - 1);
		for (int i = 0; i < 10; i++) {
			PlayerPrefs.SetString("Score_Score_" + i, m_list[i].Score);
			PlayerPrefs.SetString("Score_Date_" + i, m_list[i].Date);
		}
	}

	public void OnClickTwitterBtn () {
		AndroidInitSocical (0);
		IOSInitSocical (0);
		Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.InversedSmall);
		// LoginTwitter has already subscribed the handlers, so the dialog's result arrives at
		// twitterLoginSucceeded or twitterLoginFailed.
		TwitterAndroid.showLoginDialog ();
		Handheld.StartActivityIndicator();
	}
	
	public void OnClickFacebookBtn () {
		Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.InversedSmall);
		Handheld.StartActivityIndicator();
		// A logged-in user goes straight to the feed dialog; otherwise setup, login and then the
		// feed follow through callbacks.
		if (!FB.IsLoggedIn) {
			AndroidInitSocical (1);
			IOSInitSocical (1);
		} else {
			CallFBFeed ();
		}
	}

	private void AndroidInitSocical(int _type){
		if (_type == 0) {
			LoginTwitter ();
		}
		if (_type == 1) {
			CallFBInit ();
		}
	}

	private void AndroidShowToast(string _error){
		EtceteraAndroid.showToast (Locale.instance.getTextById(_error), true);
	}

	private void IOSInitSocical(int _type){

	}

	private void IOSShowAlert(string _error){

	}

	// twitter

	private void twitterLoginSucceeded( string username ) {
		// Posts the localized message with the whole-metre score and the current time;
		// twitterrequestDidFinishEvent then stops the indicator.
		TwitterAndroid.postStatusUpdate (Locale.instance.getTextById("ScorePost1") + (int)ScoreControl.instance.score + Locale.instance.getTextById("ScorePost2") + System.DateTime.Now.ToString("HH:mm MMMM dd, yyyy"));
	}

	private void LoginTwitter(){
		if (!TwitterAndroid.isLoggedIn ()) {
			TwitterAndroid.init("YOUR_TWITTER_CONSUMER_KEY","YOUR_TWITTER_CONSUMER_SECRET");
		}
		// Each handler is removed before it is added, so repeated presses leave one subscription
		// and one login does not post twice.
		TwitterManager.loginSucceededEvent -= twitterLoginSucceeded;
		TwitterManager.loginFailedEvent -= twitterLoginFailed;
		TwitterManager.requestDidFinishEvent -= twitterrequestDidFinishEvent;
		TwitterManager.loginSucceededEvent += twitterLoginSucceeded;
		TwitterManager.loginFailedEvent += twitterLoginFailed;
		TwitterManager.requestDidFinishEvent += twitterrequestDidFinishEvent;
	}
	
	
	private void twitterLoginFailed( string error ) {
		Handheld.StopActivityIndicator();
		AndroidShowToast (Locale.instance.getTextById("ScoreLoginFail"));
	}
	
	private void twitterrequestDidFinishEvent( object result ) {
		Handheld.StopActivityIndicator();
		if(result != null){
			AndroidShowToast (Locale.instance.getTextById("ScorePostSuccess"));
		}
	}

	// facebook
	
	private void CallFBInit()
	{
		// OnHideUnity runs when the SDK hides or shows the game, and this code treats that as a
		// network failure.
		FB.Init(OnInitComplete, OnHideUnity);
	} 

	private void OnInitComplete()
	{
		CallFBLogin();
	}
	
	void OnHideUnity (bool isGameShown)
	{
		OnFacebookPost ("NetworkError");
	}

	private void CallFBLogin()
	{
		FB.Login("email,publish_actions", LoginCallback);
	}

	private void LoginCallback(FBResult result) {
		Handheld.StopActivityIndicator();
		// Login leads to the feed only when there is no error and a session is confirmed; both
		// failures show the same message.
		if (result.Error != null) {
			OnFacebookPost("ScoreLoginFail");
		} else if (!FB.IsLoggedIn) {
			OnFacebookPost("ScoreLoginFail");
		} else {
			CallFBFeed ();
		}
	}

	private void CallbackPhotoUpload(FBResult result)
	{
		OnFacebookPost ("ScorePostSuccess");
	}

	private IEnumerator TakeScreenshot()
	{
		Handheld.StopActivityIndicator();
		yield return new WaitForEndOfFrame();
		int width = Screen.width;
		int height = Screen.height;
		Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
		tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
		tex.Apply();
		byte[] screenshot = tex.EncodeToPNG();
		WWWForm wwwForm = new WWWForm();
		wwwForm.AddBinaryData("image", screenshot, "Score.png");
		wwwForm.AddField("message", Locale.instance.getTextById("ScorePost1") + (int)ScoreControl.instance.score + Locale.instance.getTextById("ScorePost2") + System.DateTime.Now.ToString("HH:mm MMMM dd, yyyy"));
		FB.API( "me/photos",Facebook.HttpMethod.POST, CallbackPhotoUpload, wwwForm);
	}

	private void OnFacebookPost(string _error){
		// Takes a text id, which AndroidShowToast localizes, then stops the indicator, so each
		// failing Facebook path ends here.
		AndroidShowToast (_error);
		IOSShowAlert (_error);
		Handheld.StopActivityIndicator();
	}
	
	private void CallFBFeed() {
		
		string link = "https://play.google.com/store/apps/details?id=vn.zenvitra.glidingcat";
		
		bool bdetail = false;
		
		Dictionary<string, string []> dic_new = new Dictionary< string, string[] >();
		Dictionary<string, string []> dic = null;
		
		if(bdetail) dic = dic_new;
		
		string title = Locale.instance.getTextById ("ScorePost1") + (int)ScoreControl.instance.score + Locale.instance.getTextById("ScorePost2") + System.DateTime.Now.ToString("HH:mm MMMM dd, yyyy");

		// Opens the SDK feed dialog with the store link, the game title and the score text; the
		// indicator stops once the dialog is requested, not when it closes.
		FB.Feed (string.Empty, link, "Gliding Cat", string.Empty, title, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, dic, CallbackFeed);
		Handheld.StopActivityIndicator();
	}
	
	private void CallbackFeed(FBResult result)
	{
		// Only a non-empty error is reported; any other result shows nothing.
		if(!string.IsNullOrEmpty(result.Error))
		{
			OnFacebookPost("NetworkError");
		}
	}
}
