/*
 * Moves diagonally at half base speed, climbing at 15 degrees as it travels left, and uses one
 * spawn band for both sections.
 */
using UnityEngine;

public class JelleeControl : EnemyControl
{
    private float tanAlpha = Mathf.Tan(Mathf.Deg2Rad * 15f);
    
    public JelleeControl()
    {
        type = "Jellee";
        vel *= 0.5f;
    }
    
    public override void Awake()
    {
        base.Awake();
        // Runs after base.Awake. With vel.x = -3.75 and tan 15° ≈ 0.268, vel.y comes to about 1.0.
        vel = new Vector2(vel.x, -tanAlpha * vel.x);
    }
    
    protected override void InitRangeYs()
    {
        // The band is shifted down by the height the enemy climbs while crossing one view width.
        float diff = -tanAlpha * Constant.VIEW_WIDTH;
        FRange yRange = new FRange(-0.5f * Constant.VIEW_HEIGHT + diff, 0.375f * Constant.VIEW_HEIGHT + diff);
        rangeYs[Define.RESPAWN_SECTION_TOP] = yRange;
        rangeYs[Define.RESPAWN_SECTION_BOTTOM] = yRange;
    }
}
