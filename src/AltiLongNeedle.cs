/*
 * Rotates the needle clockwise one full turn per 1000 m, so 1250 m gives 90 degrees.
 */
using UnityEngine;

public class AltiLongNeedle : MonoBehaviour {

	private float metersToDegrees(double meter) {
		return (float)(0.36 * (meter % 1000));
	}

	public void UpdateNeedle(double meter) {
		transform.eulerAngles = new Vector3(0.0f,0.0f, - 1 * metersToDegrees (meter));
	}

}
