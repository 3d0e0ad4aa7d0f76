/*
 * Turns live FSUIPC offset readings into a record of a simulated flight and then into a report.
 * CheckFlightParameters and FlightMachineState both take the same CFlight and offset set for each
 * sample. The first refreshes the offsets, counts limit exceedances and tracks extremes. The
 * second advances a phase machine from Initialize through taxi, flight, approach and landing to
 * OnBlock, and raises the events below at its checkpoints. Static fields carry approach samples,
 * altitude history, counters and once-only message flags between calls, and every flight passed in
 * shares them. WriteXmlReport saves the result as XML plus an MD5 check file, and the upload
 * method sends a file in chunks to the same WCF service that receives the status updates.
 */
using System;
using System.IO;
using VALREFEN.AircraftType;
using System.Xml;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;
using VALREFEN.SendFlightReport;
using System.ServiceModel;
using FSUIPC;
using VALREFEN.ELTAFENAirports;
using System.Threading.Tasks;
using System.Linq;

namespace VALREFEN.Utility
{
    /// <summary>
    /// Every member is static, so the fields below last for the whole process and belong to no
    /// single flight; Initialize clears only the approach lists and the two message flags.
    /// </summary>
    internal static class Utils
    {
        /// <summary>
        /// Vertical speed, ground speed, altitude and time samples from the Landing phase, one list
        /// per height band. Landing fills them, go-around detection and Initialize clear them, and
        /// touchdown reduces each one through CalculateApproachValues.
        /// </summary>
        private static List<ApproachValues> parameterListFirstSegment = new();
        private static List<ApproachValues> parameterListSecondSegment = new();
        private static List<ApproachValues> parameterListThirdSegment = new();

        /// <summary>
        /// Counts completed Initialize passes; nothing in this class resets it.
        /// </summary>
        private static int initializedTimes = 0;

        private static bool approachProfileCreated = false;
        /// <summary>
        /// Altitude from the previous sample. Takeoff seeds it, InFlight compares against it to
        /// detect descent, Landing to detect climb, and GoAround to detect the end of the climb.
        /// </summary>
        private static int previousSampledAltitude;
        /// <summary>
        /// Counter of qualifying samples, shared by two phases: InFlight counts descending samples
        /// and Landing counts climbing ones. Each phase sets it back to 0 after acting on it.
        /// </summary>
        private static int genericTimer;

        private static string separator = ",";
        /// <summary>
        /// Cleared together with the approach lists when a go-around is detected.
        /// </summary>
        private static StringBuilder output = new();

        /// <summary>
        /// Set on every Departure-phase call, so it holds the time of the last Departure sample,
        /// the one on which taxi is detected; TouchDown measures flight length from it.
        /// </summary>
        private static DateTime departureTimestamp;
        private static DateTime touchdownTimestamp;

        /// <summary>
        /// Airport gate preferences. It is taken from airportsContainerTask only if that task has
        /// finished successfully by a Departure sample; otherwise it keeps its old value, and a
        /// null container sends the gate lookups into their catch.
        /// </summary>
        private static AirportsContainer airportsContainer;
        private static Task<AirportsContainer> airportsContainerTask;

        /// <summary>
        /// Each flag lets its ACARS message go out at most once per flight; Initialize clears both.
        /// </summary>
        private static bool parkingMessageSent = false;
        private static bool offBlockDelayMessageSent = false;
        private static bool diversionActivated = false;

        /// <summary>
        /// The raise methods below pass null as the sender, so subscribers get no source object.
        /// </summary>
        public static event EventHandler FlightIsOnBlock;
        public static event EventHandler RecordingIsFinished;
        public static event EventHandler FlightIsInvalid;
        public static event EventHandler FlightIsAtWrongDeparture;
        /// <summary>
        /// Logs before raising FlightIsOnBlock; the ?. skips the raise when no handler is attached.
        /// </summary>
        private static void FlightOnBlockStatus(EventArgs e)
        {
            VALREFENLogger.AppendToLogFile("INFO: " + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType?.ToString() + ": " + System.Reflection.MethodBase.GetCurrentMethod().Name + ": Launching FlightIsOnBlock Event");
            FlightIsOnBlock?.Invoke(null, e);
        }
        /// <summary>
        /// The other raisers differ only in the event they fire, and each does nothing when there
        /// are no subscribers.
        /// </summary>
        private static void RecordingStatus(EventArgs e)
        {
            RecordingIsFinished?.Invoke(null, e);
        }
        private static void FlightNotAtDeparture(EventArgs e)
        {
            FlightIsAtWrongDeparture?.Invoke(null, e);
        }
        private static void FlightHacked(EventArgs e)
        {
            FlightIsInvalid?.Invoke(null, e);
        }

        /// <summary>
        /// Updates one sample's worth of statistics: gear state, exceedance counters, online
        /// disconnects and running extremes. Exceedances count only in phases ordered after
        /// Departure, and extremes only once Initialize has set IsInitialized. Each counter grows
        /// by one per call, so its unit is the caller's sampling interval, which the log text calls
        /// seconds.
        /// </summary>
        public static void CheckFlightParameters(CFlight flight, COffsetAircraft offsets)
        {
            // Reads the offsets first, so every check below sees the same snapshot of the
            // simulator.
            FSUIPC.FSUIPCConnection.Process();
            flight.ActualOnlineStatus = offsets.IsOnline;

            //GEAR VERIFICATION
            if (offsets.CentreGearStatus.Equals(0))
            {
                // Reached only when the centre gear reads 0. The result is Up only when all three
                // gear readings are 0 and the gear is retractable, so a fixed-gear aircraft
                // reports Down even with zero readings.
                if (offsets.LeftGearStatus.Equals(0))
                {
                    if (offsets.RightGearStatus.Equals(0) && offsets.GearIsRetractable)
                    {
                        flight.GearStatus = "Up";
                    }
                    else
                    {
                        flight.GearStatus = "Down";
                    }
                }
                else
                {
                    flight.GearStatus = "Down";
                }
            }
            else
            {
                flight.GearStatus = "Down";
            }

            //OVERSPEED AND EXCESSIVE G CHECK
            if (flight.FlightPhase.CompareTo(FlightStatus.Departure).Equals(1))
            {
                // Runs only for phases after Departure in FlightStatus order, so time at the gate
                // adds nothing. Each test below adds one to its counter per call for as long as
                // its limit is exceeded.
                if (offsets.OverSpeed)
                {
                    flight.CountOverSpeedSeconds++;
                    VALREFENLogger.AppendToLogFile("INFO: Overspeed event occured at: " + offsets.Airspeed + "kts. Exceedance counter: " + flight.CountOverSpeedSeconds + "s.");
                }
                // Both G limits are strict, so a reading equal to MaxGTreshold or MinGTreshold
                // does not count. Example: with limits 2.5 and -1.0, a sample of 2.6 counts and
                // 2.5 does not.
                if (offsets.GForce.CompareTo(flight.MaxGTreshold).Equals(1) || offsets.GForce.CompareTo(flight.MinGTreshold).Equals(-1))
                {
                    flight.CountExcessiveGSeconds++;
                }

                //VERTICAL SPEED VERIFICATION
                if (offsets.VerticalSpeed.CompareTo(flight.MaxVSpeedTreshold).Equals(1) || offsets.VerticalSpeed.CompareTo(flight.MinVSpeedThreshold).Equals(-1))
                {
                    // Same strict two-sided test, with vertical speed against MaxVSpeedTreshold
                    // and MinVSpeedThreshold.
                    flight.CountExcessiveVSpeedSeconds++;
                }

                //CHECK FOR ABNORMAL BANK ANGLE (>60°)
                if (offsets.BankAngle.CompareTo(60).Equals(1) || offsets.BankAngle.CompareTo(-60).Equals(-1))
                {
                    // These are fixed limits rather than flight properties. Bank beyond ±60
                    // degrees counts, and exactly 60 or -60 does not.
                    flight.CountExcessiveBankAngle++;
                    VALREFENLogger.AppendToLogFile("INFO (DEBUG): Bank angle exceeded: " + offsets.BankAngle + "°. Exceedance counter: " + flight.CountExcessiveBankAngle + "s.");
                }

                //CHECK FOR ABNORMAL PITCH ANGLE (>30 and <-25)
                if (offsets.PitchAngle.CompareTo(30).Equals(1) || offsets.PitchAngle.CompareTo(-25).Equals(-1))
                {
                    // The pitch limits are asymmetric, 30 up and -25 down. Example: 28 and -24
                    // pass, while 31 and -26 each add one.
                    flight.CountExcessivePitchAngle++;
                    VALREFENLogger.AppendToLogFile("INFO: Pitch angle exceeded: " + offsets.PitchAngle + "°. Exceedance counter: " + flight.CountExcessivePitchAngle + "s.");
                }

                //GET ENGINE N1 AND RPM, TORQUE VALUES
                switch (offsets)
                {
                    // The first matching offset class decides the test: propeller offsets compare
                    // propeller 1 RPM, and jet offsets compare N1 of either engine. Any other
                    // offset class adds nothing to EngineWearSeconds.
                    case COffsetEnginePropeller:
                        if (((COffsetEnginePropeller)offsets).Prop1RPM.CompareTo(flight.SafetyEngineTreshold).Equals(1))
                        {
                            // SafetyEngineTreshold serves as an RPM limit here and as an N1
                            // percentage in the jet case; it is one flight property for both.
                            flight.EngineWearSeconds++;
                        }
                        break;

                    case COffsetEngineJet:
                        if (((COffsetEngineJet)offsets).PercentN1Engine1.CompareTo(flight.SafetyEngineTreshold).Equals(1) ||
                        ((COffsetEngineJet)offsets).PercentN1Engine2.CompareTo(flight.SafetyEngineTreshold).Equals(1))
                        {
                            VALREFENLogger.AppendToLogFile("INFO: Engine limit exceeded. Engine 1: " + ((COffsetEngineJet)offsets).PercentN1Engine1 + "%N1. Engine 2: " +
                                ((COffsetEngineJet)offsets).PercentN1Engine2 + "%N1. Exceedance counter: " + flight.EngineWearSeconds + "s.");
                            flight.EngineWearSeconds++;
                        }
                        break;
                }

                // Stall counting falls under the same post-Departure condition as the tests above.
                if (offsets.Stall)
                {
                    flight.StallTime++;
                    VALREFENLogger.AppendToLogFile("INFO: Stall event occurred at: " + offsets.Airspeed + "kts. Exceedance counter: " + flight.StallTime + "s.");
                }
            }

            // Disconnects count only for a flight flagged online, and only on a change from online
            // to offline. Example: readings true, false, false, true, false give a NumOfDisconnect
            // of 2.
            if (flight.FlightIsOnline)
            {
                if (!offsets.IsOnline)
                {
                    if (flight.PreviousOnlineStatus)
                    {
                        flight.NumOfDisconnect++;
                    }
                }
                // Stored only while the flight is flagged online, so the test above compares
                // against the last reading taken under that flag.
                flight.PreviousOnlineStatus = offsets.IsOnline;
            }
            // The extremes below are tracked only after Initialize has completed its location
            // check and set IsInitialized.
            if (flight.IsInitialized)
            {
                // Recomputed each call from the off-block figure, so it is cumulative. Example:
                // 5000 at off-block and 3200 now give 1800.
                flight.FuelConsumption = flight.OffBlockFuel - offsets.ActualFuelOnBoardMass;

                // Each aircraft class keeps its own running maxima, read from the typed offset set
                // it owns rather than from the offsets argument; with >=, an equal reading just
                // stores the same value again.
                switch (flight)
                {
                    case CFlight1EnginePropeller:
                        if (((CFlight1EnginePropeller)flight).offsetsSinglePropeller.Prop1RPM >= ((CFlight1EnginePropeller)flight).Propeller1MaxRPM)
                        {
                            ((CFlight1EnginePropeller)flight).Propeller1MaxRPM = ((CFlight1EnginePropeller)flight).offsetsSinglePropeller.Prop1RPM;
                        }
                        if (((CFlight1EnginePropeller)flight).offsetsSinglePropeller.Prop1TorquePercent >= ((CFlight1EnginePropeller)flight).Propeller1MaxTorque)
                        {
                            ((CFlight1EnginePropeller)flight).Propeller1MaxTorque = ((CFlight1EnginePropeller)flight).offsetsSinglePropeller.Prop1TorquePercent;
                        }
                        break;
                    case CFlight2EnginePropeller:
                        if (((CFlight2EnginePropeller)flight).offsetsTwinPropeller.Prop1RPM >= ((CFlight2EnginePropeller)flight).Propeller1MaxRPM)
                        {
                            ((CFlight2EnginePropeller)flight).Propeller1MaxRPM = ((CFlight2EnginePropeller)flight).offsetsTwinPropeller.Prop1RPM;
                        }
                        if (((CFlight2EnginePropeller)flight).offsetsTwinPropeller.Prop1TorquePercent >= ((CFlight2EnginePropeller)flight).Propeller1MaxTorque)
                        {
                            ((CFlight2EnginePropeller)flight).Propeller1MaxTorque = ((CFlight2EnginePropeller)flight).offsetsTwinPropeller.Prop1TorquePercent;
                        }
                        break;
                    case CFlight1EngineJet:
                        if (((CFlight1EngineJet)flight).offsetsSingleJet.PercentN1Engine1 >= ((CFlight1EngineJet)flight).PercentN1Engine1Max)
                        {
                            ((CFlight1EngineJet)flight).PercentN1Engine1Max = ((CFlight1EngineJet)flight).offsetsSingleJet.PercentN1Engine1;
                        }
                        break;
                    case CFlight2EngineJet:
                        if (((CFlight2EngineJet)flight).offsetsTwinJet.PercentN1Engine1 >= ((CFlight2EngineJet)flight).PercentN1Engine1Max)
                        {
                            ((CFlight2EngineJet)flight).PercentN1Engine1Max = ((CFlight2EngineJet)flight).offsetsTwinJet.PercentN1Engine1;
                        }
                        if (((CFlight2EngineJet)flight).offsetsTwinJet.PercentN1Engine2 >= ((CFlight2EngineJet)flight).PercentN1Engine2Max)
                        {
                            ((CFlight2EngineJet)flight).PercentN1Engine2Max = ((CFlight2EngineJet)flight).offsetsTwinJet.PercentN1Engine2;
                        }
                        break;
                    case CFlight1EngineJetHeli:
                        if (((CFlight1EngineJetHeli)flight).offsetsSingleJetHeli.PercentN1Engine1 >= ((CFlight1EngineJetHeli)flight).PercentN1Engine1Max)
                        {
                            ((CFlight1EngineJetHeli)flight).PercentN1Engine1Max = ((CFlight1EngineJetHeli)flight).offsetsSingleJetHeli.PercentN1Engine1;
                        }
                        break;
                    // The twin turboprop tracks N1 maxima for both engines here, while its
                    // Initialize reset, takeoff capture and Rollout test use engine 1 only.
                    case CFlight2EngineTurboProp:
                        if (((CFlight2EngineTurboProp)flight).offsetsTwinTurboProp.PercentN1Engine1 >= ((CFlight2EngineTurboProp)flight).PercentN1Engine1Max)
                        {
                            ((CFlight2EngineTurboProp)flight).PercentN1Engine1Max = ((CFlight2EngineTurboProp)flight).offsetsTwinTurboProp.PercentN1Engine1;
                        }
                        if (((CFlight2EngineTurboProp)flight).offsetsTwinTurboProp.PercentN1Engine2 >= ((CFlight2EngineTurboProp)flight).PercentN1Engine2Max)
                        {
                            ((CFlight2EngineTurboProp)flight).PercentN1Engine2Max = ((CFlight2EngineTurboProp)flight).offsetsTwinTurboProp.PercentN1Engine2;
                        }
                        break;
                }

                // Initialize starts both G extremes at 1, so a flight whose G stays between 1.0
                // and 1.3 reports a minimum of exactly 1.
                if (offsets.GForce.CompareTo(flight.ForceGMax).Equals(1))
                {
                    flight.ForceGMax = offsets.GForce;
                }
                if (offsets.GForce.CompareTo(flight.ForceGMin).Equals(-1))
                {
                    flight.ForceGMin = offsets.GForce;
                }
                // Vertical speed, IAS and Mach extremes use inclusive comparisons, so equal
                // readings store the same value again.
                if (offsets.VerticalSpeed >= flight.VerticalSpeedMax)
                {
                    flight.VerticalSpeedMax = offsets.VerticalSpeed;
                }
                if (offsets.VerticalSpeed <= flight.VerticalSpeedMin)
                {
                    flight.VerticalSpeedMin = offsets.VerticalSpeed;
                }
                if (offsets.Airspeed >= flight.MaxIAS)
                {
                    flight.MaxIAS = offsets.Airspeed;
                }
                if (offsets.MachSpeed >= flight.MaxMach)
                {
                    flight.MaxMach = offsets.MachSpeed;
                }
            }
        }

        /// <summary>
        /// Runs only the case for the phase the flight is in, so a phase set during a call takes
        /// effect on the next call. The normal path is Initialize, Departure, Taxiing, Takeoff,
        /// InFlight, FinalApproach, Landing, TouchDown, Rollout and OnBlock. Landing may branch to
        /// GoAround and then back to InFlight, and a wrong departure airport or a short flight
        /// sends the flight to Error, where nothing more happens.
        /// </summary>
        public static void FlightMachineState(CFlight flight, COffsetAircraft offsets)
        {
            // The simulator airport database from FSUIPC; Initialize loads it on first use, and
            // several phases query it for the player's location.
            AirportsDatabase airportsDatabase = FSUIPCConnection.AirportsDatabase;
            string destinationICAO;
            FlightStatus oldStatus;
            switch (flight.FlightPhase)
            {
                case FlightStatus.Initialize:
                    oldStatus = flight.FlightPhase;
                    // Starts the G extremes at 1, so CheckFlightParameters widens them from
                    // level-flight G.
                    flight.ForceGMax = 1;
                    flight.ForceGMin = 1;
                    // Fixed positions 10, 16 and 17 of SessionData are parsed with Convert, so a
                    // non-numeric entry throws out of FlightMachineState.
                    flight.Distance = Convert.ToInt32(flight.SessionData[10]);
                    flight.FuelRatio = Convert.ToDouble(flight.SessionData[16]);
                    flight.FuelBurnFactor = Convert.ToDouble(flight.SessionData[17]);
                    parameterListFirstSegment.Clear();
                    parameterListSecondSegment.Clear();
                    parameterListThirdSegment.Clear();
                    parkingMessageSent = false;
                    offBlockDelayMessageSent = false;
                    // Sends the boarding status before any location check, so it goes out even for
                    // a flight that then fails the departure airport test.
                    UpdateFlightStatus(flight.IDFlight, VALREFENConstants.Imbarco);

                    // Starts the airport preferences download without waiting for it. The catch
                    // sees only exceptions thrown while starting it, and the Departure phase uses
                    // the result only if the task has finished successfully by then.
                    try
                    {
                        airportsContainerTask = RemoteXmlParser.DeserializeRemoteXmlAsync(VALREFENEndPoints.endpointELTAFENAirports.Uri.AbsoluteUri);
                    }
                    catch (Exception e)
                    {
                        VALREFENLogger.AppendToLogFile("ERROR: Unable to download the airport preferences file. " + e.Message);
                    }

                    // Each aircraft class sets its recorded engine maxima back to 0 when a
                    // low-engine test against the minimum thresholds passes; the propeller,
                    // helicopter and turboprop cases also require the aircraft on the ground.
                    switch (flight)
                    {
                        case CFlight1EngineJet:
                            if (((CFlight1EngineJet)flight).offsetsSingleJet.PercentN1Engine1.CompareTo(VALREFENConstants.MinN1Treshold).Equals(-1) ||
                                ((CFlight1EngineJet)flight).offsetsSingleJet.PercentN1Engine2.CompareTo(VALREFENConstants.MinN1Treshold).Equals(-1) &&
                                offsets.IsOnGround.Equals(1))
                            {
                                ((CFlight1EngineJet)flight).PercentN1Engine1Max = 0;
                            }
                            break;
                        case CFlight2EngineJet:
                            if (((CFlight2EngineJet)flight).offsetsTwinJet.PercentN1Engine1.CompareTo(VALREFENConstants.MinN1Treshold).Equals(-1) ||
                                ((CFlight2EngineJet)flight).offsetsTwinJet.PercentN1Engine2.CompareTo(VALREFENConstants.MinN1Treshold).Equals(-1) &&
                                offsets.IsOnGround.Equals(1))
                            {
                                ((CFlight2EngineJet)flight).PercentN1Engine1Max = 0;
                                ((CFlight2EngineJet)flight).PercentN1Engine2Max = 0;
                            }
                            break;
                        case CFlight1EnginePropeller:
                            if (((CFlight1EnginePropeller)flight).offsetsSinglePropeller.Prop1RPM.CompareTo(VALREFENConstants.MinPropRPMTreshold).Equals(-1) &&
                                offsets.IsOnGround.Equals(1))
                            {
                                ((CFlight1EnginePropeller)flight).Propeller1MaxRPM = 0;
                            }
                            break;
                        case CFlight2EnginePropeller:
                            if (((CFlight2EnginePropeller)flight).offsetsTwinPropeller.Prop1RPM.CompareTo(VALREFENConstants.MinPropRPMTreshold).Equals(-1) &&
                                offsets.IsOnGround.Equals(1))
                            {
                                ((CFlight2EnginePropeller)flight).Propeller1MaxRPM = 0;
                            }
                            break;
                        case CFlight1EngineJetHeli:
                            if (((CFlight1EngineJetHeli)flight).offsetsSingleJetHeli.PercentN1Engine1.CompareTo(VALREFENConstants.MinN1Treshold).Equals(-1) &&
                                offsets.IsOnGround.Equals(1))
                            {
                                ((CFlight1EngineJetHeli)flight).PercentN1Engine1Max = 0;
                            }
                            break;
                        case CFlight2EngineTurboProp:
                            if (((CFlight2EngineTurboProp)flight).offsetsTwinTurboProp.PercentN1Engine1.CompareTo(VALREFENConstants.MinN1Treshold).Equals(-1))
                            {
                                if (offsets.IsOnGround.Equals(1))
                                {
                                    ((CFlight2EngineTurboProp)flight).PercentN1Engine1Max = 0;
                                }
                            }
                            break;
                    }

                    if (initializedTimes > 1)
                    {
                        flight.FlightPhase = FlightStatus.Error;
                    }
                    // Loads the simulator airport database only if its files exist and it is not
                    // already loaded; every GetPlayerLocation call here and in later phases reads
                    // it.
                    if (airportsDatabase.DatabaseFilesExist && !airportsDatabase.IsLoaded)
                    {
                        airportsDatabase.Load();
                    }

                    // The player must be at the airport whose ICAO matches the planned departure.
                    // No airport or any mismatch raises FlightIsAtWrongDeparture, sets Error and
                    // leaves the case before IsInitialized is set, so CheckFlightParameters keeps
                    // skipping its extremes.
                    PlayerLocationInfo playerDepartureLocationInfoForDiversion = airportsDatabase.Airports.GetPlayerLocation((AirportComponents)15);
                    if (playerDepartureLocationInfoForDiversion.Airport == null || playerDepartureLocationInfoForDiversion.Airport.ICAO.CompareTo(flight.SessionData[VALREFENConstants.ICAODep].ToString()).Equals(0) == false)
                    {
                        FlightNotAtDeparture(EventArgs.Empty);
                        flight.FlightPhase = FlightStatus.Error;
                        break;
                    }

                    if (playerDepartureLocationInfoForDiversion.Airport != null) { flight.DepartureAirportICAO = playerDepartureLocationInfoForDiversion.Airport.ICAO; }
                    if (playerDepartureLocationInfoForDiversion.Gate != null) { flight.DepartureGate = playerDepartureLocationInfoForDiversion.Gate.Number.ToString(); }

                    // Only a flight that passed the location check gets here: it moves to
                    // Departure, and the ACARS client for its callsign sends the welcome telex.
                    flight.FlightPhase = FlightStatus.Departure;

                    ELTAFENOpsACARS eltafenOpsAcars = new(flight.Callsign);
                    eltafenOpsAcars.SendACARSTelex("ELTAFEN OPS INFO: HI CREW! WELCOME TO YOUR FLIGHT FROM " + flight.SessionData[VALREFENConstants.ICAODep] + " TO " + flight.SessionData[VALREFENConstants.ICAODest] + " ELTAFEN WISH YOU GOOD FLIGHT!");

                    VALREFENLogger.AppendToLogFile("INFO: Aircraft is of Class Type: " + flight + " and airframe is: " + flight.SessionData[VALREFENConstants.AircraftELTAFENName] + " " +
                        flight.SessionData[VALREFENConstants.AircraftType] + " " + flight.SessionData[VALREFENConstants.AircraftRegistration]);
                    VALREFENLogger.AppendToLogFile("INFO: Transition to phase " + flight.FlightPhase + " from phase " + oldStatus + " occurred at " + offsets.Altitude + "ft");

                    // IsInitialized turns on extremes tracking in CheckFlightParameters from the
                    // next sample onward.
                    flight.IsInitialized = true;
                    initializedTimes++;

                    // The text is null-terminated and then sent by processing only the offsets
                    // grouped under "message".
                    offsets.MessageText = "INFO: VALREFEN Flight phase On Gate. Registrazione iniziata per il volo " + flight.IDFlight + '\0';
                    offsets.TextDisplay = 30;
                    FSUIPCConnection.Process("message");
                    break;

                case FlightStatus.Departure:
                    {
                        oldStatus = flight.FlightPhase;
                        departureTimestamp = DateTime.Now;
                        if (airportsContainerTask.Status == TaskStatus.RanToCompletion) { airportsContainer = airportsContainerTask.Result; }

                        // Off-block fuel is read again on every sample until taxi starts, so the
                        // figure kept is the fuel at the moment of leaving Departure; the engine
                        // checks below store the same reading.
                        flight.OffBlockFuel = offsets.ActualFuelOnBoardMass;
                        // Online status is taken here from NetworkDetector, and disconnect
                        // counting in CheckFlightParameters applies only if it is true.
                        flight.FlightIsOnline = NetworkDetector.IsOnline;

                        switch (flight)
                        {
                            case CFlight1EngineJet:
                                if (((CFlight1EngineJet)flight).offsetsSingleJet.PercentN1Engine1.CompareTo(VALREFENConstants.MinN1Treshold).Equals(1))
                                {
                                    flight.OffBlockFuel = offsets.ActualFuelOnBoardMass;
                                }
                                break;
                            case CFlight2EngineJet:
                                if (((CFlight2EngineJet)flight).offsetsTwinJet.PercentN1Engine1.CompareTo(VALREFENConstants.MinN1Treshold).Equals(1) ||
                                    ((CFlight2EngineJet)flight).offsetsTwinJet.PercentN1Engine2.CompareTo(VALREFENConstants.MinN1Treshold).Equals(1))
                                {
                                    flight.OffBlockFuel = offsets.ActualFuelOnBoardMass;
                                }
                                break;
                            case CFlight1EnginePropeller:
                                if (((CFlight1EnginePropeller)flight).offsetsSinglePropeller.Prop1RPM.CompareTo(VALREFENConstants.MinPropRPMTreshold).Equals(1))
                                {
                                    flight.OffBlockFuel = offsets.ActualFuelOnBoardMass;
                                }
                                break;
                            case CFlight2EnginePropeller:
                                if (((CFlight2EnginePropeller)flight).offsetsTwinPropeller.Prop1RPM.CompareTo(VALREFENConstants.MinPropRPMTreshold).Equals(1) ||
                                    ((CFlight2EnginePropeller)flight).offsetsTwinPropeller.Prop2RPM.CompareTo(VALREFENConstants.MinPropRPMTreshold).Equals(1))
                                {
                                    flight.OffBlockFuel = offsets.ActualFuelOnBoardMass;
                                }
                                break;
                            case CFlight1EngineJetHeli:
                                if (((CFlight1EngineJetHeli)flight).offsetsSingleJetHeli.PercentN1Engine1.CompareTo(VALREFENConstants.MinN1Treshold).Equals(1))
                                {
                                    flight.OffBlockFuel = offsets.ActualFuelOnBoardMass;
                                }
                                break;
                            case CFlight2EngineTurboProp:
                                if (((CFlight2EngineTurboProp)flight).offsetsTwinTurboProp.PercentN1Engine1.CompareTo(VALREFENConstants.MinN1Treshold).Equals(1))
                                {
                                    flight.OffBlockFuel = offsets.ActualFuelOnBoardMass;
                                }
                                break;
                        }
                        // Taxi starts once the aircraft is on the ground and either moving faster
                        // than TaxiSpeed or reading over 50 on the radio altimeter. ZFW, the sim
                        // aircraft name and the UTC off-block time are recorded on that one
                        // sample.
                        if ((offsets.GroundSpeed.CompareTo(VALREFENConstants.TaxiSpeed).Equals(1) || offsets.RadioAltitude.CompareTo(50).Equals(1)) &&
                             offsets.IsOnGround.Equals(1))
                        {
                            flight.ZeroFuelWeight = offsets.ZeroFuelWeight;
                            flight.FlightPhase = FlightStatus.Taxiing;
                            flight.AircraftSimName = offsets.AircraftSimName;

                            VALREFENLogger.AppendToLogFile("INFO: Player is using SIM aircraft: " + flight.AircraftSimName);
                            VALREFENLogger.AppendToLogFile("INFO: Transition to phase " + flight.FlightPhase + " from phase " + oldStatus + " occurred at " + offsets.Airspeed +
                                "knots. Radio altitude: " + offsets.RadioAltitude);
                            // This is UTC, while departureTimestamp is local time; InFlight
                            // subtracts the scheduled departure from this value for the delay
                            // message.
                            flight.OffBlockTime = DateTime.UtcNow;
                        }

                        break;
                    }
                case FlightStatus.Taxiing:
                    FlightStatus oldFlightPhase = flight.FlightPhase;
                    bool isOverAirportAltitude = offsets.RadioAltitude.CompareTo(50).Equals(1);
                    PlayerLocationInfo playerDepartureLocationInfo = airportsDatabase.Airports.GetPlayerLocation((AirportComponents)31);
                    // The runway is refreshed on every taxi sample that finds the player on one,
                    // so the last runway seen before liftoff is kept; samples off any runway leave
                    // the previous value.
                    if (playerDepartureLocationInfo.Runway != null)
                    {
                        flight.DepartureRunway = playerDepartureLocationInfo.Runway.ID.ToString();
                        flight.DepartureRunwayLength = playerDepartureLocationInfo.Runway.LengthMetres;
                    }

                    // Takeoff needs both a radio altitude over 50 and the on-ground flag cleared,
                    // and InFlight can only be reached on a later call.
                    if (isOverAirportAltitude && offsets.IsOnGround.Equals(0))
                    {
                        flight.FlightPhase = FlightStatus.Takeoff;
                        VALREFENLogger.AppendToLogFile("INFO: Transition to phase " + flight.FlightPhase + " from phase " + oldFlightPhase + " occurred at " + offsets.Airspeed +
                            "knots. Radio altitude: " + offsets.RadioAltitude);
                    }
                    break;
                case FlightStatus.Takeoff:
                    {
                        oldStatus = flight.FlightPhase;
                        // This block repeats on each airborne sample until the climb threshold is
                        // passed. The status update is sent once per such sample, and the takeoff
                        // figures are overwritten each time, ending with those of the sample that
                        // crosses the threshold.
                        if (offsets.IsOnGround.Equals(0))
                        {
                            UpdateFlightStatus(flight.IDFlight, VALREFENConstants.InFlight);
                            switch (flight)
                            {
                                case CFlight1EngineJet:
                                    ((CFlight1EngineJet)flight).TakeoffN1Engine1 = ((CFlight1EngineJet)flight).offsetsSingleJet.PercentN1Engine1;
                                    break;
                                case CFlight2EngineJet:
                                    ((CFlight2EngineJet)flight).TakeoffN1Engine1 = ((CFlight2EngineJet)flight).offsetsTwinJet.PercentN1Engine1;
                                    ((CFlight2EngineJet)flight).TakeoffN1Engine2 = ((CFlight2EngineJet)flight).offsetsTwinJet.PercentN1Engine2;
                                    break;
                                case CFlight1EnginePropeller:
                                    ((CFlight1EnginePropeller)flight).Propeller1TakeoffRPM = ((CFlight1EnginePropeller)flight).offsetsSinglePropeller.Prop1RPM;
                                    break;
                                case CFlight2EnginePropeller:
                                    ((CFlight2EnginePropeller)flight).Propeller1TakeoffRPM = ((CFlight2EnginePropeller)flight).offsetsTwinPropeller.Prop1RPM;
                                    ((CFlight2EnginePropeller)flight).Propeller2TakeoffRPM = ((CFlight2EnginePropeller)flight).offsetsTwinPropeller.Prop2RPM;
                                    break;
                                case CFlight1EngineJetHeli:
                                    ((CFlight1EngineJetHeli)flight).TakeoffN1Engine1 = ((CFlight1EngineJetHeli)flight).offsetsSingleJetHeli.PercentN1Engine1;
                                    break;
                                case CFlight2EngineTurboProp:
                                    ((CFlight2EngineTurboProp)flight).TakeoffN1Engine1 = ((CFlight2EngineTurboProp)flight).offsetsTwinTurboProp.PercentN1Engine1;
                                    break;
                            }

                            flight.TakeoffWindDegrees = offsets.WindDirection;
                            flight.TakeoffWindSpeed = offsets.WindSpeed;
                            flight.TakeoffBearing = offsets.Bearing;
                            flight.TkofFuel = offsets.ActualFuelOnBoardMass;
                            flight.TkofSpeed = offsets.Airspeed;

                            // Fixed-wing aircraft leave Takeoff above 300 radio altitude, while an
                            // EngineType of exactly "RotorJet" uses RotorWingHeight. Example: a
                            // jet at 310 moves to InFlight, and at 300 it stays in Takeoff.
                            int flightPhaseThresholdToClimb = 300;
                            if (flight.EngineType.CompareTo("RotorJet").Equals(0))
                            {
                                flightPhaseThresholdToClimb = VALREFENConstants.RotorWingHeight;
                            }
                            else
                            {
                                flightPhaseThresholdToClimb = 300;
                            }
                            if (offsets.RadioAltitude.CompareTo(flightPhaseThresholdToClimb).Equals(1))
                            {
                                flight.FlightPhase = FlightStatus.InFlight;
                                // Seeds the altitude history that the InFlight descent test
                                // compares against.
                                previousSampledAltitude = offsets.Altitude;
                                VALREFENLogger.AppendToLogFile("INFO: Transition to phase " + flight.FlightPhase + " from phase " + oldStatus + " occurred at " + offsets.Altitude + "ft");

                            }
                        }
                        break;
                    }
                case FlightStatus.InFlight:
                    oldStatus = flight.FlightPhase;
                    destinationICAO = flight.SessionData[VALREFENConstants.ICAODest].ToString();
                    // Looks up the destination by ICAO in the simulator database and loads its
                    // components again on every sample.
                    FsAirport arrivalAirport = FSUIPCConnection.AirportsDatabase.Airports[flight.SessionData[VALREFENConstants.ICAODest].ToString()];
                    arrivalAirport.LoadComponents((AirportComponents)31);
                    PlayerLocationInfo playerLocationInfo = airportsDatabase.Airports.GetPlayerLocation((AirportComponents)31);
                    FsLatLonPoint arrivalInfo = arrivalAirport.Location;

                    // Great-circle distance from the player to the destination's reference point,
                    // in nautical miles; it drives the 100 NM gate message.
                    double nauticalMile = playerLocationInfo.Location.DistanceFromInNauticalMiles(arrivalInfo);

                    // Sent at most once, when the UTC off-block time is more than 15 minutes after
                    // the scheduled departure parsed from SessionData. Example: STD 10:00 and
                    // off-block 10:22 give a 22-minute message, while exactly 15 minutes sends
                    // nothing and the same test repeats on later samples.
                    if (offBlockDelayMessageSent == false)
                    {
                        TimeSpan delay = (flight.OffBlockTime - Convert.ToDateTime(flight.SessionData[VALREFENConstants.STD]));
                        if (delay.CompareTo(TimeSpan.FromMinutes(15)).Equals(1))
                        {
                            ELTAFENOpsACARS eltafenOpsAcarsboardDelay = new(flight.Callsign);
                            eltafenOpsAcarsboardDelay.SendACARSTelex("ELTAFEN OPS INFO: HI CREW, KINDLY NOTE THAT YOUR DELAY IS " + (int)delay.TotalMinutes + " MINUTES");
                            offBlockDelayMessageSent = true;
                        }
                    }

                    // The gate message goes out once, on the first sample within 100 NM of the
                    // destination, in either InFlight or FinalApproach, since both phases share
                    // parkingMessageSent.
                    if (nauticalMile.CompareTo(100).Equals(-1) && parkingMessageSent == false)
                    {
                        ELTAFENOpsACARS eltafenOpsAcarsGate = new(flight.Callsign);

                        try
                        {
                            // Picks a random active gate from the destination's preferences entry.
                            // A null container or no matching ICAO makes First throw, and with no
                            // active gates Next(0, 0) returns 0 and ElementAt(0) throws; each case
                            // lands in the catch, which sends the at-discretion message.
                            IEnumerable<Gate> activeGates = airportsContainer.Airports.Where(p => p.ICAOCode == destinationICAO).Select(x => x.Gates).First().Where(c => c.IsActive);
                            int gateshuffle = new Random().Next(0, activeGates.Count());
                            Gate gate = activeGates.ElementAt(gateshuffle);

                            flight.ArrivalGateAssigned = gate.GateNumber;
                            eltafenOpsAcarsGate.SendACARSTelex("ELTAFEN OPS INFO: HI CREW. YOUR PARKING SPACE ON ARRIVAL IN " + arrivalAirport + " IS GATE " + gate.GateNumber);
                        }
                        catch (Exception ex)
                        {
                            VALREFENLogger.AppendToLogFile("INFO: " + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType?.ToString() + " No airport found in the list. Error: " + ex.Message);
                            eltafenOpsAcarsGate.SendACARSTelex("ELTAFEN OPS INFO: HI CREW. YOUR PARKING SPACE AT " + arrivalAirport + " IS AT ATC/YOUR DISCRETION");
                        }

                        // Set after either message, so neither approach phase sends another one.
                        parkingMessageSent = true;
                    }
                    // Touching the ground from cruise goes straight to Landing and skips the
                    // approach sampling bands; the log records this as an error in the flow.
                    if (offsets.IsOnGround.Equals(1))
                    {
                        flight.FlightPhase = FlightStatus.Landing;
                        VALREFENLogger.AppendToLogFile("ERROR: Transition to phase " + flight.FlightPhase + " from phase " + oldStatus + " occurred at " + offsets.Altitude +
                            "ft. Flight flow incorrect");
                    }
                    // Descent detection counts samples more than 8 below the previous one at
                    // altitudes under 10000. Twenty in a row switch to FinalApproach, and any
                    // other sample resets the count. Example: 9000 then 8990 counts one, and a
                    // following 8985 (a drop of 5) resets it to 0.
                    if (offsets.Altitude - previousSampledAltitude < -8 && offsets.Altitude < 10000)
                    {
                        genericTimer++;
                        if (genericTimer >= 20)
                        {
                            flight.FlightPhase = FlightStatus.FinalApproach;
                            genericTimer = 0;
                        }
                    }
                    else
                    {
                        genericTimer = 0;
                    }
                    // Updated every sample whatever the test found, so each comparison is against
                    // the reading just before it.
                    previousSampledAltitude = offsets.Altitude;

                    break;

                case FlightStatus.FinalApproach:
                    oldStatus = flight.FlightPhase;
                    // Repeats the InFlight destination lookup and once-only gate message, for
                    // flights that begin the approach before coming within 100 NM.
                    destinationICAO = flight.SessionData[VALREFENConstants.ICAODest].ToString();
                    FsAirport arrivalAirportFinal = FSUIPCConnection.AirportsDatabase.Airports[flight.SessionData[VALREFENConstants.ICAODest].ToString()];
                    arrivalAirportFinal.LoadComponents((AirportComponents)31);
                    PlayerLocationInfo playerLocationInfoFinal = airportsDatabase.Airports.GetPlayerLocation((AirportComponents)31);
                    FsLatLonPoint arrivalInfoFinal = arrivalAirportFinal.Location;


                    double nauticalMileFinal = playerLocationInfoFinal.Location.DistanceFromInNauticalMiles(arrivalInfoFinal);


                    if (nauticalMileFinal.CompareTo(100).Equals(-1) && parkingMessageSent == false)
                    {
                        ELTAFENOpsACARS eltafenOpsAcarsGate = new(flight.Callsign);

                        try
                        {
                            IEnumerable<Gate> activeGates = airportsContainer.Airports.Where(p => p.ICAOCode == destinationICAO).Select(x => x.Gates).First().Where(c => c.IsActive);
                            int gateshuffle = new Random().Next(0, activeGates.Count());
                            Gate gate = activeGates.ElementAt(gateshuffle);

                            flight.ArrivalGateAssigned = gate.GateNumber;
                            eltafenOpsAcarsGate.SendACARSTelex("ELTAFEN OPS INFO: HI CREW. YOUR PARKING SPACE ON ARRIVAL IN " + arrivalAirportFinal + " IS GATE " + gate.GateNumber);
                        }
                        catch (Exception ex)
                        {
                            VALREFENLogger.AppendToLogFile("INFO: " + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType?.ToString() + " No airport found in the list. Error: " + ex.Message);
                            eltafenOpsAcarsGate.SendACARSTelex("ELTAFEN OPS INFO: HI CREW. YOUR PARKING SPACE AT " + arrivalAirportFinal + " IS AT ATC/YOUR DISCRETION");
                        }

                        parkingMessageSent = true;
                    }
                    if (offsets.IsOnGround.Equals(1))
                    {
                        flight.FlightPhase = FlightStatus.Landing;
                        VALREFENLogger.AppendToLogFile("ERROR: Transition to phase " + flight.FlightPhase + " from phase " + oldStatus + " occurred at " + offsets.Altitude +
                            "ft. Flight flow incorrect");
                    }
                    // Switches to Landing sampling below AirportAltitude plus 3500 while airborne.
                    // Example: with an AirportAltitude of 1200, any reading under 4700 moves to
                    // Landing.
                    if (offsets.Altitude.CompareTo(flight.AirportAltitude + 3500).Equals(-1) && offsets.IsOnGround.Equals(0)) 
                    {
                        flight.FlightPhase = FlightStatus.Landing;
                        VALREFENLogger.AppendToLogFile("INFO: Transition to phase " + flight.FlightPhase + " from phase " + oldStatus + " occurred at " + offsets.Altitude + "ft");

                    }

                    break;
                case FlightStatus.Landing:
                    {
                        oldStatus = flight.FlightPhase;

                        // Approach samples are taken only while airborne, after a fresh offset
                        // read. The else-if chain is checked top to bottom, so each sample goes
                        // into at most one band.
                        if (offsets.IsOnGround.Equals(0))
                        {
                            FSUIPCConnection.Process();
                            // Band one uses altitude above AirportAltitude, between the
                            // StabilityThresholdAltitude and StabilityThresholdPlatformAltitude
                            // offsets, with both bounds exclusive.
                            if (offsets.Altitude.CompareTo(flight.AirportAltitude + VALREFENConstants.StabilityThresholdPlatformAltitude).Equals(-1) &&
                                offsets.Altitude.CompareTo(flight.AirportAltitude + VALREFENConstants.StabilityThresholdAltitude).Equals(1))
                            {
                                ApproachValues segmentOne = new()
                                {
                                    VerticalSpeed = offsets.VerticalSpeed,
                                    GroundSpeed = offsets.GroundSpeed,
                                    Altitude = offsets.Altitude,
                                    Timing = DateTime.Now
                                };

                                parameterListFirstSegment.Add(segmentOne);
                            }
                            else if (offsets.RadioAltitude.CompareTo(VALREFENConstants.StabilityThresholdAltitude).Equals(-1) && offsets.RadioAltitude.CompareTo(VALREFENConstants.StabilityThresholdAltitudeVisual).Equals(1))
                            {
                                // Band two switches to radio altitude, strictly between
                                // StabilityThresholdAltitudeVisual and StabilityThresholdAltitude,
                                // and band three goes on down to LandingScreenHeight. A sample
                                // exactly on a boundary goes into no band.
                                ApproachValues segmentTwo = new()
                                {
                                    VerticalSpeed = offsets.VerticalSpeed,
                                    GroundSpeed = offsets.GroundSpeed,
                                    Altitude = offsets.Altitude,
                                    Timing = DateTime.Now
                                };
                                parameterListSecondSegment.Add(segmentTwo);
                            }
                            else if (offsets.RadioAltitude.CompareTo(VALREFENConstants.StabilityThresholdAltitudeVisual).Equals(-1) && offsets.RadioAltitude.CompareTo(VALREFENConstants.LandingScreenHeight).Equals(1))
                            {
                                ApproachValues segmentThree = new()
                                {
                                    VerticalSpeed = offsets.VerticalSpeed,
                                    GroundSpeed = offsets.GroundSpeed,
                                    Altitude = offsets.Altitude,
                                    Timing = DateTime.Now
                                };
                                parameterListThirdSegment.Add(segmentThree);
                            }
                        }


                        // Go-around detection counts samples more than 12 above
                        // previousSampledAltitude while under 3000 radio altitude. The break skips
                        // both the altitude update and the touchdown test, so while climbing, each
                        // sample is compared with the last pre-climb altitude, and level samples
                        // do not reset the counter. Example: previous 1500, then 1513 and 1530,
                        // counts two.
                        if ((offsets.Altitude - 12).CompareTo(previousSampledAltitude).Equals(1) && offsets.RadioAltitude.CompareTo(3000).Equals(-1))
                        {
                            genericTimer++;
                            if (genericTimer == 20)
                            {
                                // On exactly the twentieth counted sample, the three approach
                                // lists and the profile builder are cleared and the phase becomes
                                // GoAround, so the next approach is sampled from scratch.
                                flight.FlightPhase = FlightStatus.GoAround;
                                VALREFENLogger.AppendToLogFile("INFO: Transition to phase " + flight.FlightPhase + " from phase " + oldStatus + " occurred at " + offsets.Altitude +
                                    "ft. Previous sampled altitude: " + previousSampledAltitude);
                                parameterListFirstSegment.Clear();
                                parameterListSecondSegment.Clear();
                                parameterListThirdSegment.Clear();
                                output.Clear();
                                approachProfileCreated = false;
                                VALREFENLogger.AppendToLogFile("INFO: Vertical Speed lists have been cleared and CSV file deleted");
                                genericTimer = 0;
                            }
                            break;
                        }
                        // Only non-climbing samples get here; they update the altitude history
                        // before the touchdown test.
                        previousSampledAltitude = offsets.Altitude;
                        if (offsets.IsOnGround.Equals(1))
                        {
                            // The landing conditions below all come from this one touchdown
                            // sample.
                            flight.FlightPhase = FlightStatus.TouchDown;
                            VALREFENLogger.AppendToLogFile("INFO: Transition to phase " + flight.FlightPhase + " from phase " + oldStatus + " occurred at " + offsets.Altitude + "ft");
                            flight.LandingVisibility = offsets.Visibility;

                            PlayerLocationInfo playerLandingLocationInfo = airportsDatabase.Airports.GetPlayerLocation((AirportComponents)15);
                            if (playerLandingLocationInfo.Airport != null) { flight.ArrivalAirportICAO = playerLandingLocationInfo.Airport.ICAO; }
                            // DiversionAirportICAO is set only when the landing airport differs
                            // from the planned destination. If no airport was found, it gets null
                            // and ArrivalAirportICAO keeps whatever it held.
                            if (flight.ArrivalAirportICAO != flight.SessionData[VALREFENConstants.ICAODest].ToString()) { flight.DiversionAirportICAO = playerLandingLocationInfo.Airport?.ICAO; }
                            flight.LandingCeiling = offsets.Ceiling;
                            flight.TouchDownGForce = offsets.TouchDownGForce;
                            flight.LandingBearing = offsets.Bearing;
                            flight.LandingWindDegrees = offsets.WindDirection;
                            flight.LandingWindSpeed = offsets.WindSpeed;
                            flight.LdgFuel = offsets.ActualFuelOnBoardMass;
                            flight.LdgSpeed = offsets.Airspeed;
                            // A positive touchdown rate is stored as 0, so only descending values
                            // pass through. Example: 45 becomes 0, and -180 stays -180.
                            flight.LandingVSpeed = offsets.TouchDownVSpeed > 0 ? 0 : offsets.TouchDownVSpeed;

                            // Each band reduces to angle, mean and spread. Convert.ToInt32 rounds
                            // the doubles to the nearest integer with ties to even, so -752.5
                            // becomes -752, and an empty or unusable band arrives as zeros.
                            List<double> listOne = CalculateApproachValues(parameterListFirstSegment);
                            flight.ApproachAngle1stSegment = listOne[0];
                            flight.ApproachVSpeed1stAverage = Convert.ToInt32(listOne[1]);
                            flight.ApproachVSpeed1stVariance = Convert.ToInt32(listOne[2]);

                            List<double> listTwo = CalculateApproachValues(parameterListSecondSegment);
                            flight.ApproachAngle2ndSegment = listTwo[0];
                            flight.ApproachVSpeed2ndAverage = Convert.ToInt32(listTwo[1]);
                            flight.ApproachVSpeed2ndVariance = Convert.ToInt32(listTwo[2]);

                            List<double> listThree = CalculateApproachValues(parameterListThirdSegment);
                            flight.ApproachAngle3rdSegment = listThree[0];
                            flight.ApproachVSpeed3rdAverage = Convert.ToInt32(listThree[1]);
                            flight.ApproachVSpeed3rdVariance = Convert.ToInt32(listThree[2]);

                            // The landed status is sent once, on the touchdown sample.
                            UpdateFlightStatus(flight.IDFlight, VALREFENConstants.Atterrato);
                        }
                        break;
                    }
                case FlightStatus.GoAround:
                    oldStatus = flight.FlightPhase;
                    // Stays in GoAround while altitude keeps rising above the previous sample,
                    // updating the history. The first sample that does not rise returns to
                    // InFlight, where the descent counter must reach 20 again before
                    // FinalApproach.
                    if ((offsets.Altitude - 500 / 1000.0).CompareTo(previousSampledAltitude).Equals(1))
                    {
                        previousSampledAltitude = offsets.Altitude;
                    }
                    else
                    {
                        flight.FlightPhase = FlightStatus.InFlight;
                        VALREFENLogger.AppendToLogFile("INFO: Transition to phase " + flight.FlightPhase + " from phase " + oldStatus + " occurred at " + offsets.Altitude +
                            "ft. Previous sampled altitude: " + previousSampledAltitude);
                    }
                    break;

                case FlightStatus.TouchDown:
                    oldStatus = flight.FlightPhase;
                    // Takes the touchdown time on each TouchDown sample. A flight under 4 minutes
                    // from the last Departure sample raises FlightIsInvalid and goes to Error.
                    // Example: 10:00:00 to 10:03:30 is 3.5 minutes, which is invalid.
                    touchdownTimestamp = DateTime.Now;
                    var flightElapsedTime = touchdownTimestamp - departureTimestamp;

                    if (flightElapsedTime.CompareTo(TimeSpan.FromMinutes(4)).Equals(-1))
                    {
                        //Flight shorter than 4 minutes is considered invalid.
                        FlightHacked(EventArgs.Empty);
                        flight.FlightPhase = FlightStatus.Error;
                        break;
                    }
                    // A helicopter (EngineType "RotorJet") needs only ground contact, while other
                    // aircraft must also have slowed below XCheckSpeed, so TouchDown may last
                    // several samples.
                    bool rolloutConditionVerified = false;
                    if (flight.EngineType.CompareTo("RotorJet").Equals(0))
                    {
                        rolloutConditionVerified = offsets.IsOnGround.Equals(1);
                    }
                    else
                    {
                        rolloutConditionVerified = offsets.IsOnGround.Equals(1) && offsets.Airspeed.CompareTo(flight.XCheckSpeed).Equals(-1);
                    }

                    if (rolloutConditionVerified == true)
                    {
                        // The arrival runway is read once, on the sample that enters Rollout; if
                        // the player is off any runway then, the fields keep their previous
                        // values.
                        PlayerLocationInfo playerArrivalLocationInfo = airportsDatabase.Airports.GetPlayerLocation((AirportComponents)31);
                        if (playerArrivalLocationInfo.Runway != null)
                        {
                            flight.ArrivalRunway = playerArrivalLocationInfo.Runway.ID.ToString();
                            flight.ArrivalRunwayLength = playerArrivalLocationInfo.Runway.LengthMetres;
                        }
                        flight.FlightPhase = FlightStatus.Rollout;
                        VALREFENLogger.AppendToLogFile("INFO: Transition to phase " + flight.FlightPhase + " from phase " + oldStatus + " occurred at " + offsets.Altitude + "ft.");
                    }
                    break;
                case FlightStatus.Rollout:
                    oldStatus = flight.FlightPhase;

                    // On-block detection by class: jets need N1 below MinN1Treshold on every
                    // engine they have, propeller aircraft need exactly 0 RPM on all propellers,
                    // and the twin turboprop tests engine 1 only.
                    switch (flight)
                    {
                        case CFlight1EngineJet:
                            if (((CFlight1EngineJet)flight).offsetsSingleJet.PercentN1Engine1.CompareTo(VALREFENConstants.MinN1Treshold).Equals(-1))
                            {
                                flight.FlightPhase = FlightStatus.OnBlock;
                                VALREFENLogger.AppendToLogFile("INFO: Transition to phase " + flight.FlightPhase + " from phase " + oldStatus + " occurred at " + offsets.Altitude + "ft");
                            }
                            break;
                        case CFlight2EngineJet:
                            if (((CFlight2EngineJet)flight).offsetsTwinJet.PercentN1Engine1.CompareTo(VALREFENConstants.MinN1Treshold).Equals(-1) &&
                                ((CFlight2EngineJet)flight).offsetsTwinJet.PercentN1Engine2.CompareTo(VALREFENConstants.MinN1Treshold).Equals(-1))
                            {
                                flight.FlightPhase = FlightStatus.OnBlock;
                                VALREFENLogger.AppendToLogFile("INFO: Transition to phase " + flight.FlightPhase + " from phase " + oldStatus + " occurred at " + offsets.Altitude + "ft");
                            }
                            break;
                        case CFlight1EnginePropeller:
                            if (((CFlight1EnginePropeller)flight).offsetsSinglePropeller.Prop1RPM.Equals(0))
                            {
                                flight.FlightPhase = FlightStatus.OnBlock;
                                VALREFENLogger.AppendToLogFile("INFO: Transition to phase " + flight.FlightPhase + " from phase " + oldStatus + " occurred at " + offsets.Altitude + "ft");
                            }
                            break;
                        case CFlight2EnginePropeller:
                            if (((CFlight2EnginePropeller)flight).offsetsTwinPropeller.Prop1RPM.Equals(0) && ((CFlight2EnginePropeller)flight).offsetsTwinPropeller.Prop2RPM.Equals(0))
                            {
                                flight.FlightPhase = FlightStatus.OnBlock;
                                VALREFENLogger.AppendToLogFile("INFO: Transition to phase " + flight.FlightPhase + " from phase " + oldStatus + " occurred at " + offsets.Altitude + "ft");
                            }
                            break;
                        case CFlight1EngineJetHeli:
                            if (((CFlight1EngineJetHeli)flight).offsetsSingleJetHeli.PercentN1Engine1.CompareTo(VALREFENConstants.MinN1Treshold).Equals(-1))
                            {
                                flight.FlightPhase = FlightStatus.OnBlock;
                                VALREFENLogger.AppendToLogFile("INFO: Transition to phase " + flight.FlightPhase + " from phase " + oldStatus + " occurred at " + offsets.Altitude + "ft");
                            }
                            break;
                        case CFlight2EngineTurboProp:
                            if (((CFlight2EngineTurboProp)flight).offsetsTwinTurboProp.PercentN1Engine1.CompareTo(VALREFENConstants.MinN1Treshold).Equals(-1))
                            {
                                flight.FlightPhase = FlightStatus.OnBlock;
                                VALREFENLogger.AppendToLogFile("INFO: Transition to phase " + flight.FlightPhase + " from phase " + oldStatus + " occurred at " + offsets.Altitude + "ft");
                            }
                            break;
                    }

                    // ForceShutdown moves the flight to OnBlock whatever the engines read.
                    if (flight.ForceShutdown)
                    {
                        flight.FlightPhase = FlightStatus.OnBlock;
                        VALREFENLogger.AppendToLogFile("INFO: Transition to phase " + flight.FlightPhase + " from phase " + oldStatus + " occurred at " + offsets.Altitude + "ft and forced via the Shutdown button.");
                    }

                    // On-block time (UTC) and fuel are stored on the same sample that sets
                    // OnBlock, so a later engine restart does not change them.
                    if (flight.FlightPhase.Equals(FlightStatus.OnBlock))
                    {
                        flight.OnBlockTime = DateTime.UtcNow;
                        flight.OnBlockFuel = offsets.ActualFuelOnBoardMass;
                    }

                    // Final online verdict: a flight flagged online stays so only while
                    // NumOfDisconnect is at most OnlineDisconnectNumber; this test runs on every
                    // Rollout sample.
                    if (flight.FlightIsOnline)
                    {
                        flight.FlightIsOnline = (flight.NumOfDisconnect <= VALREFENConstants.OnlineDisconnectNumber);
                    }

                    break;
                // No case leads out of Error, so a flight there stays there.
                case FlightStatus.Error:
                    oldStatus = flight.FlightPhase;
                    break;
                case FlightStatus.OnBlock:
                    // Everything in this case repeats on every call that finds OnBlock, including
                    // both events and the simulator message.
                    PlayerLocationInfo playerLocationInfoEnd = airportsDatabase.Airports.GetPlayerLocation((AirportComponents)15);
                    if (playerLocationInfoEnd.Gate != null) { flight.ArrivalGate = playerLocationInfoEnd.Gate.Number.ToString(); }
                    RecordingStatus(EventArgs.Empty);

                    // With AutoSend set, FlightIsOnBlock is raised so subscribers can handle the
                    // report; otherwise an on-screen simulator message asks the pilot to send it.
                    if (Properties.Settings.Default.AutoSend)
                    {
                        FlightOnBlockStatus(EventArgs.Empty);
                    }
                    else
                    {
                        offsets.MessageText = "VALREFEN Flight phase On block. Please send report to flightreports.example" + '\0';
                        offsets.TextDisplay = 10;
                        FSUIPCConnection.Process("message");
                    }
                    break;
            }
        }

        /// <summary>
        /// Encrypts a UTF-8 string with TripleDES under the SecurityKey setting and returns Base64.
        /// With useHashing, the key is the 16-byte MD5 digest of the setting; without it, the
        /// setting's raw bytes must form a valid TripleDES key length, or assigning Key throws.
        /// PKCS7 pads to whole 8-byte blocks: a 5-byte input gives 8 bytes (12 Base64 characters),
        /// and an 8-byte input gives 16 (24 characters).
        /// </summary>
        public static string Encrypt(string toEncrypt, bool useHashing)

        {

            byte[] keyArray;

            byte[] toEncryptArray = Encoding.UTF8.GetBytes(toEncrypt);



            Properties.Settings settings = new();

            // Get the key from config file

            string key = settings.SecurityKey;



            //If hashing use get hashcode regards to your key

            if (useHashing)
            {
                MD5CryptoServiceProvider hashmd5 = new();

                keyArray = hashmd5.ComputeHash(Encoding.UTF8.GetBytes(key));

                hashmd5.Clear();
            }

            else

                //If not hashing then get the character bytes of the key

                keyArray = Encoding.UTF8.GetBytes(key);



            TripleDESCryptoServiceProvider tdes = new()
            {
                //set the secret key for the tripleDES algorithm
                Key = keyArray,
                //mode of operation. there are other 4 modes. 
                //We choose ECB(Electronic code Book)
                Mode = CipherMode.ECB,
                //padding mode(if any extra byte added)
                Padding = PaddingMode.PKCS7
            };



            ICryptoTransform cTransform = tdes.CreateEncryptor();

            //transform the specified region of bye array to resultArray
            byte[] resultArray =
              cTransform.TransformFinalBlock(toEncryptArray, 0,
              toEncryptArray.Length);

            //Release resources held by TripleDes Encryptor
            tdes.Clear();

            //Return the encrypted data into unreadable string format
            return Convert.ToBase64String(resultArray, 0, resultArray.Length);

        }
        /// <summary>
        /// Reads up to length bytes from position, with the count clipped to what remains in the
        /// file. Example: a 25000-byte file at position 20000 with length 10000 gives 5000 bytes. A
        /// position at or past the end gives a count of zero or less, and a negative count makes
        /// the array allocation throw, so callers must keep the position below the size.
        /// </summary>
        public static byte[] FileReadBlock(string fileName, long position, int length)
        {
            long size = GetFileSize(fileName);

            int cnt = (int)Math.Min(length, size - position);
            byte[] content = new byte[cnt];
            using (FileStream fs = File.OpenRead(fileName))
            {
                fs.Seek(position, SeekOrigin.Begin);
                fs.Read(content, 0, content.Length);

                return content;
            }
        }
        /// <summary>
        /// FileInfo.Length throws FileNotFoundException when the file does not exist.
        /// </summary>
        public static long GetFileSize(string fileName)
        {
            System.IO.FileInfo thisFile = new(fileName);
            return thisFile.Length;
        }
        /// <summary>
        /// Uploads a file from LogDataPath in 10000-byte chunks, each sent with its starting
        /// offset. Example: a 25000-byte file goes out at offsets 0, 10000 and 20000, the last
        /// chunk 5000 bytes long. The client is released in the finally block whether or not an
        /// exception occurs.
        /// </summary>
        public static void SendFilesToELTAFEN(string reportFile)
        {
            SendFlightReportClient clientUploadFile = new();
            clientUploadFile.Endpoint.Address = VALREFENEndPoints.endpointAddressSendFlight;
            // The size is read before the try block, so an exception from it reaches the caller
            // rather than the catch below.
            long fileSize = GetFileSize(Properties.Settings.Default.LogDataPath + reportFile);

            try
            {
                using var fileReader = new FileStream(Properties.Settings.Default.LogDataPath + reportFile, FileMode.Open, FileAccess.Read);

                for (int i = 0; i < fileSize; i += 10000)
                {
                    byte[] readFile = FileReadBlock(Properties.Settings.Default.LogDataPath + reportFile, i, 10000);
                    string response = clientUploadFile.SendFile(reportFile, readFile, i);

                    // A response other than "Ok" is shown to the user, but the loop goes on
                    // sending the remaining chunks.
                    if (response != "Ok")
                    {
                        System.Windows.Forms.MessageBox.Show(response);
                    }
                }
            }
            catch (Exception e)
            {
                VALREFENLogger.AppendToLogFile("ERROR: " + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType?.ToString() + ": " + System.Reflection.MethodBase.GetCurrentMethod().Name + "\r" + e.Message + "\r" + e.StackTrace);
                // An exception stops the remaining chunks; it is logged with its stack trace and
                // then shown in a modal error box.
                System.Windows.Forms.MessageBox.Show(e.Message + " Problemi con l'invio del report, contatta info@flightreports.example!", "Errore!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            finally
            {
                Release(clientUploadFile);
            }
        }
        /// <summary>
        /// Closes a service client; one whose channel a failed call faulted is aborted, as Close would throw.
        /// </summary>
        public static void Release(ICommunicationObject client)
        {
            if (client.State == CommunicationState.Faulted) { client.Abort(); } else { client.Close(); }
        }
        /// <summary>
        /// Asks the service whether the flight ID belongs to the callsign. If the call throws, the
        /// error is logged and the method returns true, so a failed check is treated as valid.
        /// </summary>
        public static bool CheckFlightIsValid(int idFlight, string callsign)
        {
            SendFlightReportClient clientCheckFlight = new();
            clientCheckFlight.Endpoint.Address = VALREFENEndPoints.endpointAddressSendFlight;
            try
            {
                return clientCheckFlight.CheckFlightValidity(idFlight, callsign);
            }
            catch (Exception e)
            {
                VALREFENLogger.AppendToLogFile("ERROR: Volo con ID " + idFlight + " non presente in piattaforma per il pilota " + callsign + ". " + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType?.ToString() + ": " + System.Reflection.MethodBase.GetCurrentMethod().Name + "\r" + e.Message + "\r" + e.StackTrace);
                return true;
            }
        }
        /// <summary>
        /// Sends a status string for the flight to the service. Failures are only logged, so the
        /// phase machine carries on, and the client is released either way.
        /// </summary>
        private static void UpdateFlightStatus(int idFlight, string status)
        {
            SendFlightReportClient clientUploadFile = new();
            clientUploadFile.Endpoint.Address = VALREFENEndPoints.endpointAddressSendFlight;
            try
            {
                clientUploadFile.SetFlightStatus(idFlight, status);
            }
            catch (Exception e)
            {
                VALREFENLogger.AppendToLogFile("ERROR: " + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType?.ToString() + ": " + System.Reflection.MethodBase.GetCurrentMethod().Name + "\r" + e.Message + "\r" + e.StackTrace);
            }
            finally
            {
                Release(clientUploadFile);
            }
        }

        /// <summary>
        /// Writes the report XML and a companion check file holding its MD5 hash, both under
        /// LogDataPath and named after the formatted flight number. flight is cast to CFlight
        /// throughout, so any other object fails on the first cast and ends in the catch. Elements
        /// follow a fixed order.
        /// </summary>
        public static void WriteXmlReport(int fNumber, object flight)
        {
            // FlightNumberFormat is an Int32 format string; the result names both files and fills
            // the FlightNumber attribute of the check file.
            string flightNumber = fNumber.ToString(VALREFENConstants.FlightNumberFormat);
            XmlWriterSettings settings =
                                new()
                                {
                                    Indent = true
                                };
            try
            {
                // Creates the log directory if needed; paths below are built by concatenating
                // LogDataPath, "/" and the file name.
                if (!Directory.Exists(Properties.Settings.Default.LogDataPath))
                {
                    Directory.CreateDirectory(Properties.Settings.Default.LogDataPath);
                }

                // An existing report and its check file are deleted together before writing. A
                // check file with no report next to it is left alone here and overwritten later by
                // XmlWriter.Create.
                if (File.Exists(Properties.Settings.Default.LogDataPath + "/ELTAFENFlight" + flightNumber + ".xml"))
                {
                    File.Delete(Properties.Settings.Default.LogDataPath + "/ELTAFENFlight" + flightNumber + ".xml");
                    File.Delete(Properties.Settings.Default.LogDataPath + "/checkELTAFEN" + flightNumber + ".xml");
                }
                XmlWriter writer = XmlWriter.Create(Properties.Settings.Default.LogDataPath + "/ELTAFENFlight" + flightNumber + ".xml", settings);
                writer.WriteStartDocument();
                writer.WriteStartElement("ELTAFENReportData");
                writer.WriteStartElement("EngineType");
                writer.WriteValue((((CFlight)flight).EngineType));
                writer.WriteEndElement();
                writer.WriteStartElement("EngineCount");
                writer.WriteValue((((CFlight)flight).EngineCount));
                writer.WriteEndElement();
                writer.WriteStartElement("Callsign");
                writer.WriteValue(((CFlight)flight).SessionData[VALREFENConstants.Callsign]);
                writer.WriteEndElement();
                writer.WriteStartElement("IdFlight");
                writer.WriteValue(((CFlight)flight).SessionData[VALREFENConstants.IdFlight]);
                writer.WriteEndElement();
                writer.WriteStartElement("AircraftSimName");
                writer.WriteValue(((CFlight)flight).AircraftSimName);
                writer.WriteEndElement();
                writer.WriteStartElement("DispatchDate");
                writer.WriteValue(((CFlight)flight).SessionData[VALREFENConstants.DispatchDate]);
                writer.WriteEndElement();
                writer.WriteStartElement("TotalFuelPlanned");
                writer.WriteValue(((CFlight)flight).SessionData[VALREFENConstants.TotalFuel]);
                writer.WriteEndElement();
                writer.WriteStartElement("IdTrack");
                writer.WriteValue(((CFlight)flight).SessionData[VALREFENConstants.IdTrack]);
                writer.WriteEndElement();
                writer.WriteStartElement("IdAereo");
                writer.WriteValue(((CFlight)flight).SessionData[VALREFENConstants.IdAereo]);
                writer.WriteEndElement();
                writer.WriteStartElement("IdCompany");
                writer.WriteValue(((CFlight)flight).SessionData[VALREFENConstants.IdCompany]);
                writer.WriteEndElement();
                writer.WriteStartElement("NetworkType");
                writer.WriteValue(((CFlight)flight).SessionData[VALREFENConstants.NetworkType]);
                writer.WriteEndElement();
                writer.WriteStartElement("FlightType");
                writer.WriteValue(((CFlight)flight).SessionData[VALREFENConstants.FlightType]);
                writer.WriteEndElement();
                writer.WriteStartElement("ETE");
                writer.WriteValue(((CFlight)flight).SessionData[VALREFENConstants.ETE]);
                writer.WriteEndElement();
                writer.WriteStartElement("CostIndex");
                writer.WriteValue(((CFlight)flight).SessionData[VALREFENConstants.CostIndex]);
                writer.WriteEndElement();
                writer.WriteStartElement("TORA");
                writer.WriteValue(((CFlight)flight).SessionData[VALREFENConstants.TORA]);
                writer.WriteEndElement();
                writer.WriteStartElement("TripFuel");
                writer.WriteValue(((CFlight)flight).SessionData[VALREFENConstants.TripFuel]);
                writer.WriteEndElement();

                writer.WriteStartElement("OffBlockTime");
                writer.WriteValue(((CFlight)flight).OffBlockTime);
                writer.WriteEndElement();
                writer.WriteStartElement("OnBlockTime");
                writer.WriteValue(((CFlight)flight).OnBlockTime);
                writer.WriteEndElement();

                // Takeoff engine figures exist only for these three classes, so twin propeller,
                // helicopter and turboprop reports carry no takeoff engine element.
                switch (flight)
                {
                    case CFlight2EngineJet:
                        writer.WriteStartElement("TakeoffN1Engine1");
                        writer.WriteValue(((CFlight2EngineJet)flight).TakeoffN1Engine1);
                        writer.WriteEndElement();
                        writer.WriteStartElement("TakeoffN1Engine2");
                        writer.WriteValue(((CFlight2EngineJet)flight).TakeoffN1Engine2);
                        writer.WriteEndElement();
                        break;
                    case CFlight1EngineJet:
                        writer.WriteStartElement("TakeoffN1Engine1");
                        writer.WriteValue(((CFlight1EngineJet)flight).TakeoffN1Engine1);
                        writer.WriteEndElement();
                        break;
                    case CFlight1EnginePropeller:
                        writer.WriteStartElement("Propeller1TakeoffRPM");
                        writer.WriteValue(((CFlight1EnginePropeller)flight).Propeller1TakeoffRPM);
                        writer.WriteEndElement();
                        writer.WriteStartElement("Propeller1TakeoffTorque");
                        writer.WriteValue(((CFlight1EnginePropeller)flight).Propeller1TakeoffTorque);
                        writer.WriteEndElement();
                        break;
                }

                writer.WriteStartElement("FuelConsumption");
                writer.WriteValue(((CFlight)flight).FuelConsumption);
                writer.WriteEndElement();
                writer.WriteStartElement("IsOnline");
                writer.WriteValue(((CFlight)flight).FlightIsOnline);
                writer.WriteEndElement();
                writer.WriteStartElement("VSpeedMax");
                writer.WriteValue(((CFlight)flight).VerticalSpeedMax);
                writer.WriteEndElement();
                writer.WriteStartElement("VSpeedMin");
                writer.WriteValue(((CFlight)flight).VerticalSpeedMin);
                writer.WriteEndElement();
                writer.WriteStartElement("MaxGForce");
                writer.WriteValue(((CFlight)flight).ForceGMax);
                writer.WriteEndElement();
                writer.WriteStartElement("MinGForce");
                writer.WriteValue(((CFlight)flight).ForceGMin);
                writer.WriteEndElement();
                writer.WriteStartElement("TouchDownGForce");
                writer.WriteValue(((CFlight)flight).TouchDownGForce);
                writer.WriteEndElement();
                writer.WriteStartElement("TakeOffWindSpeed");
                writer.WriteValue(((CFlight)flight).TakeoffWindSpeed);
                writer.WriteEndElement();
                writer.WriteStartElement("TakeOffWindDirection");
                writer.WriteValue(((CFlight)flight).TakeoffWindDegrees);
                writer.WriteEndElement();
                writer.WriteStartElement("ZeroFuelWeight");
                writer.WriteValue(((CFlight)flight).ZeroFuelWeight);
                writer.WriteEndElement();
                writer.WriteStartElement("LandingVSpeed");
                writer.WriteValue(((CFlight)flight).LandingVSpeed);
                writer.WriteEndElement();
                writer.WriteStartElement("LandingVisibility");
                writer.WriteValue(((CFlight)flight).LandingVisibility);
                writer.WriteEndElement();
                writer.WriteStartElement("Distance");
                writer.WriteValue(((CFlight)flight).Distance);
                writer.WriteEndElement();
                writer.WriteStartElement("FuelRatio");
                writer.WriteValue(((CFlight)flight).FuelRatio);
                writer.WriteEndElement();
                writer.WriteStartElement("FuelBurnFactor");
                writer.WriteValue(((CFlight)flight).FuelBurnFactor);
                writer.WriteEndElement();
                writer.WriteStartElement("LandingWindSpeed");
                writer.WriteValue(((CFlight)flight).LandingWindSpeed);
                writer.WriteEndElement();
                writer.WriteStartElement("LandingWindDirection");
                writer.WriteValue(((CFlight)flight).LandingWindDegrees);
                writer.WriteEndElement();
                writer.WriteStartElement("LandingBearing");
                writer.WriteValue(((CFlight)flight).LandingBearing);
                writer.WriteEndElement();
                writer.WriteStartElement("TakeoffBearing");
                writer.WriteValue(((CFlight)flight).TakeoffBearing);
                writer.WriteEndElement();
                writer.WriteStartElement("ExcessiveAoB");
                writer.WriteValue(Convert.ToInt32(((CFlight)flight).CountExcessiveBankAngle));
                writer.WriteEndElement();
                writer.WriteStartElement("ExcessivePitchAngle");
                writer.WriteValue(Convert.ToInt32(((CFlight)flight).CountExcessivePitchAngle));
                writer.WriteEndElement();
                writer.WriteStartElement("OverspeedTime");
                writer.WriteValue(Convert.ToInt32(((CFlight)flight).CountOverSpeedSeconds));
                writer.WriteEndElement();
                writer.WriteStartElement("ExcessiveGTime");
                writer.WriteValue(Convert.ToInt32(((CFlight)flight).CountExcessiveGSeconds));
                writer.WriteEndElement();
                writer.WriteStartElement("ExcessiveVSpeedTime");
                writer.WriteValue(Convert.ToInt32(((CFlight)flight).CountExcessiveVSpeedSeconds));
                writer.WriteEndElement();
                writer.WriteStartElement("TakeOffFuel");
                writer.WriteValue(((CFlight)flight).TkofFuel);
                writer.WriteEndElement();
                writer.WriteStartElement("LandingFuel");
                writer.WriteValue(((CFlight)flight).LdgFuel);
                writer.WriteEndElement();

                // Engine maxima follow the same three-class split as the takeoff figures above.
                switch (flight)
                {
                    case CFlight2EngineJet:
                        writer.WriteStartElement("Engine1MaxN1");
                        writer.WriteValue(((CFlight2EngineJet)flight).PercentN1Engine1Max);
                        writer.WriteEndElement();
                        writer.WriteStartElement("Engine2MaxN1");
                        writer.WriteValue(((CFlight2EngineJet)flight).PercentN1Engine2Max);
                        writer.WriteEndElement();
                        break;
                    case CFlight1EngineJet:
                        writer.WriteStartElement("Engine1MaxN1");
                        writer.WriteValue(((CFlight1EngineJet)flight).PercentN1Engine1Max);
                        writer.WriteEndElement();
                        break;
                    case CFlight1EnginePropeller:
                        writer.WriteStartElement("Propeller1MaxRPM");
                        writer.WriteValue(((CFlight1EnginePropeller)flight).Propeller1MaxRPM);
                        writer.WriteEndElement();
                        writer.WriteStartElement("Propeller1MaxTorque");
                        writer.WriteValue(((CFlight1EnginePropeller)flight).Propeller1MaxTorque);
                        writer.WriteEndElement();
                        break;
                }

                writer.WriteStartElement("EngineWearSeconds");
                writer.WriteValue(Convert.ToInt32(((CFlight)flight).EngineWearSeconds));
                writer.WriteEndElement();
                writer.WriteStartElement("TakeoffSpeed");
                writer.WriteValue(((CFlight)flight).TkofSpeed);
                writer.WriteEndElement();
                writer.WriteStartElement("LandingSpeed");
                writer.WriteValue(((CFlight)flight).LdgSpeed);
                writer.WriteEndElement();
                writer.WriteStartElement("MaxIAS");
                writer.WriteValue(((CFlight)flight).MaxIAS);
                writer.WriteEndElement();
                writer.WriteStartElement("MaxMach");
                writer.WriteValue(((CFlight)flight).MaxMach);
                writer.WriteEndElement();
                writer.WriteStartElement("StallTime");
                writer.WriteValue(Convert.ToInt32(((CFlight)flight).StallTime));
                writer.WriteEndElement();
                writer.WriteStartElement("OffBlockFuel");
                writer.WriteValue(((CFlight)flight).OffBlockFuel);
                writer.WriteEndElement();
                writer.WriteStartElement("OnBlockFuel");
                writer.WriteValue(((CFlight)flight).OnBlockFuel);
                writer.WriteEndElement();
                writer.WriteStartElement("ApproachVSpeedAverage");
                writer.WriteValue(((CFlight)flight).ApproachVSpeedAverage);
                writer.WriteEndElement();
                writer.WriteStartElement("ApproachVSpeedVariance");
                writer.WriteValue(((CFlight)flight).ApproachVSpeedVariance);
                writer.WriteEndElement();
                writer.WriteStartElement("ApproachVSpeed1stAverage");
                writer.WriteValue(((CFlight)flight).ApproachVSpeed1stAverage);
                writer.WriteEndElement();
                writer.WriteStartElement("ApproachVSpeed1stVariance");
                writer.WriteValue(((CFlight)flight).ApproachVSpeed1stVariance);
                writer.WriteEndElement();
                writer.WriteStartElement("ApproachAngle1stSegment");
                // Double.Equals, unlike ==, treats NaN as equal to NaN, so this test catches the
                // NaN angle from a one-sample band and writes 0 in its place.
                if (!((CFlight)flight).ApproachAngle1stSegment.Equals(double.NaN))
                {
                    writer.WriteValue(((CFlight)flight).ApproachAngle1stSegment);
                }
                else
                {
                    writer.WriteValue(0);
                }
                writer.WriteEndElement();
                writer.WriteStartElement("ApproachVSpeed2ndAverage");
                writer.WriteValue(((CFlight)flight).ApproachVSpeed2ndAverage);
                writer.WriteEndElement();
                writer.WriteStartElement("ApproachVSpeed2ndVariance");
                writer.WriteValue(((CFlight)flight).ApproachVSpeed2ndVariance);
                writer.WriteEndElement();
                writer.WriteStartElement("ApproachAngle2ndSegment");
                if (!((CFlight)flight).ApproachAngle2ndSegment.Equals(double.NaN))
                {
                    writer.WriteValue(((CFlight)flight).ApproachAngle2ndSegment);
                }
                else
                {
                    writer.WriteValue(0);
                }
                writer.WriteEndElement();
                writer.WriteStartElement("ApproachVSpeed3rdAverage");
                writer.WriteValue(((CFlight)flight).ApproachVSpeed3rdAverage);
                writer.WriteEndElement();
                writer.WriteStartElement("ApproachVSpeed3rdVariance");
                writer.WriteValue(((CFlight)flight).ApproachVSpeed3rdVariance);
                writer.WriteEndElement();
                writer.WriteStartElement("ApproachAngle3rdSegment");
                if (!((CFlight)flight).ApproachAngle3rdSegment.Equals(double.NaN))
                {
                    writer.WriteValue(((CFlight)flight).ApproachAngle3rdSegment);
                }
                else
                {
                    writer.WriteValue(0);
                }
                writer.WriteEndElement();
                writer.WriteStartElement("DepartedAirport");
                writer.WriteValue(((CFlight)flight).DepartureAirportICAO);
                writer.WriteEndElement();
                writer.WriteStartElement("ArrivedAirport");
                writer.WriteValue(((CFlight)flight).ArrivalAirportICAO);
                writer.WriteEndElement();
                writer.WriteStartElement("VALREFENVersion");
                // Application.ProductVersion stamps the report with the version of the running
                // program.
                writer.WriteValue(System.Windows.Forms.Application.ProductVersion);
                writer.WriteEndElement();
                writer.WriteStartElement("OnlineNetwork");
                writer.WriteValue(NetworkDetector.NetworkOnline);
                writer.WriteEndElement();
                writer.WriteStartElement("FlightSimPlatform");
                writer.WriteValue(((CFlight)flight).SimRunning);
                writer.WriteEndElement();
                writer.WriteStartElement("DepartureGate");
                writer.WriteValue(((CFlight)flight).DepartureGate);
                writer.WriteEndElement();
                writer.WriteStartElement("DepartureRunway");
                writer.WriteValue(((CFlight)flight).DepartureRunway);
                writer.WriteEndElement();
                writer.WriteStartElement("DepartureRunwayLength");
                writer.WriteValue(((CFlight)flight).DepartureRunwayLength);
                writer.WriteEndElement();
                writer.WriteStartElement("ArrivalRunway");
                writer.WriteValue(((CFlight)flight).ArrivalRunway);
                writer.WriteEndElement();
                writer.WriteStartElement("ArrivalRunwayLength");
                writer.WriteValue(((CFlight)flight).ArrivalRunwayLength);
                writer.WriteEndElement();
                writer.WriteStartElement("ArrivalGate");
                writer.WriteValue(((CFlight)flight).ArrivalGate);
                writer.WriteEndElement();
                writer.WriteStartElement("ArrivalGateAssigned");
                writer.WriteValue(((CFlight)flight).ArrivalGateAssigned);
                writer.WriteEndElement();
                writer.WriteStartElement("DiversionAirportICAO");
                writer.WriteValue(((CFlight)flight).DiversionAirportICAO);
                writer.WriteEndElement();

                writer.WriteEndElement();
                writer.WriteEndDocument();
                // The report writer is flushed and closed here, before the file is hashed, so the
                // hash covers the complete output.
                writer.Flush();
                writer.Close();

                // BitConverter.ToString writes the 16 digest bytes as uppercase hex pairs joined
                // by hyphens, such as 0A-1B-2C.
                MD5CryptoServiceProvider md5 = new();
                // The report is reopened for reading only after its writer has closed; this stream
                // is closed at the end of the try.
                FileStream flightData = File.OpenRead(Properties.Settings.Default.LogDataPath + "/ELTAFENFlight" + flightNumber + ".xml");
                string hash = BitConverter.ToString(md5.ComputeHash(flightData));

                writer = XmlWriter.Create(Properties.Settings.Default.LogDataPath + "/checkELTAFEN" + flightNumber + ".xml", settings);
                writer.WriteStartDocument();
                writer.WriteStartElement("CheckFile");
                writer.WriteStartElement("ELTAFENReportDataMD5Hash");
                // FileReference holds the full report path and FlightNumber the formatted number,
                // and the element text is the hash itself.
                writer.WriteStartAttribute("FileReference");
                writer.WriteValue(Properties.Settings.Default.LogDataPath + "/ELTAFENFlight" + flightNumber + ".xml");
                writer.WriteEndAttribute();
                writer.WriteStartAttribute("FlightNumber");
                writer.WriteValue(flightNumber);
                writer.WriteEndAttribute();
                writer.WriteValue(hash);
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.Flush();
                writer.Close();
                flightData.Close();
            }
            catch (Exception e)
            {
                VALREFENLogger.AppendToLogFile("ERROR: " + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType?.ToString() + ": " + System.Reflection.MethodBase.GetCurrentMethod().Name + "\r" + e.Message +
                    "\r" + e.StackTrace);
                System.Windows.Forms.MessageBox.Show("Problemi con l'invio del report, assicurati di avere i" +
                    " diritti di scrittura nella cartella dei log di VALREFEN. Clicca su Preferenze->Log Directory inserendo una nuova cartella e prova a reinviare il report",
                    "Errore di scrittura del report di volo.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Reduces one band's samples to three values: glide angle in degrees, mean vertical speed,
        /// and the sample standard deviation of vertical speed, which callers store as variance.
        /// Any exception, such as from an empty list, returns 0, 0, 0.
        /// </summary>
        private static List<double> CalculateApproachValues(List<ApproachValues> parameterList)
        {
            List<double> verticalSpeedList = new();
            List<double> groundSpeedList = new();
            List<double> altitudeList = new();

            try
            {
                foreach (ApproachValues app in parameterList)
                {
                    verticalSpeedList.Add(app.VerticalSpeed);
                    groundSpeedList.Add(app.GroundSpeed);
                    altitudeList.Add(app.Altitude);
                }

                // Drops vertical speeds strictly between the lower and upper stability thresholds,
                // so only samples at or beyond them enter the mean and spread; if none remain,
                // Average throws and the result is all zeros.
                verticalSpeedList.RemoveAll((double x) => x.CompareTo(VALREFENConstants.StabilityThresholdVertSpeedUpper).Equals(-1) && x.CompareTo(VALREFENConstants.StabilityThresholdVertSpeedLower).Equals(1));

                // Height lost over the band, first sample minus last, divided by 6000; the log
                // reports the quotient in NM.
                double verticalSegment = (parameterList.First().Altitude - parameterList.Last().Altitude) / (double)6000;
                double avgGroundSpeed = groundSpeedList.Average();
                DateTime initialTiming = parameterList.First().Timing;
                // Horizontal distance is mean ground speed times elapsed hours. Example: 3000 to
                // 1500 gives 0.25, and 140 over 0.05 hours gives 7, so the angle is atan(0.25 /
                // 7), about 2.05 degrees.
                double totalTimingHours = (parameterList.Last().Timing - initialTiming).TotalHours;

                double horizontalSegment = avgGroundSpeed * totalTimingHours;
                // With a single sample both segments are 0, so 0/0 makes the angle NaN;
                // WriteXmlReport writes 0 for it.
                double appAngle = (Math.Atan(verticalSegment / horizontalSegment)) * 180 / Math.PI;
                VALREFENLogger.AppendToLogFile("INFO: Approach evaluation. Approach angle of the first approach segment: " + appAngle + "°. Flown Altitude: " + verticalSegment +
                    "NM. Distance: " + horizontalSegment + "NM. Elapsed Time: " + totalTimingHours + "hrs. Groundspeed: " + avgGroundSpeed + "kts");
                double avg1st = verticalSpeedList.Average();
                double sumOfSqrt1st = verticalSpeedList.Sum(v => (v - avg1st) * (v - avg1st));
                double count1st = verticalSpeedList.Count - 1;
                // Divides by n - 1 and takes the square root; with fewer than two samples kept,
                // the spread is -1. Example: -700 and -800 give a mean of -750 and sqrt(5000),
                // about 70.7.
                double variance1st = count1st > 0 ? Math.Sqrt(sumOfSqrt1st / count1st) : -1;

                return new List<double> { appAngle, avg1st, variance1st };
            }
            catch (Exception)
            {
                return new List<double> { 0, 0, 0 };
            }
        }
    }
}
