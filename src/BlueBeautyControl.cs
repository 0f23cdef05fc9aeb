/*
 * Moves left at 70% of base speed while spinning, spawns inside narrower vertical bands than the
 * default, and stops spinning when paused.
 */
using UnityEngine;
using System;

public class BlueBeautyControl : EnemyControl
{
    private float avel = 150f;

    public BlueBeautyControl()
    {
        type = "BlueBeauty";
        vel *= 0.7f;
    }
    
    protected override void InitRangeYs()
    {
        rangeYs[Define.RESPAWN_SECTION_TOP] = new FRange(Constant.RESPAWN_SECTION_MARGIN, Constant.VIEW_HALF_HEIGHT - 1.53f);
        rangeYs[Define.RESPAWN_SECTION_BOTTOM] = new FRange(-Constant.VIEW_HALF_HEIGHT + 0.2f, -Constant.RESPAWN_SECTION_MARGIN);
    }

    public override void Move()
    {
        base.Move();
        // Each move picks a new spin of 112.5 to 187.5 degrees per second, which is 150 times a
        // factor from 0.75 to 1.25.
        rigidbody2D.angularVelocity = avel * UnityEngine.Random.Range(0.75f, 1.25f);
    }

    public override void Pause()
    {
        base.Pause();
        rigidbody2D.angularVelocity = 0;
    }
}
