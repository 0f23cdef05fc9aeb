/*
 * Nearest mountain layer: 2.4 times the base speed (−4.5 units/s), a fixed Y below the view, and
 * eleven sprites.
 */
using UnityEngine;


public class FrontMoutainControl : BackgroundItemControl
{
	public FrontMoutainControl () : base()
	{
		type = "FrontMoutain";
		
		vel *= 2.4f;
		
		rangeY = new FRange (-Constant.VIEW_HALF_HEIGHT - 0.5f, -Constant.VIEW_HALF_HEIGHT - 0.5f);
		
		spritePrefix = "FrontMoutain";
		
		spriteNum = 11;	
	}
}
