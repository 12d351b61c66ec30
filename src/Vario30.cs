using UnityEngine;

public class Vario30 : MonoBehaviour {

	//fulldeflection 30 m/s

	private float varioSpeedToDegrees(double speed){
		if (speed >= 0 && speed <= 30) {
			return (float)(90 + speed * 4);
		} else if (speed < 0 && speed >= -30) {
			var angle = 90 + speed * 4;
			angle = angle < 0 ? angle + 360 : angle;
			return (float)angle;
		} else if (speed > 30) {
			return (float)210;
		} else if (speed < -30) {
			return (float)330;
		} else {
			return (float)90;
		}
	}

	public void SetToDefaultPosition() {
		transform.eulerAngles = new Vector3 (0.0f, 0.0f, -1 * (float)90);
	}

	public void UpdateVarioSpeed(float speed) {
		transform.eulerAngles = new Vector3 (0.0f, 0.0f, -1 * varioSpeedToDegrees (speed));
	}

}
