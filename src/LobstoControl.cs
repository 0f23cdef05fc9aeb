/*
 * Moves at 90% of base speed, and every animation event flips both hand colliders, so the hands
 * take turns only if exactly one starts enabled.
 */
using UnityEngine;

public class LobstoControl : EnemyControl
{
    public Collider2D rightHandCollider;
    public Collider2D leftHandCollider;
    
    public LobstoControl()
    {
        type = "Lobsto";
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
		rightHandCollider.enabled = !rightHandCollider.enabled;
		leftHandCollider.enabled = !leftHandCollider.enabled;
	}
}
