/*
 * Always spawns at y = 1.58, and a normal-mode contact catches the cat instead of killing it. It
 * pauses, hides the cat and stops the background. After 90 seconds it restores its clip, moves a
 * full view width left of the origin, brings the cat back blinking and restarts the background.
 */
using UnityEngine;
using System.Collections;

public class KrojawControl : EnemyControl
{
    public KrojawControl()
    {
        type = "Krojaw";
    }
    
    protected override void InitRangeYs()
    {
        FRange yRange= new FRange(1.58f, 1.58f);
        rangeYs[Define.RESPAWN_SECTION_TOP] = yRange;
        rangeYs[Define.RESPAWN_SECTION_BOTTOM] = yRange;
    }

    public override void CollideCatInNormalMode()
    {
        PlayerPrefs.SetInt(type + "_Knock", PlayerPrefs.GetInt(type + "_Knock") + 1);
        CatchCat();
    }

    private void CatchCat()
    {
        Common.ChangeAnimationClip(gameObject, "Krojaw_CatchCat");
        Pause();
        CatControl.instance.gameObject.SetActive(false);
        BackgroundItemManager.instance.PauseAll();
        StartCoroutine(ReleaseCat());
    }

    IEnumerator ReleaseCat()
    {
        yield return new WaitForSeconds(90f);

        Common.ChangeAnimationClip(gameObject, "Krojaw");
        transform.position = new Vector2(-Constant.VIEW_WIDTH, 0);
        CatControl.instance.gameObject.SetActive(true);
        CatControl.instance.Blink();
        BackgroundItemManager.instance.MoveAll();
    }
}
