using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

// What the panel's scene would hold, and the engine's calls into MainController.
public class Panel
{
    /// <summary>
    /// Each tag names both an instrument object and its section in settings.ini, as the tests read
    /// them.
    /// </summary>
    public static readonly string[] Tags = { "Compass", "Vario", "TurnNSlipIndicator", "Altimeter", "Vario30", "Speedmeter", "Evario" };

    public readonly Dictionary<string, GameObject> Instruments = new Dictionary<string, GameObject>();
    public readonly List<MonoBehaviour> Needles = new List<MonoBehaviour>();
    public readonly MainController Controller;

    public Panel()
    {
        foreach (var tag in Tags)
        {
            // One object per tag; a later Panel's objects shadow these, as the scene finds the
            // newest first.
            Instruments[tag] = new GameObject { tag = tag };
        }

        // each needle on its own object: CompassScale moves its own position while Start places the Compass
        Needles.Add(new GameObject().AddComponent<AirSpeed>());
        Needles.Add(new GameObject().AddComponent<AltiShortNeedle>());
        Needles.Add(new GameObject().AddComponent<AltiLongNeedle>());
        Needles.Add(new GameObject().AddComponent<VarioNeedle>());
        Needles.Add(new GameObject().AddComponent<Vario30>());
        Needles.Add(new GameObject().AddComponent<EVarioNeedle>());
        Needles.Add(new GameObject().AddComponent<TurnNeedle>());
        Needles.Add(new GameObject().AddComponent<TurnIndicatorBall>());
        Needles.Add(new GameObject().AddComponent<CompassScale>());

        Controller = new GameObject().AddComponent<MainController>();
        // The scene would fill this field; here it is set by hand before Awake runs.
        Controller.airspeedText = new GameObject().AddComponent<Text>();
    }

    // Calls one of MainController's messages as Unity does: found by name, private or not; what it throws is printed
    public void Call(string message)
    {
        try
        {
            // The name must be one MainController declares, or GetMethod gives null and the call
            // throws here.
            typeof(MainController).GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(Controller, null);
        }
        catch (TargetInvocationException e)
        {
            // Only what the message itself throws is caught, so the next frame still runs.
            Console.WriteLine(e.InnerException);
        }
    }

    // The renderer's stand-in: each needle's angle (CompassScale: its position)
    public string Show()
    {
        // Invariant "0.0" keeps the text the same under a comma-decimal culture; a negative zero
        // keeps its sign, as "AirSpeed=-0.0".
        return string.Join(" ", Needles.Select(n => n.GetType().Name + "="
            + (n is CompassScale ? n.transform.position.x : n.transform.eulerAngles.z).ToString("0.0", CultureInfo.InvariantCulture)));
    }
}
