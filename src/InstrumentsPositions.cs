using UnityEngine;

public class InstrumentsPositions {
    float CompassPositionX = float.Parse(IniLoader.IniReadValue("Compass", "positionx"));
    float CompassPositionY = float.Parse(IniLoader.IniReadValue("Compass", "positiony"));
    float CompassScale = float.Parse(IniLoader.IniReadValue("Compass", "scale"));

    float VarioPositionX = float.Parse(IniLoader.IniReadValue("Vario", "positionx"));
    float VarioPositionY = float.Parse(IniLoader.IniReadValue("Vario", "positiony"));
    float VarioScale = float.Parse(IniLoader.IniReadValue("Vario", "scale"));

    float TurnNSlipIndicatorPositionX = float.Parse(IniLoader.IniReadValue("TurnNSlipIndicator", "positionx"));
    float TurnNSlipIndicatorPositionY = float.Parse(IniLoader.IniReadValue("TurnNSlipIndicator", "positiony"));
    float TurnNSlipIndicatorScale = float.Parse(IniLoader.IniReadValue("TurnNSlipIndicator", "scale"));

    float AltimeterPositionX = float.Parse(IniLoader.IniReadValue("Altimeter", "positionx"));
    float AltimeterPositionY = float.Parse(IniLoader.IniReadValue("Altimeter", "positiony"));
    float AltimeterScale = float.Parse(IniLoader.IniReadValue("Altimeter", "scale"));

    float Vario30PositionX = float.Parse(IniLoader.IniReadValue("Vario30", "positionx"));
    float Vario30PositionY = float.Parse(IniLoader.IniReadValue("Vario30", "positiony"));
    float Vario30Scale = float.Parse(IniLoader.IniReadValue("Vario30", "scale"));

    float SpeedmeterPositionX = float.Parse(IniLoader.IniReadValue("Speedmeter", "positionx"));
    float SpeedmeterPositionY = float.Parse(IniLoader.IniReadValue("Speedmeter", "positiony"));
    float SpeedmeterScale = float.Parse(IniLoader.IniReadValue("Speedmeter", "scale"));

    float EvarioPositionX = float.Parse(IniLoader.IniReadValue("Evario", "positionx"));
    float EvarioPositionY = float.Parse(IniLoader.IniReadValue("Evario", "positiony"));
    float EvarioScale = float.Parse(IniLoader.IniReadValue("Evario", "scale"));

    public Vector3 CompassPosition
    {
        get
        {
            return new Vector3(CompassPositionX, CompassPositionY, 0);
        }
    }

    public Vector3 CompassScaleVector
    {
        get
        {
            return new Vector3(CompassScale, CompassScale, 0);
        }
    }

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

    public Vector3 TurnNSlipIndicatoPosition
    {
        get
        {
            return new Vector3(TurnNSlipIndicatorPositionX, TurnNSlipIndicatorPositionY, 0);
        }
    }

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
