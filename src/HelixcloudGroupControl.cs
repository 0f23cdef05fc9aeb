/*
 * Group that always spawns in the upper band, because both sections map to the same top range.
 */
using UnityEngine;

public class HelixcloudGroupControl : EnemyGroupControl {

	public HelixcloudGroupControl() {

	}

	protected override void InitRangeYs() {
		var maxHalfHeight = Constant.VIEW_HALF_HEIGHT - bounds.size.y / 2;
		var range = new FRange(Constant.RESPAWN_SECTION_MARGIN, maxHalfHeight);
		rangeYs[Define.RESPAWN_SECTION_TOP] = range;
		rangeYs[Define.RESPAWN_SECTION_BOTTOM] = range;
	}
}
