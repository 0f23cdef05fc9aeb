/*
 * Group that keeps an extra 0.65 units from the top and bottom edges when it chooses its spawn
 * height.
 */
using UnityEngine;

public class PirahGroupControl : EnemyGroupControl {

	public PirahGroupControl() {

	}

	protected override void InitRangeYs() {
		var maxHalfHeight = Constant.VIEW_HALF_HEIGHT - bounds.size.y / 2 - 0.65f;
		rangeYs[Define.RESPAWN_SECTION_TOP] = new FRange(Constant.RESPAWN_SECTION_MARGIN, maxHalfHeight);
		rangeYs[Define.RESPAWN_SECTION_BOTTOM] = new FRange(-maxHalfHeight, -Constant.RESPAWN_SECTION_MARGIN);
	}
}
