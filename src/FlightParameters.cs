/*
 * Holds one parsed set of simulator values, filled on the receive thread and queued.
 */
using UnityEngine;

public class FlightParameters {

    public double airspeed = 0;
    public double altitude = 0;
    public double vario = 0;
    public double evario = 0;
    public double compass = 0;
    public double slipball = 0;
    public double turnrate = 0;

}
