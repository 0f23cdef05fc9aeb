using UnityEngine;
using System.Collections;

/// <summary>
/// Enemy that extends periodically, swapping between a normal and an extended collider.
/// </summary>
public class BoneSwordControl : EnemyControl
{
    public Collider2D normalCollider;
    public Collider2D extendCollider;
    
    public BoneSwordControl()
    {
        type = "BoneSword";
        vel *= 0.55f;
    }
    
    public override void Start()
    {
        base.Start();
        GetComponent<tk2dSpriteAnimator>().AnimationEventTriggered = OnTriggerAnimation;
    }
    
    public override void Reset()
    {
        base.Reset();
        // Reset replays the swing clip from its start, so the colliders start as in a swing and
        // the clip's event frame swaps them back, whatever state a pooled enemy was left in.
        normalCollider.enabled = false;
        extendCollider.enabled = true;
        // Each reset starts a new endless coroutine; only disabling the object stops it.
        StartCoroutine(PlaySkillRepeat(1f, 1f));
    }

    IEnumerator PlaySkillRepeat(float initalDelay, float repeatRate)
    {
        yield return new WaitForSeconds(initalDelay);

        // Each loop plays the clip and swaps colliders; the clip's event frame swaps them back.
        while (true)
        {
            GetComponent<tk2dSpriteAnimator>().Play();
            SwitchCollider();
            yield return new WaitForSeconds(repeatRate);
        }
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
