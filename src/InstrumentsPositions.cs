/*
 * Reads placement and size for seven instruments from the INI file, one section each with
 * positionx, positiony and scale keys. It exposes them as Vector3 values that MainController.Start
 * assigns to the tagged objects. All reads are field initializers, so every value is fetched and
 * parsed once when the object is constructed, and any value that float.Parse rejects makes
 * construction throw. Parsing uses the invariant culture, so decimals need a dot whatever the
 * system locale.
 */
using UnityEngine;
using System.Globalization;

public class InstrumentsPositions {
    /// <summary>
    /// Compass section; the two positions become world coordinates through transform.position.
    /// </summary>
    float CompassPositionX = float.Parse(IniLoader.IniReadValue("Compass", "positionx"), CultureInfo.InvariantCulture);
    float CompassPositionY = float.Parse(IniLoader.IniReadValue("Compass", "positiony"), CultureInfo.InvariantCulture);
    /// <summary>
    /// A single scale number is used for both axes, so 0.5 halves the compass in width and height.
    /// </summary>
    float CompassScale = float.Parse(IniLoader.IniReadValue("Compass", "scale"), CultureInfo.InvariantCulture);

    /// <summary>
    /// Vario section, with the same keys and format as the compass.
    /// </summary>
    float VarioPositionX = float.Parse(IniLoader.IniReadValue("Vario", "positionx"), CultureInfo.InvariantCulture);
    float VarioPositionY = float.Parse(IniLoader.IniReadValue("Vario", "positiony"), CultureInfo.InvariantCulture);
    float VarioScale = float.Parse(IniLoader.IniReadValue("Vario", "scale"), CultureInfo.InvariantCulture);

    /// <summary>
    /// Turn-and-slip section; the section name in the file must match exactly as written here.
    /// </summary>
    float TurnNSlipIndicatorPositionX = float.Parse(IniLoader.IniReadValue("TurnNSlipIndicator", "positionx"), CultureInfo.InvariantCulture);
    float TurnNSlipIndicatorPositionY = float.Parse(IniLoader.IniReadValue("TurnNSlipIndicator", "positiony"), CultureInfo.InvariantCulture);
    float TurnNSlipIndicatorScale = float.Parse(IniLoader.IniReadValue("TurnNSlipIndicator", "scale"), CultureInfo.InvariantCulture);

    /// <summary>
    /// Altimeter section; both needles rotate inside the object placed and scaled here.
    /// </summary>
    float AltimeterPositionX = float.Parse(IniLoader.IniReadValue("Altimeter", "positionx"), CultureInfo.InvariantCulture);
    float AltimeterPositionY = float.Parse(IniLoader.IniReadValue("Altimeter", "positiony"), CultureInfo.InvariantCulture);
    float AltimeterScale = float.Parse(IniLoader.IniReadValue("Altimeter", "scale"), CultureInfo.InvariantCulture);

    /// <summary>
    /// Vario30 section, which is separate from the Vario section above.
    /// </summary>
    float Vario30PositionX = float.Parse(IniLoader.IniReadValue("Vario30", "positionx"), CultureInfo.InvariantCulture);
    float Vario30PositionY = float.Parse(IniLoader.IniReadValue("Vario30", "positiony"), CultureInfo.InvariantCulture);
    float Vario30Scale = float.Parse(IniLoader.IniReadValue("Vario30", "scale"), CultureInfo.InvariantCulture);

    /// <summary>
    /// Speedmeter section for the airspeed indicator object.
    /// </summary>
    float SpeedmeterPositionX = float.Parse(IniLoader.IniReadValue("Speedmeter", "positionx"), CultureInfo.InvariantCulture);
    float SpeedmeterPositionY = float.Parse(IniLoader.IniReadValue("Speedmeter", "positiony"), CultureInfo.InvariantCulture);
    float SpeedmeterScale = float.Parse(IniLoader.IniReadValue("Speedmeter", "scale"), CultureInfo.InvariantCulture);

    /// <summary>
    /// Evario section; the lowercase "v" in the section name is what gets looked up.
    /// </summary>
    float EvarioPositionX = float.Parse(IniLoader.IniReadValue("Evario", "positionx"), CultureInfo.InvariantCulture);
    float EvarioPositionY = float.Parse(IniLoader.IniReadValue("Evario", "positiony"), CultureInfo.InvariantCulture);
    float EvarioScale = float.Parse(IniLoader.IniReadValue("Evario", "scale"), CultureInfo.InvariantCulture);

    /// <summary>
    /// Builds a new vector on every read, with Z fixed at 0 so all instruments share one depth
    /// plane.
    /// </summary>
    public Vector3 CompassPosition
    {
        get
        {
            return new Vector3(CompassPositionX, CompassPositionY, 0);
        }
    }

    /// <summary>
    /// Copies one scale value into X and Y to keep the aspect ratio; Z scale is 0, so a scale of 2
    /// yields (2, 2, 0).
    /// </summary>
    public Vector3 CompassScaleVector
    {
        get
        {
            return new Vector3(CompassScale, CompassScale, 0);
        }
    }

    /// <summary>
    /// Follows the same pattern as the compass pair, reading the Vario fields.
    /// </summary>
    public Vector3 VarioPosition
    {
        get
        {
            return new Vector3(VarioPositionX, VarioPositionY, 0);
        }
    }

    public Vector3 VarioScaleVector
    {
        get
        {
            return new Vector3(VarioScale, VarioScale, 0);
        }
    }

    public Vector3 TurnNSlipIndicatorPosition
    {
        get
        {
            return new Vector3(TurnNSlipIndicatorPositionX, TurnNSlipIndicatorPositionY, 0);
        }
    }

    /// <summary>
    /// Uses uniform X and Y scaling like the other scale vectors.
    /// </summary>
    public Vector3 TurnNSlipIndicatorScaleVector
    {
        get
        {
            return new Vector3(TurnNSlipIndicatorScale, TurnNSlipIndicatorScale, 0);
        }
    }

    public Vector3 AltimeterPosition
    {
        get
        {
            return new Vector3(AltimeterPositionX, AltimeterPositionY, 0);
        }
    }

    public Vector3 AltimeterScaleVector
    {
        get
        {
            return new Vector3(AltimeterScale, AltimeterScale, 0);
        }
    }

    /// <summary>
    /// Pairs with Vario30ScaleVector below; Start applies the position first and then the scale.
    /// </summary>
    public Vector3 Vario30Position
    {
        get
        {
            return new Vector3(Vario30PositionX, Vario30PositionY, 0);
        }
    }

    public Vector3 Vario30ScaleVector
    {
        get
        {
            return new Vector3(Vario30Scale, Vario30Scale, 0);
        }
    }


    public Vector3 SpeedmeterPosition
    {
        get
        {
            return new Vector3(SpeedmeterPositionX, SpeedmeterPositionY, 0);
        }
    }

    public Vector3 SpeedmeterScaleVector
    {
        get
        {
            return new Vector3(SpeedmeterScale, SpeedmeterScale, 0);
        }
    }


    /// <summary>
    /// This is the last pair; Start applies it to the object tagged Evario.
    /// </summary>
    public Vector3 EvarioPosition
    {
        get
        {
            return new Vector3(EvarioPositionX, EvarioPositionY, 0);
        }
    }

    public Vector3 EvarioScaleVector
    {
        get
        {
            return new Vector3(EvarioScale, EvarioScale, 0);
        }
    }
}
