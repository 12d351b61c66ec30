/*
 * Rotates the needle clockwise one full turn per 10000 m with no wrap, so 2500 m gives 90 degrees.
 */
using UnityEngine;

public class AltiShortNeedle : MonoBehaviour {

	private float metersToDegrees(double meter) {
		return (float)(0.036 * meter);
	}

	public void UpdateNeedle(double meter) {
		transform.eulerAngles = new Vector3(0.0f,0.0f, - 1 * metersToDegrees (meter));
	}

}
