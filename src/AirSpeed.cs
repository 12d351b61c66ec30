/*
 * Turns m/s into km/h at 1.2 degrees each, capped at 300 degrees; 30 m/s gives -129.6.
 */
using UnityEngine;

public class AirSpeed : MonoBehaviour {

	//fulldeflection 250 km/h

	private float speedToDegrees(double speed) {
		var kmh = speed * 3.6;
		if (kmh > 250) {
			return 300f;
		}
		return (float)(kmh * 1.2);
	}

	public void UpdateSpeed(double speed) {
		transform.eulerAngles = new Vector3(0.0f,0.0f, - 1 * speedToDegrees (speed));
	}

}
