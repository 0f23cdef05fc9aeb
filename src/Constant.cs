/*
 * Gathers global tuning values: identifiers for services and ads, the design size in meters, view
 * sizes derived from the real screen, gameplay timings and power-up values, and the pixel-to-meter
 * ratio. Several values are computed from Screen when the class is first touched and are not
 * updated afterwards.
 */
using UnityEngine;


public static class Constant
{
	public const string GAMECENTER_APPSTRING = "YOUR_PLAY_GAMES_ID";
	public const string IOSGAMECENTER_STRING = "glidingcat_score";
	public const string TWITTER_CUSID = "YOUR_TWITTER_CONSUMER_KEY";
	public const string TWITTER_SEC = "YOUR_TWITTER_CONSUMER_SECRET";

	public const string ANDROID_BANER_ID = "YOUR_ANDROID_BANNER_AD_UNIT_ID";
	public const string IOS_BANER_ID = "YOUR_IOS_BANNER_AD_UNIT_ID";
	public const string ANDROID_INTERSTITIA_ID = "YOUR_ANDROID_INTERSTITIAL_AD_UNIT_ID";
	public const string IOS_INTERSTITIA_ID = "YOUR_IOS_INTERSTITIAL_AD_UNIT_ID";

	public static int FPS = 60;
	
	public static float GAME_HEIGHT = 6.4f;
	public static float GAME_WIDTH = 11.36f;
	public static float GAME_HALF_HEIGHT = GAME_HEIGHT / 2;
	public static float GAME_HALF_WIDTH = GAME_WIDTH / 2;
	
	/// <summary>
	/// Static fields initialize in textual order, and Common.ScreenWidth reads VIEW_HEIGHT, so
	/// VIEW_HEIGHT must stay declared above VIEW_WIDTH.
	/// </summary>
	public static float VIEW_HEIGHT = GAME_HEIGHT;
	/// <summary>
	/// Fixed from the screen size at class initialization; a later resolution change does not
	/// update this value or the half widths derived from it.
	/// </summary>
	public static float VIEW_WIDTH = Common.ScreenWidth ();
	public static float VIEW_HALF_HEIGHT = VIEW_HEIGHT / 2;
	public static float VIEW_HALF_WIDTH = VIEW_WIDTH / 2;
	
	/// <summary>
	/// Relies on GAME_WIDTH and GAME_HEIGHT already being set above.
	/// </summary>
	public static float FIT_SCREEN_SCALE = Common.FitScreenScale ();
	
	public static int GAME_DPI = 326;
	
	public static int POWER_MAX = 20;
	public static float BOOST_TIME = 5;
	public static float BOOST_SPEED_RATE = 3f;
	public static float SHIELD_COOL_DOWN = 4f;
	public static float SPEAR_COOL_DOWN = 8f;
	
	public static float LOADDING_TIME = 3;
	
	/// <summary>
	/// With 100 pixels per meter, the 11.36 m design width equals 1136 UI pixels, which Guide uses
	/// as its page width.
	/// </summary>
	public static int PIXELS_PER_METER = 100;
	
	public static float FLICK_TIME = 0.1f;
	
	public static float SCORES_PER_SECOND = 10;

	public static int HEART_PER_GAME = 2;

	public static float RESPAWN_SECTION_MARGIN = 0.5f;
}
