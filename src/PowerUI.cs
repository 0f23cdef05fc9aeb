/*
 * Shows the power meter as the sprite's fill fraction of Constant.POWER_MAX. Once Active is
 * called, Update moves an icon along the bar each frame until Reset clears the flag.
 */
using UnityEngine;

public class PowerUI : MonoSingleton<PowerUI>
{
    public AudioClip sound;
    private UISprite uiSprite;
    public GameObject activeIcon;
    private bool isActive = false;

    public void Awake()
    {
        uiSprite = GetComponent<UISprite>();
    }

    public void UpdateUI(float power)
    {
        uiSprite.fillAmount = power / Constant.POWER_MAX;
    }

    public void Reset()
    {
        uiSprite.fillAmount = 0;
        isActive = false;
    }

    public void Active()
    {
        isActive = true;
        audio.PlayOneShot(sound);
    }

    public void Update()
    {
        activeIcon.GetComponent<UISprite>().enabled = isActive;
        if (isActive)
        {
            // Maps the fill to a local x centred on the bar: fill 0.75 on a bar 200 wide puts the
            // icon at (0.75 - 0.5) * 200 = 50.
            activeIcon.transform.localPosition = new Vector2((uiSprite.fillAmount - 0.5f) * uiSprite.width, activeIcon.transform.localPosition.y);
        }
        
    }
}
