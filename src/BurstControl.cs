/*
 * Moves left at 90% of base speed, and every animation event swaps which of its two colliders is
 * enabled. The shapes only alternate if exactly one of them starts enabled.
 */
using UnityEngine;

public class BurstControl : EnemyControl
{
    public Collider2D normalCollider;
    public Collider2D extendCollider;
    
    public BurstControl()
    {
        type = "Burst";
        vel *= 0.9f;
    }
    
    public override void Start()
    {
        base.Start();
        GetComponent<tk2dSpriteAnimator>().AnimationEventTriggered = OnTriggerAnimation;
    }

    void OnTriggerAnimation(tk2dSpriteAnimator caller, tk2dSpriteAnimationClip currentClip, int currentFrame)
    {
        SwitchCollider();
    }

    private void SwitchCollider()
    {
        normalCollider.enabled = !normalCollider.enabled;
        extendCollider.enabled = !extendCollider.enabled;
    }
}
