/*
 * Faster, richer food: velocity 1.2 times base, (-7.2, 0), worth 2.
 */
using UnityEngine;

public class GoldenDonutControl : FoodControl {

	public GoldenDonutControl() {
		type = "GoldenDonut";
		vel *= 1.2f;
		value = 2;
	}

}
