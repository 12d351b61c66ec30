/*
 * Rotates the needle about its z axis to an angle derived from speed and turn rate, limited to ±40
 * degrees, or parks it at -90 degrees.
 */
using UnityEngine;
using UnityEngine.UI;

public class TurnNeedle : MonoBehaviour
{
    private float speedAndTurnrateToDegrees(double speed, double turnrate)
    {
        // Angle with tangent speed·turnrate/9.81, in degrees, scaled by two thirds: speed 10,
        // turnrate 0.981 gives 45° and then 30°.
        float alpha = (float)(Mathf.Atan2((float)speed * (float)turnrate, 9.81f) * 57.295776f * 0.66666666);
        if(alpha < 40f && alpha > -40f)
            return alpha;
        else if(alpha > 40f)
            return 40f;
        else
            return -40f;
            
    }
    
    public void SetToDefaultPosition()
    {
        this.transform.eulerAngles = new Vector3(0f,0f,-90f);
    }

    public void UpdateNeedle(double speed, double turnrate)
    {
        this.transform.eulerAngles = new Vector3(0f,0f,speedAndTurnrateToDegrees(speed,turnrate));
    }
}
