/*
 * Its vertical tween restarts from the beginning on each Reset and is switched off on death, so it
 * stops moving the body once the enemy is knocked out.
 */
using UnityEngine;

public class PirahControl : EnemyControl
{
    public PirahControl()
    {
        type = "Pirah";
    }
    
    public override void Reset()
    {
        base.Reset();
        TweenPositionY tween = GetComponent<TweenPositionY>();
        tween.enabled = true;
        tween.ResetToBeginning();
    }
    
    protected override void Die()
    {
        base.Die();
        GetComponent<TweenPositionY>().enabled = false;
    }
}
