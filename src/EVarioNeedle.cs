using UnityEngine;

public class EVarioNeedle : MonoBehaviour {

	//fulldeflection 5 m/s

	private float varioSpeedToDegrees(double speed){
		if (speed >= 0 && speed <= 5) {
			var positiveSpeed = (double)speed;
			return (float)(90 + positiveSpeed * (120 / 5));

		} else if (speed < 0 && speed >= -5) {
			var negativeSpeed = (double)speed;
			var angle = 90 + negativeSpeed * (120 / 5);
			angle = angle < 0 ? angle + 360 : angle;
			return (float)angle;
		} else {
			if (speed > 5) {
				return (float)210;
			} else if (speed < -5) {
				return (float)330;
			} else {
				return (float)90;
			}
		}
	}

	public void SetToDefaultPosition() {
		transform.eulerAngles = new Vector3 (0.0f, 0.0f, -1 * (float)90);
	}

	public void UpdateVarioSpeed(double speed) {
		var angle = varioSpeedToDegrees (speed);
		var shift = new Vector3 (0.0f, 0.0f, -1 * angle);
		transform.eulerAngles = shift;

	}


}
