/*
 * Middle mountain layer: 1.75 times the base speed (−3.28125 units/s), a fixed Y below the view,
 * and five sprites.
 */
using UnityEngine;


public class MiddleMoutainControl : BackgroundItemControl
{
	public MiddleMoutainControl () : base()
	{
		type = "MiddleMoutain";
		
		vel *= 1.75f;
		rangeY = new FRange (-Constant.VIEW_HALF_HEIGHT - 0.5f, -Constant.VIEW_HALF_HEIGHT - 0.5f);
		
		spritePrefix = "MiddleMoutain";
		
		spriteNum = 5;	
	}
}
