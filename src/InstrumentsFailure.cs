/// <summary>
/// Records which pitot or static ports are blocked and the pressures frozen at blocking.
/// PitotFrozenTotal adds the frozen static and ram parts to give a pitot total.
/// </summary>
public class InstrumentsFailure
{
    public bool PitotDrainFailed { get; set; }
    public bool PitotRamFailed { get; set; }
    public bool StaticFailed { get; set; }
    public double PitotFrozenStatic { get; set; }
    public double PitotFrozenRam { get; set; }
    public double StaticFrozen { get; set; }

    public double PitotFrozenTotal
    {
        get
        {
            return PitotFrozenStatic + PitotFrozenRam;
        }
    }

    public InstrumentsFailure()
    {
        PitotDrainFailed = false;
        PitotRamFailed = false;
    }
}
