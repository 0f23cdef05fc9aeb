/*
 * Cloud layer moving 2.5 times the base speed (-1.875 × 2.5 = -4.6875 units/s) at a random Y in
 * [-2.9, -1.1] with eleven sprites. On Start its alpha follows the scene theme: opaque for M and
 * A, 0.7 for N.
 */
using UnityEngine;


public class CloudControl : BackgroundItemControl
{	
	private float opacity;
	
	public CloudControl () : base()
	{		
		type = "Cloud";
		
		vel *= 2.5f;
		
		rangeY = new FRange (-2.9f, -1.1f );
		
		spritePrefix = "Cloud";
		
		spriteNum = 11;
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
			opacity = 1f;
			break;
		case "N":
			opacity = 0.7f;
			break;
		}
		
		GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, opacity);
	}
}
