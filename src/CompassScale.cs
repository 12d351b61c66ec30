/*
 * Scrolls a heading tape sideways. Each heading change moves X by the shortest signed angle to the
 * new heading, times a fixed factor, so the position builds up from the one set by
 * SetToDefaultPosition while the stored heading starts at 0.
 */
using UnityEngine;

public class CompassScale : MonoBehaviour
{
    float degreesToX = 0.016234018f;
    float currentHeading = 0;

    public void SetToDefaultPosition()
    {
        Debug.Log(string.Format("Setting to default position (current X = {0} Y = {1} Z = {2}",
            transform.position.x,
            transform.position.y,
            transform.position.z));
        transform.position = new Vector3(-0.05f, transform.position.y, 0);
    }

    public float CalculateHeadingShift(float newHeading)
    {
        var delta = newHeading - currentHeading;

        // normal rotation
        if (Mathf.Abs(delta) <= 180)
        {
            return delta;
        }

        // crossing from 360/0 to 0/360
        if (Mathf.Abs(delta) > 180 && delta > 0 && newHeading > currentHeading)
        {
            return (currentHeading + 360 - newHeading) * -1;
        }
        // Crossing north the other way, from current 350 to new 10: delta is -340 and the result
        // is 20.
        if (Mathf.Abs(delta) > 180 && delta < 0 && newHeading < currentHeading)
        {
            return (360 - currentHeading + newHeading);
        }
        Debug.Log("not found");
        return 0;
    }

    public void UpdateHeading(float newHeading)
    {
        float newPosition = transform.position.x + CalculateHeadingShift(newHeading) * degreesToX;
        // Stored after the shift is computed, so the next call measures from this heading.
        currentHeading = newHeading;

        transform.position = new Vector3(newPosition, transform.position.y, 0);
    }
}
