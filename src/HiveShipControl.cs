/*
 * Hive ship layer at the base speed with a random Y in [−0.2, 2.1] and nine sprites. On Start its
 * alpha follows the theme: 0.85 for M and A, fully opaque for N.
 */
using UnityEngine;

public class HiveShipControl : BackgroundItemControl
{	
	private float opacity;
	
	public HiveShipControl () : base()
	{
		type = "HiveShip";
		
		rangeY = new FRange (-0.2f, 2.1f);
		
		spritePrefix = "HiveShip";
		
		spriteNum = 9;
	}

	public override void Start ()
	{
		InitOpacity ();
		
		base.Start ();
	}

	private void InitOpacity ()
	{
		switch (MainScene.instance.theme) { 
		case "M":
		case "A":
			opacity = 0.85f;
			break;
		case "N":
			opacity = 1f;
			break;
		}
		
		GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, opacity);
	}
}
