/*
 * Moves at 80% of base speed and spawns 4.5 to 6.5 units beyond the point where it just clears the
 * right edge.
 */
using UnityEngine;

public class InvisiblehControl : EnemyControl
{
    public InvisiblehControl()
    {
        type = "Invisibleh";
        vel *= 0.8f;
    }

    protected override void InitRangeX()
    {
        float left = Constant.VIEW_HALF_WIDTH + renderer.bounds.size.x / 2 + 4.5f;
        rangeX = new FRange(left, left + 2f);
    }
}
