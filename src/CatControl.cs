/*
 * Drives the player cat. A flick becomes a glide in normal mode, or a short straight move in a
 * power mode. Animation events and clip completions step the cat between flying, gliding, eating
 * and dying, while food, enemy contacts and power changes feed into it. Power from food fills a
 * bar; when the bar is full, Boost starts, which raises the speedRate that enemy movement reads
 * and then winds it down. While alive the cat is held inside a vertical range; once dead it falls
 * until it drops below the screen, and then the game-over UI is shown.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CatControl : MonoSingleton<CatControl>
{
    private Vector2 initPos;
    /// <summary>
    /// Allowed y range for the living cat; Update clamps the cat back into it every frame.
    /// </summary>
    private FRange rangeY = new FRange(-2.73f, 2.85f);
    private Vector2 downVel = new Vector2(0, -0.5f);
    private Vector2 dieVel = new Vector2(0, -7);

    private bool isFlicking = false;
    private float glideTime = 0.3f; // NOTICE - Edit it relatived to glideVelY
    /// <summary>
    /// A flick speed beyond plus or minus this value becomes a Purl or a Flop instead of a glide.
    /// </summary>
    private float maxAllowGlideVelY = 13.75f; // NOTICE - Edit it relatived to glideTime
    private float maxGlideVelY = 5.5f; // NOTICE - Edit it relatived to glideTime
    /// <summary>
    /// Velocity for a Purl; a Flop uses its negation scaled by 1.2, which gives (0, -6).
    /// </summary>
    private Vector2 mistakeGlideVel = new Vector2(0, 5f);

    public AudioSource effectAudio;
    public AudioClip glideUpSound;
    public AudioClip glideDownSound;
    public AudioClip flopSound;
    public AudioClip flopEffectSound;
    public AudioClip purlSound;
    public AudioClip purlEffectSound;
    /// <summary>
    /// Die finds these four death clips by reflection, using the names "die" + prop + "Sound" and
    /// "die" + prop + "EffectSound", so their names must match the enemy props.
    /// </summary>
    public AudioClip dieNormalSound;
    public AudioClip dieNormalEffectSound;
    public AudioClip dieElectroSound;
    public AudioClip dieElectroEffectSound;
    public AudioClip fallSound;
    public AudioClip eatSound;
    public AudioClip eatEffectSound;
    public AudioClip letsGoSound;
    public AudioClip shieldSound;
    public AudioClip spearSound;
    public AudioClip boostSound;

    /// <summary>
    /// EnemyControl.Move multiplies enemy velocity by this; ChangeSpeedRate sets it and then tells
    /// the managers to move their items again.
    /// </summary>
    public float speedRate { get; private set; }

    public bool isDied { get; private set; }
    /// <summary>
    /// Holds "Normal", "Shield", "Spear" or "Boost"; collideEnemy and isInPowerMode compare against
    /// these exact strings.
    /// </summary>
    public string powerMode { get; private set; }

    /// <summary>
    /// SetPower keeps this between 0 and Constant.POWER_MAX.
    /// </summary>
    private int power;


    public CatControl()
    {
        speedRate = 1f;
        isDied = false;
        powerMode = "Normal";
    }

    public void Awake()
    {
        // The handlers are assigned rather than added, so they replace any handler already set on
        // this animator.
        GetComponent<tk2dSpriteAnimator>().AnimationEventTriggered = OnTriggerAnimation;
        GetComponent<tk2dSpriteAnimator>().AnimationCompleted = OnCompletedAnimation;
        audio.PlayOneShot(letsGoSound);
    }

    public void Start()
    {
        // initPos is stored so that Reset can return the cat to the same spot.
        transform.position = initPos = new Vector2(-Constant.VIEW_HALF_WIDTH + 1.68f, 0);
    }

    public void Update()
    {
        if (!isDied)
        {
            if (transform.position.y > rangeY.max)
            {
                transform.position = new Vector2(transform.position.x, rangeY.max);
            }
            else if (transform.position.y < rangeY.min)
            {
                transform.position = new Vector2(transform.position.x, rangeY.min);
            }
        }
        else
        {
            // Deactivating the object also stops Update, so the game-over screen is shown once,
            // after the dead cat drops below y = -4.5.
            if (transform.position.y < -4.5f)
            {
                gameObject.SetActive(false);
                GameOverUI.instance.Show();
            }
        }
    }

    /// <summary>
    /// Revives the cat: re-enables its object and renderer, clears power and the shield and spear
    /// UIs, plays the start sound and resumes flying.
    /// </summary>
    public void Reset()
    {
        gameObject.SetActive(true);
        transform.position = initPos;
        renderer.enabled = true;
        isDied = false;
        ResetPower();
        ShieldUI.instance.Reset();
        SpearUI.instance.Reset();
        audio.PlayOneShot(letsGoSound);
        Fly();
    }

    public void OnTriggerEnter2D(Collider2D collInfo)
    {
        // Contacts after death are ignored.
        if (isDied) return;
        
        switch (collInfo.tag)
        {
            case "Food":
                collideFood(collInfo.gameObject);
                break;
            case "Enemy":
                collideEnemy(collInfo.gameObject);
                break;
        }
    }

    private void collideFood(GameObject food)
    {
        if (isDied) return;
        
        Eat(food.GetComponent<FoodControl>().value);
        // The food is hidden and its collider switched off, so it cannot be eaten again before its
        // Reset.
        food.renderer.enabled = false;
        food.collider2D.enabled = false;
    }

    private void collideEnemy(GameObject enemy)
    {
        EnemyControl enemyControl = enemy.GetComponent<EnemyControl>();
        // An enemy that is already knocked out no longer affects the cat.
        if (enemyControl.isDied) return;

        // In Spear mode no case matches, so touching an enemy does nothing here; the spear effect
        // object handles those hits.
        switch (powerMode)
        {
            case "Normal":
                enemyControl.CollideCatInNormalMode();
                break;
            case "Shield":	
                enemyControl.CollideCatInShieldMode();
                break;
            case "Boost":
                enemyControl.CollideCatInBoostMode();
                break;
        }
    }

    private void OnTriggerAnimation(tk2dSpriteAnimator caller, tk2dSpriteAnimationClip currentClip, int currentFrame)
    {
        // While alive, the "_B" frame event of each glide clip stops the cat partway through the
        // clip, and the spear clip's event starts the spear effect.
        if (!isDied)
        {
            string eventInfo = currentClip.GetFrame(currentFrame).eventInfo;
            switch (eventInfo)
            {
                case "CatGlideDown_B":
                case "CatGlideUp_B":
                case "CatFlop_B":
                case "CatPurl_B":
                    GlideB();
                    break;
                case "CatSpear_StartEffect":
                    CatSpearEffectControl.instance.Reset();
                    break;
            }
        }
        else
        {
            // Once dead, only the electro death clip falls on an event; the normal death clip
            // falls when it completes, in OnCompletedAnimation.
            switch (currentClip.GetFrame(currentFrame).eventInfo)
            {
                case "CatDieElectro":
                    Fall();
                    break;
            }
        }
    }

    private void OnCompletedAnimation(tk2dSpriteAnimator caller, tk2dSpriteAnimationClip currentClip)
    {
        // Finishing a glide, mistake-glide or eat clip returns to flying; finishing shield or
        // spear ends the power mode. Boost ends from BoostTimeout instead.
        if (!isDied)
        {
            switch (currentClip.name)
            {
                case "CatGlideDown":
                case "CatGlideUp":
                    EndGlide();
                    break;
                case "CatFlop":
                case "CatPurl":
                    EndMistakeGlide();
                    break;
                case "CatShield":
                case "CatSpear":
                    EndPowerMode();
                    break;
                case "CatEat":
                    EndEat();
                    break;
            }
        }
        else
        {
            switch (currentClip.name)
            {
                case "CatDieNormal":
                    Fall();
                    break;
            }
        }
    }

    private void PlayClip(string clipName)
    {
        Common.ChangeAnimationClip(gameObject, clipName);
    }

    private void Fly()
    {
        rigidbody2D.velocity = downVel;
        PlayClip("CatFly");
    }

    public void OnDrag(DragGesture gesture)
    {
        // Flicks are ignored while the game is paused or the cat is dead.
        if (MainScene.instance.isPausing || isDied) return;

        // A flick is measured once, after 0.04 s of dragging or at release, whichever comes first;
        // clearing isFlicking keeps later updates of the same drag from firing again.
        if (gesture.Phase == ContinuousGesturePhase.Started)
        {
            isFlicking = true;
        }
        else if (isFlicking && (gesture.ElapsedTime >= 0.04f || gesture.Phase == ContinuousGesturePhase.Ended))
        {
            isFlicking = false;
            float dist = Common.ConvertPixelToMeter(gesture.TotalMove.y);

            // Flick speed in meters per second, scaled by FLICK_TIME / glideTime. For example, a 1
            // m drag over 0.1 s is 10 m/s before scaling.
            float glideVelY = dist / gesture.ElapsedTime * Constant.FLICK_TIME / glideTime;
            // In a power mode the flick moves the cat directly for glideTime, with no clamping and
            // no clip change.
            if (!isInPowerMode())
            {
                Glide(glideVelY);
            }
            else
            {
                Move(glideVelY);
            }
        }
    }

    /// <summary>
    /// Examples: velY -20 is below -13.75, so it flops; -3 glides down; 0 and 3 glide up; 13.75 or
    /// more purls.
    /// </summary>
    private void Glide(float velY)
    {
        if (velY < -maxAllowGlideVelY)
        {
            Flop();
        }
        else if (velY < 0)
        {
            GlideDown(velY);
        }
        else if (velY < maxAllowGlideVelY)
        {
            GlideUp(velY);
        }
        else
        {
            Purl();
        }
    }

    private void GlideDown(float velY)
    {
        audio.PlayOneShot(glideDownSound);
        // Downward speed is capped, so for example -9 becomes -5.5.
        rigidbody2D.velocity = new Vector2(0, Mathf.Max(-maxGlideVelY, velY));
        StartCoroutine(GlideTimeout("CatGlideDown", rigidbody2D.velocity));
    }

    private void GlideUp(float velY)
    {
        audio.PlayOneShot(glideUpSound);
        // Upward speed is capped, so for example 9 becomes 5.5.
        rigidbody2D.velocity = new Vector2(0, Mathf.Min(velY, maxGlideVelY));
        StartCoroutine(GlideTimeout("CatGlideUp", rigidbody2D.velocity));
    }

    private void Flop()
    {
        audio.PlayOneShot(flopSound);
        effectAudio.PlayOneShot(flopEffectSound);
        // A Flop always drops at (0, -6), whatever the flick speed was.
        rigidbody2D.velocity = -mistakeGlideVel * 1.2f;
        StartCoroutine(GlideTimeout("CatFlop", rigidbody2D.velocity));
    }

    private void Purl()
    {
        audio.PlayOneShot(purlSound);
        effectAudio.PlayOneShot(purlEffectSound);
        rigidbody2D.velocity = mistakeGlideVel;
        StartCoroutine(GlideTimeout("CatPurl", rigidbody2D.velocity));
    }

    /// <summary>
    /// The velocity is applied at once, then again after 0.1 s together with the clip. The delayed
    /// part is skipped if the cat has died or entered a power mode in the meantime.
    /// </summary>
    private IEnumerator GlideTimeout(string clipName, Vector2 velocity)
    {
        yield return new WaitForSeconds(0.1f);

        // should not invoke when flipping
        if (!isDied && !isInPowerMode())
        {
            PlayClip(clipName);
            rigidbody2D.velocity = velocity;
        }
    }

    private void GlideB()
    {
        // Runs on the clip's "_B" event, so a glide moves only until that frame, then hangs until
        // the clip completes and Fly resumes the slow sink.
        rigidbody2D.velocity = Vector2.zero;
    }

    private void EndGlide()
    {
        Fly();
    }

    private void EndMistakeGlide()
    {
        EndGlide();
    }

    private void Move(float velY)
    {
        rigidbody2D.velocity = new Vector2(0, velY);
        // A later move or the end of the power mode cancels the pending stop.
        StopCoroutine("MoveTimeout");
        // Started by name because StopCoroutine("MoveTimeout") only stops coroutines started with
        // the string overload.
        StartCoroutine("MoveTimeout");
    }

    private IEnumerator MoveTimeout()
    {
        yield return new WaitForSeconds(glideTime);
        EndMove();
    }

    private void EndMove()
    {
        rigidbody2D.velocity = Vector2.zero;
    }

    /// <summary>
    /// enemyProp ("Normal" or "Electro" in the enemies here) picks the death sounds by reflection
    /// and the clip "CatDie" + prop. Background items are paused, and the death clip later triggers
    /// Fall.
    /// </summary>
    public void Die(string enemyProp)
    {
        isDied = true;

        rigidbody2D.velocity = Vector2.zero;
        BackgroundItemManager.instance.PauseAll();
        audio.PlayOneShot((AudioClip)GetType().GetField("die" + enemyProp + "Sound").GetValue(this));
        effectAudio.PlayOneShot((AudioClip)GetType().GetField("die" + enemyProp + "EffectSound").GetValue(this));
        PlayClip("CatDie" + enemyProp);
    }

    private void Fall()
    {
        rigidbody2D.velocity = dieVel;
        audio.PlayOneShot(fallSound);
    }

    public void Eat(int food)
    {
        audio.PlayOneShot(eatSound);
        // A new System.Random is made on each call; the extra effect sound plays on roughly one
        // eat in four, when NextDouble is 0.75 or more.
        var rand = new System.Random();
        if (rand.NextDouble() >= 0.75)
        {
            effectAudio.PlayOneShot(eatEffectSound);
        }

        // The eat clip only replaces plain flying, so eating mid-glide or in a power mode keeps
        // the current clip.
        if (GetComponent<tk2dSpriteAnimator>().CurrentClip.name == "CatFly")
        {
            PlayClip("CatEat");
        }

        // Food adds no power while Boost is running.
        if (powerMode != "Boost")
        {
            IncPower(food);
        }
    }

    private void EndEat()
    {
        Fly();
    }

    private void Vomit()
    {
        if (isDied) return;

        Blink();
    }

    public bool isInPowerMode()
    {
        return powerMode != "Normal";
    }

    public void IncPower(int offset)
    {
        SetPower(power + offset);

        // SetPower clamps first, so overshooting the maximum also lands exactly on POWER_MAX and
        // starts Boost.
        if (power == Constant.POWER_MAX)
        {
            PlayPowerMode("Boost");
        }
    }

    public void DecPower(int offset)
    {
        SetPower(power - offset);
    }
    
    /// <summary>
    /// Clamps to the range 0 to POWER_MAX and pushes the value to the power UI; for example, power
    /// 3 after DecPower(5) becomes 0.
    /// </summary>
    private void SetPower(int p)
    {
        power = p;

        if (power > Constant.POWER_MAX)
        {
            power = Constant.POWER_MAX;
        }
        else if (power < 0)
        {
            power = 0;
        }

        PowerUI.instance.UpdateUI(power);
    }

    private void ResetPower()
    {
        power = 0;
        PowerUI.instance.Reset();
    }

    /// <summary>
    /// The cat is stopped before the mode's clip plays; powerMode is stored only after the switch
    /// has run.
    /// </summary>
    public void PlayPowerMode(string mode)
    {
        rigidbody2D.velocity = Vector2.zero;

        switch (mode)
        {
            case "Shield":
                audio.PlayOneShot(shieldSound);
                PlayClip("CatShield");
                break;
            case "Spear":
                audio.PlayOneShot(spearSound);
                PlayClip("CatSpear");
                break;
            case "Boost":
                audio.PlayOneShot(boostSound);
                PlayClip("CatBoost");
                ChangeSpeedRate(Constant.BOOST_SPEED_RATE);
                PowerUI.instance.Active();
                StartCoroutine(BoostTimeout());
                break;
        }

        powerMode = mode;
    }

    private void EndPowerMode()
    {
        // Cancels any pending move stop left by a power-mode flick before returning to Normal and
        // flying.
        StopCoroutine("MoveTimeout");
        powerMode = "Normal";
        Fly();
    }

    /// <summary>
    /// EnemyControl.Move reads speedRate, so moving everything again makes the new rate take effect
    /// at once.
    /// </summary>
    private void ChangeSpeedRate(float val)
    {
        speedRate = val;
        BackgroundItemManager.instance.MoveAll();
        EnemyManager.instance.MoveAll();
        FoodManager.instance.MoveAll();
    }

    /// <summary>
    /// Runs 100 steps over BOOST_TIME. Each step drains POWER_MAX/100 from the displayed bar,
    /// starting from the power held when Boost began. The last 20 steps (from i = 80) each lower
    /// speedRate by 0.1, a drop of 2 in total, before the rate is reset to 1.
    /// </summary>
    private IEnumerator BoostTimeout()
    {
        int loop = 100;
        float p = power;

        for (int i = 0; i < loop; i++)
        {
            if (i >= loop * 4 / 5)
            {
                ChangeSpeedRate(speedRate - 0.1f);
            }

            p -= Constant.POWER_MAX * 1f / loop;
            PowerUI.instance.UpdateUI(p);
            yield return new WaitForSeconds(Constant.BOOST_TIME / loop);
        }

        ResetPower();
        ChangeSpeedRate(1f);
        EndPowerMode();
    }

    public void Blink()
    {
        if (isDied) return;

        StartCoroutine(BlinkTimeout());
    }

    /// <summary>
    /// Toggles the renderer 15 times at 0.1 s intervals (1.5 s), stopping early on death; the final
    /// line always leaves the cat visible.
    /// </summary>
    IEnumerator BlinkTimeout()
    {
        for (int i = 0; i < 15; i++)
        {
            if (isDied)
			{
				break;
			}
			
			renderer.enabled = !renderer.enabled;
            yield return new WaitForSeconds(0.1f);
        }
		
		renderer.enabled = true;
    }

    /// <summary>
    /// Restarts the background movement that Die paused.
    /// </summary>
    public void Respawn()
    {
        Reset();
        BackgroundItemManager.instance.MoveAll();
    }
}
