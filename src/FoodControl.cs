using UnityEngine;

public class FoodControl : MonoBehaviour {

	/// <summary>
	/// Base leftward speed; subclasses scale it in their constructors, and Move multiplies it by
	/// the cat's speed rate.
	/// </summary>
	protected Vector2 vel = new Vector2(-6f, 0f);

	public string type {
		get;
		protected set;
	}

	public int value {
		get;
		protected set;
	}

	public FoodControl() {
	}

	public virtual void Start() {

	}

	public void Update() {
		Update_(); // chua bien Update dc goi qua prevent viec overwrite phai goi base.Update()
	}

	/// <summary>
	/// Returns to the pool once the right edge of the sprite has passed the left view edge.
	/// </summary>
	protected virtual void Update_() {
		if (renderer.bounds.max.x < -Constant.VIEW_HALF_WIDTH) {
			FoodManager.instance.ReturnFoodToPool(gameObject);
		}
	}

	/// <summary>
	/// Renderer and collider are re-enabled first, since a consumed pickup may have been hidden
	/// rather than deactivated.
	/// </summary>
	public virtual void Reset() {
		renderer.enabled = true;
		collider2D.enabled = true;
		RandomPos();
		Move();
	}

	/// <summary>
	/// Spawns just past the right edge, with Y kept 1 unit inside the top and bottom of the view.
	/// </summary>
	protected virtual void RandomPos() {
		float x = Constant.VIEW_HALF_WIDTH + renderer.bounds.size.x / 2;
		float y = Random.Range(-Constant.VIEW_HALF_HEIGHT + 1f, Constant.VIEW_HALF_HEIGHT - 1f);
		transform.position = new Vector2(x, y);
	}
	
	public virtual void Move() {
		rigidbody2D.velocity = vel * CatControl.instance.speedRate;
	}

	public virtual void Pause() {
		rigidbody2D.velocity = Vector2.zero;
	}
}
