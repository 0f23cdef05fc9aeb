/*
 * Slower food: velocity 0.8 times base, (-4.8, 0), worth 1.
 */
using UnityEngine;

public class MilkBottleControl : FoodControl {

	public MilkBottleControl() {
		type = "MilkBottle";
		vel *= 0.8f;
		value = 1;
	}
}
