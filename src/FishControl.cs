/*
 * Sets up the basic food: base leftward velocity, worth 1.
 */
using UnityEngine;

public class FishControl : FoodControl {

	public FishControl() {
		type = "Fish";
		value = 1;
	}
}
