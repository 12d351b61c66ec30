/*
 * Converts the slip value from radians to degrees, triples it, clamps it to ±12.5 and applies it
 * as Z rotation; for example, 0.05 gives about 8.6.
 */
using UnityEngine;

public class TurnIndicatorBall : MonoBehaviour {
	
	public void UpdateBall (double angle) {
		float staticangle = (float)(angle*180/Mathf.PI*3);
		if (Mathf.Abs(staticangle) > 12.5)
		{
			if (staticangle > 12.5)
				staticangle = 12.5f;
			else
				staticangle = -12.5f;
		}
		transform.eulerAngles = new Vector3 (0.0f, 0.0f, staticangle);
	}
}
