/*
 * Converts between altitude, airspeed and pressure in pascals, using the standard-atmosphere
 * barometric formula and the subsonic pitot relation. MainController uses it to turn live or
 * frozen pressures into instrument readings.
 */
using System;

public static class Pressure
{
    const double speedOfSound = 661.4788;
    const double staticAirPressureSL = 101325;
    const double gravAccel = 9.80665;
    const double M = 0.0289644;
    const double R = 8.31432;
    const double tempPerMeter = -0.0065;
    const double temperature = 288.15;

    public static double GetImpactPressureKnots(double airspeedKnots, double staticPressure)
    {
        return staticPressure * (Math.Pow(Math.Pow(airspeedKnots / speedOfSound, 2) / 5 + 1, 3.5) - 1);
    }

    public static double GetImpactPressureKmh(double airspeedKmh, double staticPressure)
    {
        return GetImpactPressureKnots(airspeedKmh * 0.53996, staticPressure);
    }

    /// <summary>
    /// At 0 m the ratio is 1, so the result is 101325. The exponent is negative because
    /// tempPerMeter is negative, so pressure falls with height.
    /// </summary>
    public static double GetStaticPressureMeters(double altitudeMeters)
    {
        return (staticAirPressureSL * Math.Pow((temperature / (temperature + tempPerMeter * altitudeMeters)), (gravAccel * M) / (R * tempPerMeter)));
    }

    public static double GetStaticPressureFeet(double altitudeFeet)
    {
        return GetStaticPressureMeters(altitudeFeet * 0.3048);
    }

    /// <summary>
    /// Takes airspeed in km/h and returns the total pitot pressure, which is static plus impact
    /// pressure.
    /// </summary>
    public static double GetPitotPressureMetric(double altitudeMeters, double airspeedKms)
    {
        return GetImpactPressureKmh(airspeedKms, GetStaticPressureMeters(altitudeMeters)) + GetStaticPressureMeters(altitudeMeters);
    }

    /// <summary>
    /// A gap under 0.05 Pa, including a negative one, reads as zero speed.
    /// </summary>
    public static double GetSpeedMs(double staticPressure, double totalPressure)
    {
        if (totalPressure - staticPressure < 0.05)
            return 0;
        else
        return (340.2940934837872 * Math.Sqrt(5 * (Math.Pow((totalPressure - staticPressure) / staticPressure + 1, 0.2857142857142857) - 1)));
    }

    /// <summary>
    /// Inverts GetStaticPressureMeters, so 101325 maps back to 0 m.
    /// </summary>
    public static double GetAltitudeByStaticPressure(double staticPressure)
    {
        return (temperature * ((1/Math.Pow(staticPressure / staticAirPressureSL, -1 / 5.255876113278518)) - 1)) / tempPerMeter;
    }
}
