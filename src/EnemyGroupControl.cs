/*
 * Runs a formation of enemies as one pooled unit. Awake measures the children's combined bounds,
 * derives the spawn ranges from it and saves each child's local position. Reset reactivates the
 * children, and RandomPos places the group and restores that saved layout. Update sends the group
 * back to the pool once every child is inactive.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyGroupControl : MonoBehaviour {

	protected Bounds bounds;
	protected FRange rangeX;
	protected Dictionary<int, FRange> rangeYs;
	protected Dictionary<int, Vector3> childPositions;
	protected bool isReturningToPool;

	public EnemyGroupControl() {
		rangeYs = new Dictionary<int, FRange>();
	}

	public void Awake() {
		InitSound();
		// Must run before the range setup, because that setup reads bounds.
		InitBounds();
		InitRangeX();
		InitRangeYs();
		SaveChildPositions();
	}

	/// <summary>
	/// When every child has gone inactive, the group is pooled once; Reset re-enables the children
	/// so the group is whole on its next spawn.
	/// </summary>
	public void Update() {
		if (!isReturningToPool && isChildrenInactive()) {
			isReturningToPool = true;
			EnemyManager.instance.ReturnEnemyToPool(gameObject);
		}
	}

	protected bool isChildrenInactive() {
		foreach (Transform child in transform) {
			if (child.gameObject.activeSelf) {
				return false;
			}
		}
		return true;
	}

	protected void InitSound() {
		audio.mute = PlayerPrefs.GetInt("optionSound") == 0;
	}

	protected void InitBounds() {
		var center = Vector3.zero;
		foreach (Transform child in transform) {
			// Each child needs a renderer. The start centre is the mean of the children's centres,
			// and Encapsulate then grows a zero-size box until it covers them all.
			center += child.gameObject.renderer.bounds.center;
		}
		center /= transform.childCount;
		
		bounds = new Bounds(center, Vector3.zero);
		foreach (Transform child in transform) {
			bounds.Encapsulate(child.gameObject.renderer.bounds);
		}
	}

	protected virtual void InitRangeX() {
		var halfWidth = Constant.VIEW_HALF_WIDTH + bounds.size.x / 2;
		// Min and max are equal, so the group always starts just past the right view edge, offset
		// by half its width.
		rangeX = new FRange(halfWidth, halfWidth);
	}

	protected virtual void InitRangeYs() {
		var maxHalfHeight = Constant.VIEW_HALF_HEIGHT - bounds.size.y / 2;
		// Top spans from the margin up to the highest centre that keeps the group on screen.
		// Bottom mirrors that range below zero.
		rangeYs[Define.RESPAWN_SECTION_TOP] = new FRange(Constant.RESPAWN_SECTION_MARGIN, maxHalfHeight);
		rangeYs[Define.RESPAWN_SECTION_BOTTOM] = new FRange(-maxHalfHeight, -Constant.RESPAWN_SECTION_MARGIN);
	}

	protected void SaveChildPositions() {
		childPositions = new Dictionary<int, Vector3>();
		foreach (Transform child in transform) {
			childPositions.Add(child.GetInstanceID(), child.localPosition);
		}
	}

	protected void RestoreChildPositions() {
		foreach (Transform child in transform) {
			child.localPosition = childPositions[child.GetInstanceID()];
		}
	}

	public void Reset() {
		isReturningToPool = false;
		foreach (Transform child in transform) {
			child.gameObject.SetActive(true);
			child.GetComponent<EnemyControl>().Reset();
		}
		audio.time = 0f;
	}

	public void RandomPos(int section) {
		transform.position = new Vector2(rangeX.Rand(), rangeYs[section].Rand());
		RestoreChildPositions();
	}
}
