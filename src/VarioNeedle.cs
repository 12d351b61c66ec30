using UnityEngine;
using UnityEngine.UI;

public class VarioNeedle : MonoBehaviour
{
    private float varioSpeedToDegrees(double speed)
    {
        if(speed >= 0 && speed <= 5.5) //If the speed is between 0 and 5.5 m/s up
        {
            // 20° per m/s from 90° at zero, so 5.5 m/s gives 200°, the upper stop.
            return (float)(90+speed*20); //returns a value between 90 and 200 degrees
        }
            
        if(speed < 0 && speed >= -5.5) //If the speed is down in the bounds of 0 to -5.5 m/s
        {
            double result = 90+speed*20;
            // Only below -4.5 m/s; -5.5 gives -20 + 360 = 340, the same as the lower stop.
            if(result < 0) 
                result += 360;
                
            return (float)(result);
        } 
        if(speed > 5.5)
            return 200f;
        
        
        if(speed < -5.5)
            return 340f;
            
        // Only NaN gets here, as every comparison above is false.
        return 90f;
    }
    
    public void SetToDefaultPosition()
    {
        // -90 is where UpdateVarioSpeed(0) puts the needle.
        this.transform.eulerAngles = new Vector3(0f,0f,-90f);
    }
    
    public void UpdateVarioSpeed(double speed)
    {
        this.transform.eulerAngles = new Vector3(0f,0f,-1*varioSpeedToDegrees(speed));
    }
}
