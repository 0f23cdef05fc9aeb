/*
 * Moves left at 70% of base speed and spawns further right than the default. It also drives a
 * separate effect sprite from its own animation: each named frame event either hides the effect or
 * shows it small, large, or large at half alpha.
 */
using UnityEngine;

public class BulbeeControl : EnemyControl
{
    public tk2dSprite effectSprite;
    
    public BulbeeControl()
    {
        type = "Bulbee";
        vel *= 0.7f;
    }
    
    public override void Start()
    {
        base.Start();
        GetComponent<tk2dSpriteAnimator>().AnimationEventTriggered = OnTriggerAnimation;
    }
    
    protected override void InitRangeX()
    {
        // Spawn x starts 2 units beyond the point where the sprite just clears the right edge, and
        // can fall anywhere up to 1.5 units past that.
        float left = Constant.VIEW_HALF_WIDTH + renderer.bounds.size.x / 2 + 2f;
        rangeX = new FRange(left, left + 1.5f);
    }

    void OnTriggerAnimation(tk2dSpriteAnimator caller, tk2dSpriteAnimationClip currentClip, int currentFrame)
    {
        // An event name not listed here leaves the effect sprite as it is.
        switch (currentClip.GetFrame(currentFrame).eventInfo)
        {
            case "Bulbee_Effect_Off":
                effectSprite.gameObject.renderer.enabled = false;
                break;
            case "Bulbee_Effect_Small":
                effectSprite.gameObject.renderer.enabled = true;
                effectSprite.SetSprite("Bulbee_Effect_01");
                effectSprite.color = new Color(1, 1, 1, 1);
                break;
            case "Bulbee_Effect_Large":
                effectSprite.gameObject.renderer.enabled = true;
                effectSprite.SetSprite("Bulbee_Effect_02");
                effectSprite.color = new Color(1, 1, 1, 1);
                break;
            case "Bulbee_Effect_Large_Alpha":
                effectSprite.gameObject.renderer.enabled = true;
                effectSprite.SetSprite("Bulbee_Effect_02");
                effectSprite.color = new Color(1, 1, 1, 0.5f);
                break;
        }
    }
}
