/*
 * Shared static helpers that apply the stored audio options, switch or restart tk2d animations,
 * convert pixels to meters with screen-dependent scaling, and return a random sign.
 */
using UnityEngine;

public static class Common
{
	public static void SetMusic (AudioSource music) {
		// Music is enabled only when the stored flag is exactly 1; PlayerPrefs returns 0 for a
		// missing key, so music is off until the option is set.
		SetMusic (music, PlayerPrefs.GetInt ("optionMusic") == 1);
	}

	public static void SetMusic (AudioSource music, bool enable) {
		music.enabled = enable;
	}

	public static void SetSounds (AudioSource music) {
		SetSounds (music, PlayerPrefs.GetInt ("optionSound") == 1);
	}

	public static void SetSounds (AudioSource music, bool enable) {
		// Inactive children are included. The music source is skipped, so this mutes only the
		// other sources, while music is controlled through enabled.
		AudioSource[] sounds = music.gameObject.GetComponentsInChildren<AudioSource> (true);

		foreach (AudioSource source in sounds) {
			if (source == music) {
				continue;
			}

			source.mute = !enable;
		}
	}

	public static void ResetAnimationClip (GameObject gameObject) {
		tk2dSpriteAnimator animator = gameObject.GetComponent<tk2dSpriteAnimator> ();

		if (animator != null)
			animator.PlayFromFrame (0);
	}

	public static void ChangeAnimationClip (GameObject gameObject, string clipName)
	{
		tk2dSpriteAnimator animator = gameObject.GetComponent<tk2dSpriteAnimator> ();

		// A request for the clip that is already current restarts it from frame 0 instead of
		// looking it up in the library again.
		if (animator.CurrentClip.name == clipName) {
			animator.PlayFromFrame (0);
			return;
		}
		
		tk2dSpriteAnimation library = animator.Library;

		tk2dSpriteAnimationClip clip = library.GetClipByName (clipName);
		
		animator.Play (clip);
	}

	public static float ConvertPixelToMeter (float pixels)
	{
		float metaers = pixels / Constant.PIXELS_PER_METER;
		
		float ratio = GetScreenRatio ();
		
		return metaers * ratio;
	}
	
	public static float GetScreenRatio ()
	{
		// Mobile scale is the design DPI over the device DPI. Other platforms use the 6.4 m view
		// height over the screen height in meters, so a 640 px screen gives 6.4 / 6.4 = 1.
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			return Constant.GAME_DPI / Screen.dpi;
		} else {
			return Constant.VIEW_HEIGHT / (Screen.height / (float)Constant.PIXELS_PER_METER);
		}
	}
	public static float ScreenWidth ()
	{
		// The view width in meters for a fixed 6.4 m view height: a 1136×640 screen gives 6.4 /
		// 640 × 1136 = 11.36.
		return  Constant.VIEW_HEIGHT / Screen.height * Screen.width ;
	}
	
	public static float FitScreenScale ()
	{
		// The screen aspect divided by the design aspect (11.36 / 6.4 = 1.775): it is 1 at
		// 1136×640 and above 1 on wider screens.
		return Screen.width * 1f / Screen.height / (Constant.GAME_WIDTH / Constant.GAME_HEIGHT);
	}
	public static int RandomSign () {
		// Range(0, 2) yields 0 or 1, and (x − 0.5) × 2 maps these to −1 or 1.
		return (int)((UnityEngine.Random.Range(0,2)-0.5f)*2);
	}
}
