/*
 * Faster food: velocity 1.2 times base, (-7.2, 0), worth 1.
 */
using UnityEngine;

public class SquidControl : FoodControl {

	public SquidControl() {
		type = "Squid";
		vel *= 1.2f;
		value = 1;
	}

}
