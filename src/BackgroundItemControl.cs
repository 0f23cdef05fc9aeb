/*
 * Scrolls one background item from off-screen right to left and hides it once it has fully left
 * the view. Reset reactivates the item, picks a random numbered sprite, places it just past the
 * right edge, then starts motion scaled by the cat's speed rate. Pause zeroes the velocity.
 * Subclasses set the sprite set, the Y band and the speed multiplier in their constructors.
 */
using UnityEngine;

public class BackgroundItemControl : MonoBehaviour
{	
	public string type { get; protected set; }

	protected FRange rangeY;

	protected string spritePrefix;

	protected int spriteNum;
	
	protected Vector2 vel = new Vector2 (-1.875f, 0);

	public virtual void Start ()
	{

	}

	public void Update ()
	{
		// The item is deactivated only when its right edge has passed the left view edge, so it
		// never disappears while part of it is still visible.
		if (renderer.bounds.max.x < -Constant.VIEW_HALF_WIDTH) {
			gameObject.SetActive (false);
		}
	}

	public void Move ()
	{
		rigidbody2D.velocity = vel * CatControl.instance.speedRate;
	}

	public void Pause ()
	{
		rigidbody2D.velocity = Vector2.zero;
	}

	public void Reset ()
	{
		gameObject.SetActive (true);
		// The sprite is chosen before the position because RandomPos reads the renderer's width.
		RandomSprite ();
		RandomPos ();
		Move ();
	}

	protected void RandomSprite ()
	{
		// The int overload of Random.Range excludes its upper bound, so spriteNum 5 gives suffixes
		// "01" to "05" through D2 formatting.
		GetComponent<tk2dSprite> ().SetSprite (spritePrefix + "_" + Random.Range (1, spriteNum + 1).ToString ("D2"));
	}
	
	protected void RandomPos ()
	{
		// Puts the centre half a width beyond the right view edge, so the item's left edge starts
		// exactly at the screen border.
		float x = Constant.VIEW_HALF_WIDTH + renderer.bounds.size.x / 2f;
		float y = rangeY.Rand ();

		transform.position = new Vector2 (x, y);
	}
}
