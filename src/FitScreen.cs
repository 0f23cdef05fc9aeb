/*
 * Sets the NGUI root's manual height to 640 divided by the aspect-fit scale, in edit mode too.
 */
using UnityEngine;

[ExecuteInEditMode]
public class FitScreen : MonoBehaviour
{	
	public void Awake () {
		UIRoot uiRoot = GameObject.Find ("NGUI").GetComponent<UIRoot> ();

		uiRoot.manualHeight = (int)(Constant.GAME_HEIGHT * Constant.PIXELS_PER_METER / Constant.FIT_SCREEN_SCALE);
	}
}
