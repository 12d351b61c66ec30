using UnityEngine;

public class AltiShortNeedle : MonoBehaviour {

	private float kmToDegrees(double meter) {
		return (float)(0.036 * meter);
	}

	public void UpdateNeedle(double meter) {
		transform.eulerAngles = new Vector3(0.0f,0.0f, - 1 * kmToDegrees (meter));
	}

}
