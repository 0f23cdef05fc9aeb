/*
 * Furthest mountain layer: keeps the base leftward speed, sits at one fixed Y just below the view,
 * and picks from five sprites.
 */
using UnityEngine;


public class BackMoutainControl : BackgroundItemControl
{
	public BackMoutainControl () : base()
	{
		type = "BackMoutain";
		
		rangeY = new FRange (-Constant.VIEW_HALF_HEIGHT - 0.5f, -Constant.VIEW_HALF_HEIGHT - 0.5f);
		
		spritePrefix = "BackMoutain";
		
		spriteNum = 5;	
	}
}
