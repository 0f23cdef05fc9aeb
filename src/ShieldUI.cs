/*
 * Fills a shield cooldown meter and lets a click start the cat's shield power mode once the meter
 * is full. The coroutine started in Awake ticks every 0.1 s and adds 0.1 / SHIELD_COOL_DOWN per
 * tick: a 10-second cooldown adds 0.01 per tick and is ready after 100 ticks.
 */
using UnityEngine;
using System.Collections;

public class ShieldUI : MonoSingleton<ShieldUI>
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
                uiSprite.fillAmount += interval / Constant.SHIELD_COOL_DOWN;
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
        // A click does nothing before the meter is full, after the cat dies or while any power
        // mode runs. A used shield calls Reset, which restarts the cooldown.
        if (!canActive
            || CatControl.instance.isDied
            || CatControl.instance.isInPowerMode())
        {
            return;
        }
        CatControl.instance.PlayPowerMode("Shield");
        Reset();
    }
}
