/*
 * Base behaviour shared by the enemies here. On Awake it works out spawn ranges from the renderer
 * size. It moves left at vel scaled by both the enemy manager's and the cat's speed rates, and
 * reacts to the cat according to the cat's power mode. Once it is dead, or past the left edge and
 * off screen, it returns to the manager's pool, or just deactivates if it belongs to a group.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyControl : MonoBehaviour
{
    protected Vector2 vel;
    protected FRange rangeX;
    /// <summary>
    /// Keyed by Define.RESPAWN_SECTION_TOP and RESPAWN_SECTION_BOTTOM; RandomPos throws if a
    /// section key is missing.
    /// </summary>
    protected Dictionary<int, FRange> rangeYs;

    /// <summary>
    /// Set once the enemy has been returned or hidden, so Update_ does this only once per life;
    /// Reset clears it.
    /// </summary>
    protected bool isReturningToPool;

    public string type { get; protected set; }
    public string prop { get; protected set; }
    public bool isDied { get; protected set; }

    public EnemyControl()
    {
        // Base velocity that subclass constructors scale; a factor of 0.7, for example, gives
        // -5.25.
        vel = new Vector2(-7.5f, 0);
        prop = "Normal";
        isDied = false;
        isReturningToPool = false;
        rangeYs = new Dictionary<int, FRange>();
    }
    
    public virtual void Awake()
    {
        InitSound();
        InitRangeX();
        InitRangeYs();
    }
    
    public virtual void Start()
    {
    }
    
    protected void InitSound()
    {
        if (audio != null)
        {
            // Mutes when the stored option is 0; a missing key also reads as 0, so sound starts
            // muted.
            audio.mute = PlayerPrefs.GetInt("optionSound") == 0 ? true : false;
        }
    }
    
    protected virtual void InitRangeX()
    {
        // Spawns at a single fixed x, with the sprite just past the right edge.
        float right = Constant.VIEW_HALF_WIDTH + renderer.bounds.size.x / 2;
        rangeX = new FRange(right, right);
    }

    protected virtual void InitRangeYs()
    {
        // The top band runs from the margin up to where the whole sprite still fits on screen; the
        // bottom band mirrors it below zero.
        float y = Constant.VIEW_HALF_HEIGHT - renderer.bounds.size.y / 2;
        rangeYs[Define.RESPAWN_SECTION_TOP] = new FRange(Constant.RESPAWN_SECTION_MARGIN, y);
        rangeYs[Define.RESPAWN_SECTION_BOTTOM] = new FRange(-y, -Constant.RESPAWN_SECTION_MARGIN);
    }

    public void Update()
    {
        Update_();
    }

    protected virtual void Update_()
    {
        if (!isReturningToPool && (isDied || transform.position.x < -Constant.VIEW_HALF_WIDTH))
        {
            if (!renderer.isVisible)
            {
                // Enemies parented to a group are only deactivated, not returned to the pool one
                // by one.
                if (transform.parent.tag != "EnemyGroup")
                {
                    EnemyManager.instance.ReturnEnemyToPool(gameObject);
                }
                else
                {
                    gameObject.SetActive(false);
                }

                isReturningToPool = true;
            }
        }
    }

    public virtual void Reset()
    {
        isDied = false;
        isReturningToPool = false;
        transform.rotation = Quaternion.identity;

        // Move comes after isDied is cleared because Move does nothing for a dead enemy.
        Move();

        Common.ResetAnimationClip(gameObject);
        if (audio != null)
        {
            audio.time = 0f;
        }
    }

    public virtual void RandomPos(int section)
    {
        transform.position = new Vector2(rangeX.Rand(), rangeYs[section].Rand());
    }

    public virtual void Move()
    {
        if (isDied) return;
        rigidbody2D.velocity = vel * EnemyManager.instance.speedRate * CatControl.instance.speedRate;
    }

    public virtual void Pause()
    {
        if (isDied) return;
        rigidbody2D.velocity = Vector2.zero;
    }
    
    public virtual void CollideCatInNormalMode()
    {
        // Counts knocks per enemy type in PlayerPrefs, then kills the cat using this enemy's prop.
        PlayerPrefs.SetInt(type + "_Knock", PlayerPrefs.GetInt(type + "_Knock") + 1);
        CatControl.instance.Die(prop);
    }

    public void CollideCatInShieldMode()
    {
        Vector2 enemyPos = transform.position;
        Vector2 catPos = CatControl.instance.transform.position;
        // The enemy is knocked straight away from the cat at 10 units per second times the cat's
        // speed rate.
        rigidbody2D.velocity = (enemyPos - catPos).normalized * 10f * CatControl.instance.speedRate;

        Die();
    }

    public void CollideCatInSpearMode()
    {
        rigidbody2D.velocity = new Vector2(0, -7);

        Die();
    }

    public void CollideCatInBoostMode()
    {
        CollideCatInShieldMode();
    }

    protected virtual void Die()
    {
        // Only adds spin and sets the flag; the velocity the caller set keeps the body flying
        // until Update_ removes it once it is out of view.
        rigidbody2D.angularVelocity = 1000;
        isDied = true;
    }
}
