/*
 * Checks each needle and pressure helper on its own, with no controller running. Every needle gets
 * a fresh GameObject, and each asserted angle is the negated degrees its script sets.
 */
using UnityEngine;
using Xunit;

// The rules that the jobs rest on
public class RuleTests
{
    static T Needle<T>() where T : MonoBehaviour, new()
    {
        return new GameObject().AddComponent<T>();
    }

    [Fact]
    public void AirSpeedReadsKmhUpTo250()
    {
        var needle = Needle<AirSpeed>();
        needle.UpdateSpeed(30);
        // 30 m/s is 108 km/h, and 108 × 1.2 gives 129.6; the tolerance covers the step from double
        // to float.
        Assert.Equal(-129.6f, needle.transform.eulerAngles.z, 0.001f);
        needle.UpdateSpeed(100);
        // 100 m/s is 360 km/h, which is past 250, so the needle holds at 300.
        Assert.Equal(-300f, needle.transform.eulerAngles.z);
    }

    [Fact]
    public void Vario30TurnsFourDegreesAMeterUpToThirty()
    {
        var needle = Needle<Vario30>();
        needle.UpdateVarioSpeed(-10);
        // -10 gives 90 - 40 = 50. The speeds 40 and -40 are outside the range, so they hold at 210
        // and 330.
        Assert.Equal(-50f, needle.transform.eulerAngles.z);
        needle.UpdateVarioSpeed(40);
        Assert.Equal(-210f, needle.transform.eulerAngles.z);
        needle.UpdateVarioSpeed(-40);
        Assert.Equal(-330f, needle.transform.eulerAngles.z);
    }

    [Fact]
    public void NeedlesHoldAtFullDeflection()
    {
        var vario = Needle<VarioNeedle>();
        vario.UpdateVarioSpeed(6);
        // VarioNeedle holds at 200 and 340, but EVarioNeedle holds at 210 and 330.
        Assert.Equal(-200f, vario.transform.eulerAngles.z);
        vario.UpdateVarioSpeed(-6);
        Assert.Equal(-340f, vario.transform.eulerAngles.z);

        var evario = Needle<EVarioNeedle>();
        evario.UpdateVarioSpeed(6);
        Assert.Equal(-210f, evario.transform.eulerAngles.z);
        evario.UpdateVarioSpeed(-6);
        Assert.Equal(-330f, evario.transform.eulerAngles.z);

        var turn = Needle<TurnNeedle>();
        turn.UpdateNeedle(50, 1);
        Assert.Equal(40f, turn.transform.eulerAngles.z);
        turn.UpdateNeedle(50, -1);
        Assert.Equal(-40f, turn.transform.eulerAngles.z);

        var ball = Needle<TurnIndicatorBall>();
        ball.UpdateBall(1);
        Assert.Equal(12.5f, ball.transform.eulerAngles.z);
        ball.UpdateBall(-1);
        Assert.Equal(-12.5f, ball.transform.eulerAngles.z);
    }

    [Fact]
    public void CompassCrossesNorthBothWays()
    {
        var compass = Needle<CompassScale>();
        // A new scale turns -10 to reach 350. From 350, reaching 10 takes +20, so both turns take
        // the short way across north.
        Assert.Equal(-10f, compass.CalculateHeadingShift(350));
        compass.UpdateHeading(350);
        Assert.Equal(20f, compass.CalculateHeadingShift(10));
    }

    [Fact]
    public void PressureGivesAltitudeAndAirspeed()
    {
        var staticPressure = Pressure.GetStaticPressureMeters(1000);
        Assert.Equal(89874.6, staticPressure, 0.1);
        Assert.Equal(1000, Pressure.GetAltitudeByStaticPressure(staticPressure), 0.01);
        // The pitot pressure for 108 km/h at 1000 gives back 30 m/s.
        Assert.Equal(30, Pressure.GetSpeedMs(staticPressure, Pressure.GetPitotPressureMetric(1000, 108)), 0.01);
        // A pitot pressure below the static pressure reads as zero speed.
        Assert.Equal(0, Pressure.GetSpeedMs(staticPressure, staticPressure - 1000));
    }

    [Fact]
    public void IniLoaderFindsAKeyInItsSection()
    {
        Assert.Equal("55278", IniLoader.IniReadValue("Network", "CondorPort"));
        // A key is found only in its own section; in any other section, or in a missing section,
        // the result is null.
        Assert.Null(IniLoader.IniReadValue("Network", "positionx"));
        Assert.Null(IniLoader.IniReadValue("Nowhere", "CondorPort"));
    }
}
