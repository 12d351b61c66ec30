/*
 * Drives an instrument panel from simulator UDP datagrams. A background thread parses each text
 * datagram into FlightParameters and queues it, and Update dequeues one set per frame and passes
 * the values to the needle, ball and compass components. An optional second UDP port receives
 * failure commands on another thread; Update applies them to an InstrumentsFailure, and from then
 * on airspeed, altitude and vertical speed are computed from frozen pressures. Start uses the
 * components that Awake finds, and OnApplicationQuit closes the sockets so the blocked Receive
 * calls end.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Net.Sockets;
using System.Net;
using System.Threading;
using System.Linq;
using UnityEngine.UI;

using System.Collections.Generic;
using System.Text;
using System.Globalization;

public class MainController : MonoBehaviour
{
    UdpClient condorClient;
    UdpClient instrumentsFailureClient;

    IPEndPoint condorEndpoint;
    IPEndPoint instrumentsFailureEndpoint;

    int condorPort;
    int instrumentsFailurePort;
    bool instrumentsFailureEnabled;

    Thread condorListener;
    Thread instrumentsFailureListener;

    public Text airspeedText;

    /// <summary>
    /// The synchronized wrappers hand data from the listener threads to the main thread; Update
    /// also locks SyncRoot around its count check and dequeue.
    /// </summary>
    Queue flightParametersQueue = Queue.Synchronized(new Queue());
    Queue instrumentsFailureQueue = Queue.Synchronized(new Queue());

    AirSpeed airSpeed;
    Vario30 vario30Needle;
    AltiShortNeedle altiShortNeedle;
    AltiLongNeedle altiLongNeedle;
    VarioNeedle varioNeedle;
    EVarioNeedle evarioNeedle;
    TurnNeedle turnNeedle;
    TurnIndicatorBall slipBall;
    CompassScale compassScale;

    InstrumentsPositions instrumentsPositions;

    GameObject compass;
    GameObject vario;
    GameObject turnNSlipIndicator;
    GameObject altimeter;
    GameObject vario30;
    GameObject speedmeter;
    GameObject evario;

    /// <summary>
    /// Failure state is written only in Update on the main thread and is read by the status reply
    /// on the failure thread.
    /// </summary>
    InstrumentsFailure insFailure;
    /// <summary>
    /// Holds the last dequeued flight parameters; failure commands read it to freeze pressures at
    /// the current altitude and speed.
    /// </summary>
    FlightParameters fp;
    bool programRunning;

    // Use this for initialization
    void Start()
    {
        // Keeps Update running while the window is unfocused, so the queues keep draining.
        Application.runInBackground = true;
        programRunning = true;

        instrumentsPositions = new InstrumentsPositions();

        insFailure = new InstrumentsFailure();
        // Int32.Parse throws on a non-numeric port. The failure port uses TryParse instead, so an
        // unusable value just disables that channel.
        condorPort = Int32.Parse(IniLoader.IniReadValue("Network", "CondorPort"));
        instrumentsFailureEnabled = Int32.TryParse(IniLoader.IniReadValue("Network", "InstrumentsFailurePort"), out instrumentsFailurePort);

        airspeedText.text = "";

        condorEndpoint = new IPEndPoint(IPAddress.Any, condorPort);
        // Listens on every local address; a port that is already bound makes the constructor
        // throw.
        condorClient = new UdpClient(condorEndpoint);
        condorListener = new Thread(new ThreadStart(condorTranslater));
        // As background threads, the listeners do not keep the process alive at exit.
        condorListener.IsBackground = true;
        condorListener.Start();

        if (instrumentsFailureEnabled)
        {
            instrumentsFailureEndpoint = new IPEndPoint(IPAddress.Any, instrumentsFailurePort);
            instrumentsFailureClient = new UdpClient(instrumentsFailureEndpoint);
            instrumentsFailureListener = new Thread(new ThreadStart(instrumentsFailureTranslater));
            instrumentsFailureListener.IsBackground = true;
            instrumentsFailureListener.Start();
        }

        // Puts the needles and the compass tape in their default positions before any datagram
        // arrives.
        vario30Needle.SetToDefaultPosition();
        varioNeedle.SetToDefaultPosition();
        evarioNeedle.SetToDefaultPosition();
        compassScale.SetToDefaultPosition();

        // Layout values from the INI file replace the positions and scales set in the scene.
        compass.transform.position = instrumentsPositions.CompassPosition;
        vario.transform.position = instrumentsPositions.VarioPosition;
        turnNSlipIndicator.transform.position = instrumentsPositions.TurnNSlipIndicatorPosition;
        altimeter.transform.position = instrumentsPositions.AltimeterPosition;
        vario30.transform.position = instrumentsPositions.Vario30Position;
        speedmeter.transform.position = instrumentsPositions.SpeedmeterPosition;
        evario.transform.position = instrumentsPositions.EvarioPosition;

        compass.transform.localScale = instrumentsPositions.CompassScaleVector;
        vario.transform.localScale = instrumentsPositions.VarioScaleVector;
        turnNSlipIndicator.transform.localScale = instrumentsPositions.TurnNSlipIndicatorScaleVector;
        altimeter.transform.localScale = instrumentsPositions.AltimeterScaleVector;
        vario30.transform.localScale = instrumentsPositions.Vario30ScaleVector;
        speedmeter.transform.localScale = instrumentsPositions.SpeedmeterScaleVector;
        evario.transform.localScale = instrumentsPositions.EvarioScaleVector;
    }

    /// <summary>
    /// Unity calls Awake before Start, so these references are ready when Start uses them;
    /// FindObjectOfType returns null if no instance exists.
    /// </summary>
    void Awake()
    {
        airSpeed = FindObjectOfType<AirSpeed>();
        vario30Needle = FindObjectOfType<Vario30>();
        altiShortNeedle = FindObjectOfType<AltiShortNeedle>();
        altiLongNeedle = FindObjectOfType<AltiLongNeedle>();
        varioNeedle = FindObjectOfType<VarioNeedle>();
        evarioNeedle = FindObjectOfType<EVarioNeedle>();
        turnNeedle = FindObjectOfType<TurnNeedle>();
        slipBall = FindObjectOfType<TurnIndicatorBall>();
        compassScale = FindObjectOfType<CompassScale>();
        compass = GameObject.FindGameObjectWithTag("Compass");
        vario = GameObject.FindGameObjectWithTag("Vario");
        turnNSlipIndicator = GameObject.FindGameObjectWithTag("TurnNSlipIndicator");
        altimeter = GameObject.FindGameObjectWithTag("Altimeter");
        vario30 = GameObject.FindGameObjectWithTag("Vario30");
        speedmeter = GameObject.FindGameObjectWithTag("Speedmeter");
        evario = GameObject.FindGameObjectWithTag("Evario");
    }

    // Update is called once per frame
    void Update()
    {
        // At most one failure command is applied per frame, and it is applied before the flight
        // data, so a block affects this frame's reading.
        lock (instrumentsFailureQueue.SyncRoot)
        {
            if (instrumentsFailureEnabled && instrumentsFailureQueue.Count > 0)
            {
                var item = (string)instrumentsFailureQueue.Dequeue();
                if (item != null)
                {
                    switch (item)
                    {
                        case "BlockedPitotDrain":
                            insFailure.PitotDrainFailed = true;
                            break;
                        case "FreePitotDrain":
                            insFailure.PitotDrainFailed = false;
                            break;
                        // With the drain also blocked, the total is frozen as static plus impact
                        // pressure at the current altitude and speed (m/s times 3.6 gives km/h).
                        // With the drain open, the ram part is 0, so the total equals static
                        // pressure.
                        case "BlockedPitotRamAir":
                            insFailure.PitotRamFailed = true;
                            if (insFailure.PitotDrainFailed)
                            {
                                insFailure.PitotFrozenStatic = Pressure.GetStaticPressureMeters(fp.altitude);
                                insFailure.PitotFrozenRam = Pressure.GetImpactPressureKmh(fp.airspeed * 3.6, Pressure.GetStaticPressureMeters(fp.altitude));
                                
                            }
                            else
                            {
                                insFailure.PitotFrozenRam = 0;
                                insFailure.PitotFrozenStatic = Pressure.GetStaticPressureMeters(fp.altitude);
                            }
                            break;
                        case "FreePitotRamAir":
                            insFailure.PitotRamFailed = false;
                            break;
                        case "BlockedStatic":
                            insFailure.StaticFailed = true;
                            // From now on the static port holds the pressure of the altitude at
                            // this moment.
                            insFailure.StaticFrozen = Pressure.GetStaticPressureMeters(fp.altitude);
                            break;
                        case "FreeStatic":
                            insFailure.StaticFailed = false;
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        lock (flightParametersQueue.SyncRoot)
        {
            // Only one queued set is used per frame, so if datagrams arrive faster than the frame
            // rate the backlog and display lag grow.
            if (flightParametersQueue.Count > 0)
            {
                fp = (FlightParameters)flightParametersQueue.Dequeue();

                vario30Needle.UpdateVarioSpeed((float)fp.vario);

                // With ram air blocked, airspeed comes from the frozen pitot total measured
                // against a static pressure.
                if (insFailure.PitotRamFailed)
                {
                    double speed = 0;
                    // With the drain open, the frozen static part follows current static pressure,
                    // so the gap is 0 and GetSpeedMs returns 0. With a blocked static port, the
                    // gap is the last followed pressure minus the frozen one.
                    if (!insFailure.PitotDrainFailed)
                    {
                        double static_pressure = 0;
                        if (insFailure.StaticFailed)
                        {
                            static_pressure = insFailure.StaticFrozen;
                            
                        } else
                        {
                            static_pressure = Pressure.GetStaticPressureMeters(fp.altitude);
                            insFailure.PitotFrozenStatic = static_pressure;
                        }
                        speed = Pressure.GetSpeedMs(static_pressure, insFailure.PitotFrozenTotal);
                    } else
                    {
                        double static_pressure = Pressure.GetStaticPressureMeters(fp.altitude);
                        if (insFailure.StaticFailed)
                        {
                            static_pressure = insFailure.StaticFrozen;
                        }
                        speed = Pressure.GetSpeedMs(static_pressure, insFailure.PitotFrozenTotal);
                    }
                    airSpeed.UpdateSpeed(speed);
                } else {
                    
                    // With ram air open, the pitot total follows true altitude and speed; a
                    // blocked static port pairs it with the frozen static pressure.
                    if (insFailure.StaticFailed) {
                        var speed = Pressure.GetSpeedMs(insFailure.StaticFrozen, Pressure.GetPitotPressureMetric(fp.altitude, fp.airspeed * 3.6));
                        airSpeed.UpdateSpeed(speed);
                    } else {
                        var speed = Pressure.GetSpeedMs(Pressure.GetStaticPressureMeters(fp.altitude), Pressure.GetPitotPressureMetric(fp.altitude, fp.airspeed * 3.6));
                        airSpeed.UpdateSpeed(speed);
                    }
                }

                // A blocked static port holds the altimeter at the altitude the frozen pressure
                // maps back to.
                if (insFailure.StaticFailed)
                {
                    var altitude = Pressure.GetAltitudeByStaticPressure(insFailure.StaticFrozen);
                    altiShortNeedle.UpdateNeedle(altitude);
                    altiLongNeedle.UpdateNeedle(altitude);

                } else {
                    altiShortNeedle.UpdateNeedle(fp.altitude);
                    altiLongNeedle.UpdateNeedle(fp.altitude);
                }


                // Vertical speed needs a changing static pressure, so a blocked port parks both
                // vario needles at their defaults.
                if (insFailure.StaticFailed) {
                    vario30Needle.SetToDefaultPosition();
                    varioNeedle.SetToDefaultPosition();
                } else {
                    vario30Needle.UpdateVarioSpeed((float)fp.vario);
                    varioNeedle.UpdateVarioSpeed(fp.vario);
                }

                // The evario, turn needle, slip ball and compass ignore the failure state.
                evarioNeedle.UpdateVarioSpeed(fp.evario);
                turnNeedle.UpdateNeedle(fp.airspeed, fp.turnrate);
                slipBall.UpdateBall(fp.slipball);
                compassScale.UpdateHeading((float)fp.compass);

            }
        }
    }

    void OnApplicationQuit()
    {
        // Closing the sockets makes the blocked Receive calls throw, which ends both listener
        // loops.
        programRunning = false;
        condorClient.Close();
        if (instrumentsFailureEnabled)
        {
            instrumentsFailureClient.Close();
        }
    }

    /// <summary>
    /// Loops until Receive throws. Each Receive blocks and overwrites condorEndpoint with the
    /// sender's address.
    /// </summary>
    void condorTranslater()
    {
        Byte[] receiveBytes = new byte[0];

        while (true)
        {
            try
            {
                receiveBytes = condorClient.Receive(ref condorEndpoint);
            }
            catch (Exception)
            {
                condorClient.Close();
                break;
            }

            string[] lines = Encoding.ASCII.GetString(receiveBytes).Split(new string[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);

            FlightParameters fp = new FlightParameters();

            // Any missing or unparsable line drops the whole datagram, so no partial set reaches
            // the display.
            if (!TryReadValue(lines, 1, out fp.airspeed)
                || !TryReadValue(lines, 2, out fp.altitude)
                || !TryReadValue(lines, 3, out fp.vario)
                || !TryReadValue(lines, 4, out fp.evario)
                || !TryReadValue(lines, 7, out fp.compass)
                || !TryReadValue(lines, 8, out fp.slipball)
                || !TryReadValue(lines, 9, out fp.turnrate))
            {
                continue;
            }
            
            flightParametersQueue.Enqueue(fp);
        }
    }

    /// <summary>
    /// Takes the text after the first '=' and before any second one. For example, "x=1,234.5"
    /// yields 1234.5 under invariant culture with thousands separators allowed. An out-of-range
    /// index or a line with no '=' returns false with value 0.
    /// </summary>
    private static bool TryReadValue(string[] lines, int index, out double value)
    {
        value = 0;
        if (index < 0 || index >= lines.Length) return false;
        string[] parts = lines[index].Split(new Char[] { '=' });
        return parts.Length > 1 && Double.TryParse(parts[1], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out value);
    }

    /// <summary>
    /// Each datagram is an ASCII command. One starting with "Status" in any case gets a reply to
    /// its sender with the three block flags, formatted like "True;False;False".
    /// </summary>
    void instrumentsFailureTranslater()
    {
        if (instrumentsFailureEnabled)
        {
            while (programRunning)
            {
                string action = "";
                try
                {
                    Byte[] receiveBytes = instrumentsFailureClient.Receive(ref instrumentsFailureEndpoint);
                    action = Encoding.ASCII.GetString(receiveBytes);
                    if (action.StartsWith("Status", StringComparison.OrdinalIgnoreCase))
                    {
                        var status = string.Format("{0};{1};{2}",
                            insFailure.PitotDrainFailed,
                            insFailure.PitotRamFailed,
                            insFailure.StaticFailed);
                        var statusBytes = Encoding.ASCII.GetBytes(status);
                        instrumentsFailureClient.Send(statusBytes, statusBytes.Length, instrumentsFailureEndpoint);
                    }
                }
                catch (Exception)
                {

                }
                // Every received text is queued, including status requests and the empty string
                // left after a swallowed exception; the default case in Update's switch ignores
                // anything that is not a known command.
                instrumentsFailureQueue.Enqueue(action);

            }
        }
    }
}
