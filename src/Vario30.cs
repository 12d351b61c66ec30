/*
 * Sets a needle from climb speed at 90 degrees for zero, plus 4 degrees per m/s, held at 210 or
 * 330 beyond ±30.
 */
using UnityEngine;

public class Vario30 : MonoBehaviour {

	//fulldeflection 30 m/s

	private float varioSpeedToDegrees(double speed){
		if (speed >= 0 && speed <= 30) {
			return (float)(90 + speed * 4);
		} else if (speed < 0 && speed >= -30) {
			var angle = 90 + speed * 4;
			// A sink past -22.5 gives a negative angle, so it is wrapped: -25 gives -10, kept as
			// 350.
			angle = angle < 0 ? angle + 360 : angle;
			return (float)angle;
		} else if (speed > 30) {
			return 210f;
		} else if (speed < -30) {
			return 330f;
		} else {
			return 90f;
		}
	}

	public void SetToDefaultPosition() {
		transform.eulerAngles = new Vector3 (0.0f, 0.0f, -90f);
	}

	public void UpdateVarioSpeed(float speed) {
		transform.eulerAngles = new Vector3 (0.0f, 0.0f, -1 * varioSpeedToDegrees (speed));
	}

}
