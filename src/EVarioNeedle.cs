/*
 * Maps climb rate in m/s to a dial angle: 0 sits at 90 degrees, each m/s adds 24, and values are
 * clamped at ±5 (210 or 330 degrees). The angle is applied as a negative Z rotation.
 */
using UnityEngine;

public class EVarioNeedle : MonoBehaviour {

	//fulldeflection 5 m/s

	private float varioSpeedToDegrees(double speed){
		if (speed >= 0 && speed <= 5) {
			return (float)(90 + speed * (120 / 5));

		} else if (speed < 0 && speed >= -5) {
			var angle = 90 + speed * (120 / 5);
			// For example, -2.5 gives 30, and -5 gives -30, which wraps to 330.
			angle = angle < 0 ? angle + 360 : angle;
			return (float)angle;
		} else {
			if (speed > 5) {
				return 210f;
			} else if (speed < -5) {
				return 330f;
			} else {
				return 90f;
			}
		}
	}

	public void SetToDefaultPosition() {
		transform.eulerAngles = new Vector3 (0.0f, 0.0f, -90f);
	}

	public void UpdateVarioSpeed(double speed) {
		transform.eulerAngles = new Vector3 (0.0f, 0.0f, -1 * varioSpeedToDegrees (speed));

	}


}
