/*
 * Plays the spear effect. The cat's spear clip activates the object and plays the effect, and the
 * effect's own end event stops it and hides it again. Any enemy it touches while active is knocked
 * out through CollideCatInSpearMode.
 */
using UnityEngine;

public class CatSpearEffectControl : MonoSingleton<CatSpearEffectControl>
{
    public void Start()
    {
        GetComponent<tk2dSpriteAnimator>().AnimationEventTriggered = OnTriggerAnimation;
    }

    public void Reset()
    {
        gameObject.SetActive(true);
        GetComponent<tk2dSpriteAnimator>().Play();
    }

    void OnTriggerAnimation(tk2dSpriteAnimator caller, tk2dSpriteAnimationClip currentClip, int currentFrame)
    {
        switch (currentClip.GetFrame(currentFrame).eventInfo)
        {
            case "CatSpear_Effect_End":
                // Resetting the frame lets the next Reset play the effect from its start.
                GetComponent<tk2dSpriteAnimator>().StopAndResetFrame();
                gameObject.SetActive(false);
                break;
        }
    }
    
    public void OnTriggerEnter2D(Collider2D collInfo)
    {
        switch (collInfo.tag)
        {
            case "Enemy":
                CollideEnemy(collInfo.gameObject);
                break;
        }
    }

    private void CollideEnemy(GameObject enemy)
    {
        enemy.GetComponent<EnemyControl>().CollideCatInSpearMode();
    }
}
