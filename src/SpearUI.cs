/*
 * Fills a spear cooldown meter and starts the cat's spear power mode on a click once the meter is
 * full. Awake starts a coroutine that adds 0.1 / SPEAR_COOL_DOWN every 0.1 s while the meter is
 * not ready, so a 5-second cooldown is full after 50 ticks.
 */
using UnityEngine;
using System.Collections;

public class SpearUI : MonoSingleton<SpearUI>
{
    public GameObject activeUI;
    private UISprite uiSprite;
    private bool canActive = false;

    public void Awake()
    {
        uiSprite = GetComponent<UISprite>();
        StartCoroutine(CoolDown());
    }

    public void Reset()
    {
        canActive = false;
        activeUI.SetActive(false);
        uiSprite.fillAmount = 0;
    }

    IEnumerator CoolDown()
    {
        while (true)
        {
            float interval = 0.1f;
            if (canActive == false)
            {
                uiSprite.fillAmount += interval / Constant.SPEAR_COOL_DOWN;
                if (uiSprite.fillAmount >= 1)
                {
                    canActive = true;
                    activeUI.SetActive(true);
                }
            }
            yield return new WaitForSeconds(interval);

        }
        
    }

    public void OnClick()
    {
        // A click does nothing before the meter is full, after death or during any power mode.
        // After use, Reset empties the meter so the coroutine fills it again.
        if (!canActive
            || CatControl.instance.isDied
            || CatControl.instance.isInPowerMode())
        {
            return;
        }
        CatControl.instance.PlayPowerMode("Spear");
        Reset();
    }
}
