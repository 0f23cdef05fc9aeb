/*
 * Group that uses the base formation behaviour without any changes.
 */
using UnityEngine;

public class TwinGroupControl : EnemyGroupControl {

	public TwinGroupControl() {

	}
}
