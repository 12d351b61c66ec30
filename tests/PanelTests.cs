/*
 * Drives MainController as the Program does. xUnit makes a new instance for each test, so every
 * test gets its own Panel, with Awake and Start run before it and OnApplicationQuit after it.
 * Tests send UDP over loopback to the two ports from settings.ini, run frames, and compare the
 * needle text.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Xunit;

// The panel keeps its ports and its scene for itself: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The jobs, through MainController as the start lays it out and calls it
public class PanelTests : IDisposable
{
    /// <summary>
    /// Condor's key=value lines separated by CRLF, with {0} as the airspeed and {1} as the
    /// altitude; the other fields stay fixed.
    /// </summary>
    const string Packet = "time=12.5\r\nairspeed={0}\r\naltitude={1}\r\nvario=2.5\r\nevario=-1\r\nnettovario=0\r\nintegrator=0\r\ncompass=350\r\nslipball=0.05\r\nturnrate=0.1\r\n";
    /// <summary>
    /// SendPacket(30, 1234) gives this reading. 30 m/s is 108 km/h, or 129.6 degrees. The altimeter
    /// angles fit 0.036 degrees a metre for the short needle and 0.36 for the long needle within
    /// each 1000.
    /// </summary>
    const string Turned = "AirSpeed=-129.6 AltiShortNeedle=-44.4 AltiLongNeedle=-84.2 VarioNeedle=-140.0 Vario30=-100.0 EVarioNeedle=-66.0 TurnNeedle=11.3 TurnIndicatorBall=8.6 CompassScale=-0.2";

    readonly Panel panel = new Panel();
    readonly UdpClient client = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
    /// <summary>
    /// A missing key gives null, so int.Parse throws and every test fails while it is being built.
    /// </summary>
    readonly int condorPort = int.Parse(IniLoader.IniReadValue("Network", "CondorPort"));
    readonly int failurePort = int.Parse(IniLoader.IniReadValue("Network", "InstrumentsFailurePort"));

    public PanelTests()
    {
        client.Client.ReceiveTimeout = 5000; // a Status that is never answered fails the test
        panel.Call("Awake");
        panel.Call("Start");
    }

    public void Dispose()
    {
        panel.Call("OnApplicationQuit");
        client.Close();
        // Setting this back to null stops one test's de-DE from carrying over into the next test.
        CultureInfo.DefaultThreadCurrentCulture = null;
    }

    void Send(int port, string text)
    {
        var bytes = Encoding.ASCII.GetBytes(text);
        client.Send(bytes, bytes.Length, new IPEndPoint(IPAddress.Loopback, port));
    }

    void SendPacket(double airspeed, double altitude)
    {
        // Whole numbers are formatted with no decimal separator in any culture, so only the fixed
        // fields carry dots.
        Send(condorPort, string.Format(Packet, airspeed, altitude));
    }

    // Runs frames until the needles show something new
    string NextShown()
    {
        // The loop spins with no sleep. After 5 seconds it returns the unchanged display, so the
        // failing assert shows what stayed the same.
        var shown = panel.Show();
        var clock = Stopwatch.StartNew();
        while (panel.Show() == shown && clock.ElapsedMilliseconds < 5000)
        {
            panel.Call("Update");
        }
        return panel.Show();
    }

    string Status()
    {
        Send(failurePort, "Status");
        IPEndPoint from = null;
        // Blocks for up to the 5 s ReceiveTimeout; a timeout throws SocketException.
        return Encoding.ASCII.GetString(client.Receive(ref from));
    }

    // Sends a failure command, runs the frames that apply it, and answers the Status after it
    string Command(string command)
    {
        Send(failurePort, command);
        Status(); // answered once the command is queued
        // Ten frames give Update the chance to apply the queued command before the second Status
        // reads it.
        for (int frame = 0; frame < 10; frame++)
        {
            panel.Call("Update");
        }
        return Status();
    }

    [Fact]
    public void StartPlacesAndScalesTheInstrumentsFromSettings()
    {
        foreach (var tag in Panel.Tags)
        {
            var transform = panel.Instruments[tag].transform;
            // settings.ini writes dot decimals, so the values are parsed with the invariant
            // culture; x and y share one scale.
            var scale = float.Parse(IniLoader.IniReadValue(tag, "scale"), CultureInfo.InvariantCulture);
            Assert.Equal(float.Parse(IniLoader.IniReadValue(tag, "positionx"), CultureInfo.InvariantCulture), transform.position.x);
            Assert.Equal(float.Parse(IniLoader.IniReadValue(tag, "positiony"), CultureInfo.InvariantCulture), transform.position.y);
            Assert.Equal(scale, transform.localScale.x);
            Assert.Equal(scale, transform.localScale.y);
        }
        Assert.Equal("AirSpeed=0.0 AltiShortNeedle=0.0 AltiLongNeedle=0.0 VarioNeedle=-90.0 Vario30=-90.0 EVarioNeedle=-90.0 TurnNeedle=0.0 TurnIndicatorBall=0.0 CompassScale=-0.1", panel.Show());

        CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("de-DE"); // settings.ini's dot decimals on a comma-decimal locale
        // Although it is built under de-DE, it must still reach the Compass's position and scale.
        var compass = new InstrumentsPositions();
        Assert.Equal(panel.Instruments["Compass"].transform.position.y, compass.CompassPosition.y);
        Assert.Equal(panel.Instruments["Compass"].transform.localScale.x, compass.CompassScaleVector.x);
    }

    [Fact]
    public void CondorPacketTurnsEveryNeedleAndOneMissingAFieldIsSkipped()
    {
        var missingTurnrate = string.Format(Packet, 20, 500);
        // Both packets are sent before any frame runs. The first change shown must come from the
        // full packet, so the cut packet leaves no mark.
        Send(condorPort, missingTurnrate.Substring(0, missingTurnrate.IndexOf("turnrate")));
        SendPacket(30, 1234);

        Assert.Equal(Turned, NextShown());

        CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("de-DE"); // Condor's dot decimals on a comma-decimal locale
        SendPacket(40, 1500);
        // 40 m/s is 144 km/h, or 172.8 degrees. At 1500 the long needle stands on 500, which is
        // 180 degrees.
        Assert.Equal("AirSpeed=-172.8 AltiShortNeedle=-54.0 AltiLongNeedle=-180.0 VarioNeedle=-140.0 Vario30=-100.0 EVarioNeedle=-66.0 TurnNeedle=14.8 TurnIndicatorBall=8.6 CompassScale=-0.2", NextShown());
    }

    [Fact]
    public void FailuresChangeWhatTheInstrumentsShow()
    {
        SendPacket(30, 1234);
        Assert.Equal(Turned, NextShown());

        // As these tests read it, the status fields are pitot drain, pitot ram air and static;
        // here the third field is set.
        Assert.Equal("False;False;True", Command("BlockedStatic"));
        Assert.Equal("False;False;True", Command("Unknown"));
        SendPacket(30, 2000); // the total pressure of a climb falls below the frozen static
        // The altimeter keeps its angles for 1234, VarioNeedle drops to -90 and EVarioNeedle keeps
        // -66. Airspeed reads zero, negated to -0.0.
        Assert.Equal("AirSpeed=-0.0 AltiShortNeedle=-44.4 AltiLongNeedle=-84.2 VarioNeedle=-90.0 Vario30=-90.0 EVarioNeedle=-66.0 TurnNeedle=11.3 TurnIndicatorBall=8.6 CompassScale=-0.2", NextShown());

        Command("FreeStatic");
        Assert.Equal("False;True;False", Command("BlockedPitotRamAir")); // the drain is open
        SendPacket(40, 1500);
        // Only the first four needles are checked: the altimeter follows 1500 while the airspeed
        // stays at zero.
        Assert.StartsWith("AirSpeed=-0.0 AltiShortNeedle=-54.0 AltiLongNeedle=-180.0 VarioNeedle=-140.0", NextShown());
    }

    [Fact]
    public void StatusAnswersTheFailures()
    {
        Assert.Equal("False;False;False", Status());
        Assert.Equal("True;False;False", Command("BlockedPitotDrain"));
    }
}
