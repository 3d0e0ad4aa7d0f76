/*
 * Holds the state of one tracked flight: values read through FSUIPC offsets, values and counters
 * written by the Utils checks, and a positional session array that supplies the flight id,
 * callsign, engine data and thresholds. Each aircraft subclass pairs a static CheckAircraftType
 * test on engine count and type with its own engine offsets and an EngineIsShutdown rule.
 * CheckFlightstatus processes the offset groups the aircraft needs and then runs the shared
 * checks. SetAircraftPosition sends the latest position to the flight report service. Most members
 * read SessionData, so it must be set before they are used.
 */
using System;
using System.Collections.Generic;
using VALREFEN.Utility;

namespace VALREFEN.AircraftType
{
    public class CFlight
    {
        public bool ForceShutdown;

        /// <summary>
        /// Every subclass constructor stores its offsets argument here; CheckFlightstatus passes it
        /// to the Utils checks and SetAircraftPosition reads the position from it.
        /// </summary>
        protected COffsetAircraft AircraftOffsets { get; set; }

        //Flight Members

        public string AircraftSimName { get; set; }

        public double PlayerLatitude { get; set; }
        public double PlayerLongitude { get; set; }

        public string DepartureAirportICAO { get; set; }
        public string ArrivalAirportICAO { get; set; }
        public string DiversionAirportICAO { get; set; }
        public string SimRunning { get; set; }
        public string DepartureGate { get; set; }
        public string DepartureRunway { get; set; }
        public double DepartureRunwayLength { get; set; }
        public string ArrivalGate { get; set; }
        public string ArrivalGateAssigned { get; set; }
        public string ArrivalRunway { get; set; }
        public double ArrivalRunwayLength { get; set; }

        public string GearStatus { get; set; }

        public double MaxMach { get; set; }

        public bool ActualOnlineStatus { get; set; }

        public int LdgSpeed { get; set; }

        public int TkofSpeed { get; set; }

        public int Distance { get; set; }

        public double ForceGMax { get; set; }

        public double ForceGMin { get; set; }

        public int FuelConsumption { get; set; }

        public bool IsInitialized { get; set; }

        public int LandingBearing { get; set; }
        public bool LandingLights { get; set; }
        public string CloudLayerType { get; set; }
        public int LandingCeiling { get; set; }
        public int LandingVisibility { get; set; }
        public int LandingVSpeed { get; set; }
        public int LandingWindDegrees { get; set; }
        public int LandingWindSpeed { get; set; }
        public int MaxIAS { get; set; }

        public DateTime ScheduledTimeOfDeparture { get; set; }
        public DateTime OffBlockTime { get; set; }
        public DateTime OnBlockTime { get; set; }
        public int OffBlockFuel { get; set; }
        public int TkofFuel { get; set; }
        public int LdgFuel { get; set; }
        public int OnBlockFuel { get; set; }
        public int TakeoffBearing { get; set; }
        public int TakeoffWindDegrees { get; set; }
        public int TakeoffWindSpeed { get; set; }

        public double TouchDownGForce { get; set; }

        public int VerticalSpeedMax { get; set; }

        public int VerticalSpeedMin { get; set; }

        public int BankAngleMax { get; set; }

        public int PitchAngleMax { get; set; }

        public double ZeroFuelWeight { get; set; }

        public int ApproachVSpeedAverage { get; set; }
        public int ApproachVSpeedVariance { get; set; }
        public int ApproachVSpeed1stAverage { get; set; }
        public int ApproachVSpeed1stVariance { get; set; }
        public int ApproachVSpeed2ndAverage { get; set; }
        public int ApproachVSpeed2ndVariance { get; set; }
        public int ApproachVSpeed3rdAverage { get; set; }
        public int ApproachVSpeed3rdVariance { get; set; }
        public double ApproachAngle1stSegment { get; set; }
        public double ApproachAngle2ndSegment { get; set; }
        public double ApproachAngle3rdSegment { get; set; }

        public int LandingGearStatus { get; set; }
        public int EngineStatus { get; set; }
        public int AirframeStatus { get; set; }
        public int ElectricalStatus { get; set; }
        public int HydraulicStatus { get; set; }
        public int OverallStatus { get; set; }

        /// <summary>
        /// First set in each subclass constructor and refreshed from the engine offsets' IsOnline
        /// every time that subclass's EngineIsShutdown runs.
        /// </summary>
        public bool FlightIsOnline { get; set; }

        //Session Members

        public int IDFlight
        {
            get
            {
                // Returns 0 when no array is set, and also when the slot holds null, since
                // Convert.ToInt32 maps null to 0; a value that does not convert to an int throws.
                if (SessionData != null)
                {
                    return Convert.ToInt32(SessionData[VALREFENConstants.IdFlight]);
                }

                return 0;
            }
        }

        public string Callsign
        {
            get
            {
                // Returns an empty string when no array is set, but a null slot throws on
                // ToString.
                if (SessionData != null)
                {
                    return SessionData[VALREFENConstants.Callsign].ToString();
                }

                return "";
            }
        }

        public double FuelRatio { get; set; }

        public double FuelBurnFactor { get; set; }

        public int EngineCount
        {
            get
            {
                // Unlike IDFlight this has no null check, so reading it with SessionData null, as
                // after Dispose, throws NullReferenceException.
                return (Convert.ToInt32(SessionData[VALREFENConstants.EngineCount]));
            }
        }

        public string EngineType
        {
            get
            {
                // Each subclass's CheckAircraftType compares this by exact, case-sensitive match,
                // so a value of "jet" selects no type.
                return (SessionData[VALREFENConstants.EngineType].ToString());
            }
        }

        public FlightStatus FlightPhase { get; set; }

        /// <summary>
        /// Some properties below read fixed indexes up to 46, so the array needs at least 47
        /// entries before VatsimCID is read, or an IndexOutOfRangeException follows.
        /// </summary>
        public object[] SessionData { get; set; }

        // Safety Factor Members

        public double CountOverSpeedSeconds { get; set; }

        public double CountExcessiveGSeconds { get; set; }

        public bool PreviousOnlineStatus { get; set; }

        public int NumOfDisconnect { get; set; }

        public double CountExcessiveVSpeedSeconds { get; set; }

        public double CountExcessiveBankAngle { get; set; }

        public double CountExcessivePitchAngle { get; set; }

        public double EngineWearSeconds { get; set; }

        public double StallTime { get; set; }

        public int SafetyEngineTreshold
        {
            get
            {
                // Like the other indexed thresholds here it has no null or length guard, so a
                // missing or short session array throws.
                return Convert.ToInt32(SessionData[28]);
            }
        }

        public int MaxVSpeedTreshold
        {
            get
            {
                return Convert.ToInt32(SessionData[29]);
            }
        }

        public int MinVSpeedThreshold
        {
            get
            {
                return Convert.ToInt32(SessionData[30]);
            }
        }

        public double MaxGTreshold
        {
            get
            {
                return Convert.ToDouble(SessionData[31]);
            }
        }

        public double MinGTreshold
        {
            get
            {
                return Convert.ToDouble(SessionData[32]);
            }
        }

        public int AirportAltitude
        {
            get
            {
                return Convert.ToInt32(SessionData[42]);
            }
        }

        public int XCheckSpeed
        {
            get
            {
                return Convert.ToInt32(SessionData[43]);
            }
        }

        public string IvaoVID
        {
            get
            {
                // ToString throws on a null slot, so this slot must hold a value even when empty.
                return SessionData[45].ToString();
            }
        }

        public string VatsimCID
        {
            get
            {
                return SessionData[46].ToString();
            }
        }

        /// <summary>
        /// Every subclass constructor here calls this one implicitly, so each typed flight starts
        /// with these zeroed counters and both ICAO codes set to "Not Detected" before its own body
        /// runs.
        /// </summary>
        public CFlight()
        {
            CountOverSpeedSeconds = 0;
            CountExcessiveGSeconds = 0;
            CountExcessiveVSpeedSeconds = 0;
            EngineWearSeconds = 0;
            StallTime = 0;
            NumOfDisconnect = 0;
            PreviousOnlineStatus = false;
            DepartureAirportICAO = "Not Detected";
            ArrivalAirportICAO = "Not Detected";
        }

        /// <summary>
        /// Stores only the array: the ICAO codes stay null and AircraftOffsets stays unset, so
        /// SetAircraftPosition on such an instance ends in its logged exception path.
        /// </summary>
        public CFlight(object[] sessionData)
        {
            SessionData = sessionData;
        }

        public void CheckFlightstatus()
        {
            // These groups are processed on every status check for any aircraft; the engine group
            // is appended below.
            List<string> commonOffsetProcess = new List<string>
            {
                "NetworkStatus",
                "Flight Parameters",
                "Gear",
                "Weather"
            };

            // Type patterns pick the engine offset group; the turboprop takes JetEngines because
            // its N1 offsets are declared in that group. The base class and any other type add no
            // engine group, so their engine values are not refreshed here.
            switch (this)
            {
                case CFlight1EngineJet _:
                    commonOffsetProcess.Add("JetEngines");
                    break;
                case CFlight1EngineJetHeli _:
                    commonOffsetProcess.Add("JetEngines");
                    break;
                case CFlight2EngineJet _:
                    commonOffsetProcess.Add("JetEngines");
                    break;
                case CFlight1EnginePropeller _:
                    commonOffsetProcess.Add("PropEngines");
                    break;
                case CFlight2EnginePropeller _:
                    commonOffsetProcess.Add("PropEngines");
                    break;
                case CFlight2EngineTurboProp _:
                    commonOffsetProcess.Add("JetEngines");
                    break;
            }

            // Processing comes first so the two checks below read values fetched in this same
            // call.
            FSUIPC.FSUIPCConnection.Process(commonOffsetProcess);
            Utils.CheckFlightParameters(this, AircraftOffsets);
            Utils.FlightMachineState(this, AircraftOffsets);
            // SimRunning is replaced on each check; if SessionData has been cleared, IDFlight
            // passes 0 here.
            SimRunning = Utility.SimDetector.RunningSim(IDFlight);
        }

        public void SetAircraftPosition()
        {
            // The position group is fetched before the client exists, so a failure here reaches
            // the caller with no client to release.
            FSUIPC.FSUIPCConnection.Process("Aircraft Position");

            SendFlightReport.SendFlightReportClient sendFlightReport = new SendFlightReport.SendFlightReportClient();
            // This client has only a parameterless constructor, so the report endpoint is assigned
            // after construction and before the first call.
            sendFlightReport.Endpoint.Address = VALREFENEndPoints.endpointAddressSendFlight;

            try
            {
                // Any exception from the id conversion, a null AircraftOffsets or the service call
                // is logged rather than rethrown, so a failed report does not stop the caller.
                sendFlightReport.SetAircraftPosition(Convert.ToInt32(SessionData[VALREFENConstants.IdFlight]), AircraftOffsets.PlayerLatitude,
                    AircraftOffsets.PlayerLongitude,
                    AircraftOffsets.HeadingTrue, AircraftOffsets.Altitude);
            }
            catch (Exception ex)
            {
                // The entry names the declaring type and method through reflection, followed by
                // the message and stack trace, separated by carriage returns.
                Utility.VALREFENLogger.AppendToLogFile("FSUIPC ERROR: " + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType +
                                                  ": " + System.Reflection.MethodBase.GetCurrentMethod().Name + "\r" + ex.Message +
                                                  "\r" + ex.StackTrace);
            }
            finally
            {
                // Close runs even after a failure; a faulted channel is aborted, as Close would throw.
                Utils.Release(sendFlightReport);
            }
        }

        /// <summary>
        /// Every subclass here overrides this, so only a plain CFlight throws NotSupportedException
        /// from it.
        /// </summary>
        public virtual bool EngineIsShutdown()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Of the subclasses here only CFlight2EngineJet overrides this and the phase setters
        /// below; calling them on any other type throws NotSupportedException.
        /// </summary>
        public virtual void SetEngineStart()
        {
            throw new NotSupportedException();
        }

        public virtual void SetEngineStop()
        {
            throw new NotSupportedException();
        }

        public virtual void SetAircraftTaxi()
        {
            throw new NotSupportedException();
        }

        public virtual void SetAircraftTakeoff()
        {
            throw new NotSupportedException();
        }

        public virtual void SetAircraftFlight()
        {
            throw new NotSupportedException();
        }

        public virtual void SetAircraftApproach()
        {
            throw new NotSupportedException();
        }

        public virtual void SetAircraftLanding()
        {
            throw new NotSupportedException();
        }

        public virtual void SetAircraftRollout()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Drops only the session array; afterwards IDFlight returns 0 and Callsign an empty
        /// string, while the other session-backed properties throw NullReferenceException.
        /// </summary>
        public void Dispose()
        {
            SessionData = null;
        }
    }

    /// <summary>
    /// Selected when the session reports one engine of type "RotorJet"; it uses jet engine offsets
    /// and the same shutdown rule as the single jet.
    /// </summary>
    internal class CFlight1EngineJetHeli : CFlight
    {
        //Flight Members

        public double PercentN1Engine1Max { get; set; }

        public double TakeoffN1Engine1 { get; set; }

        public COffsetEngineJet offsetsSingleJetHeli = new COffsetEngineJet();

        /// <summary>
        /// The offsets argument becomes AircraftOffsets, the online flag comes from
        /// offsetsSingleJetHeli, and the flight starts in FlightStatus.Initialize.
        /// </summary>
        public CFlight1EngineJetHeli(object[] sessionData, COffsetEngineJet offsets)
        {
            AircraftOffsets = offsets;

            SessionData = sessionData;

            PercentN1Engine1Max = 0;

            FlightIsOnline = offsetsSingleJetHeli.IsOnline;
            FlightPhase = FlightStatus.Initialize;
        }

        public static bool CheckAircraftType(CFlight currentFlight)
        {
            // Both values must match exactly; this reads SessionData, so the array must already be
            // set.
            return currentFlight.EngineCount.Equals(1) && currentFlight.EngineType.Equals("RotorJet");
        }

        public override bool EngineIsShutdown()
        {
            FlightIsOnline = offsetsSingleJetHeli.IsOnline;

            // A free VFR flight counts as shut down at once, with no offsets read; for any other
            // flight type the offsets are processed and N1 is tested.
            if (!SessionData[VALREFENConstants.FlightType].Equals(VALREFENConstants.FreeFlightVFR))
            {
                FSUIPC.FSUIPCConnection.Process();
                // CompareTo gives -1 only when N1 is below MinN1Treshold, so a reading equal to
                // the threshold counts as running.
                if (offsetsSingleJetHeli.PercentN1Engine1.CompareTo(VALREFENConstants.MinN1Treshold).Equals(-1))
                {
                    return true;
                }

                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// Selected by two engines of type "Turboprop"; its engine readings are the N1 pair of
    /// COffsetEngineTurboProp.
    /// </summary>
    public class CFlight2EngineTurboProp : CFlight
    {
        //Flight Members

        public double PercentN1Engine1Max { get; set; }
        public double PercentN1Engine2Max { get; set; }
        public bool messagePosted;

        public double TakeoffN1Engine1 { get; set; }

        public double TakeoffN1Engine2 { get; set; }

        public COffsetEngineTurboProp offsetsTwinTurboProp = new COffsetEngineTurboProp();

        public CFlight2EngineTurboProp(object[] sessionData, COffsetEngineTurboProp offsets)
        {
            AircraftOffsets = offsets;

            SessionData = sessionData;

            PercentN1Engine1Max = 0;
            PercentN1Engine2Max = 0;

            FlightIsOnline = offsetsTwinTurboProp.IsOnline;
            FlightPhase = FlightStatus.Initialize;
        }

        public static bool CheckAircraftType(CFlight currentFlight)
        {
            return currentFlight.EngineCount.Equals(2) && currentFlight.EngineType.Equals("Turboprop");
        }

        public override bool EngineIsShutdown()
        {
            FlightIsOnline = offsetsTwinTurboProp.IsOnline;

            // Unlike the other rules here this one never calls Process, so it judges whatever N1
            // values were last fetched for its JetEngines offsets.
            if (!SessionData[VALREFENConstants.FlightType].Equals(VALREFENConstants.FreeFlightVFR))
            {
                // Either engine below 20 counts as shut down; the getters round to the nearest
                // int, so 19.5 reads as 20 and counts as running, while 19.4 reads as 19.
                if (offsetsTwinTurboProp.PercentN1Engine1.CompareTo(20).Equals(-1) ||
                    offsetsTwinTurboProp.PercentN1Engine2.CompareTo(20).Equals(-1))
                {
                    return true;
                }

                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// Selected by two engines of type "Piston"; a single "Piston" engine selects
    /// CFlight1EnginePropeller instead.
    /// </summary>
    internal class CFlight2EnginePropeller : CFlight
    {
        //Flight Members

        public double Propeller1MaxRPM { get; set; }

        public double Propeller1MaxTorque { get; set; }

        public double Propeller1TakeoffRPM { get; set; }

        public double Propeller1TakeoffTorque { get; set; }

        public double Propeller2MaxRPM { get; set; }

        public double Propeller2MaxTorque { get; set; }

        public double Propeller2TakeoffRPM { get; set; }

        public double Propeller2TakeoffTorque { get; set; }

        public COffsetEnginePropeller offsetsTwinPropeller = new COffsetEnginePropeller();

        public CFlight2EnginePropeller(object[] sessionData, COffsetEnginePropeller offsets)
        {
            AircraftOffsets = offsets;

            SessionData = sessionData;

            Propeller1MaxRPM = 0;
            Propeller1MaxTorque = 0;
            Propeller1TakeoffRPM = 0;
            Propeller1TakeoffTorque = 0;

            Propeller2MaxRPM = 0;
            Propeller2MaxTorque = 0;
            Propeller2TakeoffRPM = 0;
            Propeller2TakeoffTorque = 0;

            FlightIsOnline = offsetsTwinPropeller.IsOnline;
            FlightPhase = FlightStatus.Initialize;
        }

        public static bool CheckAircraftType(CFlight currentFlight)
        {
            return currentFlight.EngineCount.Equals(2) && currentFlight.EngineType.Equals("Piston");
        }

        public override bool EngineIsShutdown()
        {
            FlightIsOnline = offsetsTwinPropeller.IsOnline;

            if (!SessionData[VALREFENConstants.FlightType].Equals(VALREFENConstants.FreeFlightVFR))
            {
                FSUIPC.FSUIPCConnection.Process();
                // Both torques must be below 10, unlike the twin jet and turboprop, where one
                // engine below 20 N1 is enough: torques of 5 and 40 give false.
                if (offsetsTwinPropeller.Prop1TorquePercent.CompareTo(10).Equals(-1) &&
                    offsetsTwinPropeller.Prop2TorquePercent.CompareTo(10).Equals(-1))
                {
                    return true;
                }

                return false;
            }

            return true;
        }
    }

    internal class CFlight1EnginePropeller : CFlight
    {
        //Flight Members

        public double Propeller1MaxRPM { get; set; }

        public double Propeller1MaxTorque { get; set; }

        public double Propeller1TakeoffRPM { get; set; }

        public double Propeller1TakeoffTorque { get; set; }

        public COffsetEnginePropeller offsetsSinglePropeller = new COffsetEnginePropeller();

        public CFlight1EnginePropeller(object[] sessionData, COffsetEnginePropeller offsets)
        {
            AircraftOffsets = offsets;

            SessionData = sessionData;

            Propeller1MaxRPM = 0;
            Propeller1MaxTorque = 0;
            Propeller1TakeoffRPM = 0;
            Propeller1TakeoffTorque = 0;

            FlightIsOnline = offsetsSinglePropeller.IsOnline;
            FlightPhase = FlightStatus.Initialize;
        }

        public static bool CheckAircraftType(CFlight currentFlight)
        {
            return currentFlight.EngineCount.Equals(1) && currentFlight.EngineType.Equals("Piston");
        }

        public override bool EngineIsShutdown()
        {
            FlightIsOnline = offsetsSinglePropeller.IsOnline;

            if (!SessionData[VALREFENConstants.FlightType].Equals(VALREFENConstants.FreeFlightVFR))
            {
                FSUIPC.FSUIPCConnection.Process();
                // Torque below 10 counts as shut down: 9 gives true, 10 gives false.
                if (offsetsSinglePropeller.Prop1TorquePercent.CompareTo(10).Equals(-1))
                {
                    return true;
                }

                return false;
            }

            return true;
        }

    }

    /// <summary>
    /// Selected by one engine of type "Jet"; "RotorJet" goes to CFlight1EngineJetHeli instead.
    /// </summary>
    public class CFlight1EngineJet : CFlight
    {
        //Flight Members

        public double PercentN1Engine1Max { get; set; }

        public double TakeoffN1Engine1 { get; set; }

        public static bool CheckAircraftType(CFlight currentFlight)
        {
            return currentFlight.EngineCount.Equals(1) && currentFlight.EngineType.Equals("Jet");
        }

        public COffsetEngineJet offsetsSingleJet = new COffsetEngineJet();

        public CFlight1EngineJet(object[] sessionData, COffsetEngineJet offsets)
        {
            AircraftOffsets = offsets;

            SessionData = sessionData;

            PercentN1Engine1Max = 0;

            FlightIsOnline = offsetsSingleJet.IsOnline;
            FlightPhase = FlightStatus.Initialize;
        }

        public override bool EngineIsShutdown()
        {
            FlightIsOnline = offsetsSingleJet.IsOnline;

            if (!SessionData[VALREFENConstants.FlightType].Equals(VALREFENConstants.FreeFlightVFR))
            {
                FSUIPC.FSUIPCConnection.Process();
                // The single-engine jets compare against the shared MinN1Treshold constant, while
                // the twin jet and turboprop use a literal 20.
                if (offsetsSingleJet.PercentN1Engine1.CompareTo(VALREFENConstants.MinN1Treshold).Equals(-1))
                {
                    return true;
                }

                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// Selected by two engines of type "Jet"; it is the only type here that also overrides the
    /// phase setters, which write fixed values into the offsets for each flight phase.
    /// </summary>
    public class CFlight2EngineJet : CFlight
    {
        //Flight Members

        public double PercentN1Engine1Max { get; set; }
        public double PercentN1Engine2Max { get; set; }
        public bool messagePosted;

        public double TakeoffN1Engine1 { get; set; }

        public double TakeoffN1Engine2 { get; set; }

        public COffsetEngineJet offsetsTwinJet = new COffsetEngineJet();

        public CFlight2EngineJet(object[] sessionData, COffsetEngineJet offsets)
        {
            AircraftOffsets = offsets;

            SessionData = sessionData;

            PercentN1Engine1Max = 0;
            PercentN1Engine2Max = 0;

            FlightIsOnline = offsetsTwinJet.IsOnline;
            FlightPhase = FlightStatus.Initialize;
        }

        public override void SetEngineStart()
        {
            // N1 of 30 on both engines sits above the 20 that EngineIsShutdown tests, and the
            // aircraft is marked on the ground.
            offsetsTwinJet.PercentN1Engine1 = 30;
            offsetsTwinJet.PercentN1Engine2 = 30;

            AircraftOffsets.IsOnGround = 1;
            // Fuel on board becomes the session's total fuel plus 2000, so 10000 gives 12000.
            AircraftOffsets.ActualFuelOnBoardMass = Convert.ToInt32(SessionData[VALREFENConstants.TotalFuel]) + 2000;
        }

        public override void SetAircraftTaxi()
        {
            AircraftOffsets.IsOnGround = 1;
            AircraftOffsets.GroundSpeed = 10;
        }

        public override void SetAircraftTakeoff()
        {
            AircraftOffsets.IsOnGround = 0;
            offsetsTwinJet.PercentN1Engine1 = 92;
            offsetsTwinJet.PercentN1Engine2 = 92;
            AircraftOffsets.Airspeed = 140;
            // Burns five times the value in session slot 17, rounded by Convert.ToInt32: 30.5
            // gives 152.5, which rounds to the even 152.
            AircraftOffsets.ActualFuelOnBoardMass -= Convert.ToInt32(Convert.ToDouble(SessionData[17]) * 5);
            AircraftOffsets.RadioAltitude = 500;
        }

        public override void SetAircraftFlight()
        {
            AircraftOffsets.IsOnGround = 0;
            AircraftOffsets.Airspeed = 290;
            offsetsTwinJet.PercentN1Engine1 = 92;
            offsetsTwinJet.PercentN1Engine2 = 92;
        }

        public override void SetAircraftApproach()
        {
            AircraftOffsets.Altitude = 8000;
            AircraftOffsets.Altitude = 9000;
            AircraftOffsets.VerticalSpeed = -500;
        }

        public override void SetAircraftLanding()
        {
            AircraftOffsets.IsOnGround = 0;
            GearStatus = "Down";
            AircraftOffsets.Altitude = 1500;
            // This change is relative: RadioAltitude drops by 100 from its current value, so the
            // 500 left by SetAircraftTakeoff becomes 400.
            AircraftOffsets.RadioAltitude -= 100;
            // Burns slot 17 times the session's ETE value, so 30 and 120 remove 3600.
            AircraftOffsets.ActualFuelOnBoardMass -=
                Convert.ToInt32(Convert.ToDouble(SessionData[17]) * Convert.ToDouble(SessionData[VALREFENConstants.ETE]));
        }

        public override void SetAircraftRollout()
        {
            // A second burn of five times slot 17, the same amount as the takeoff burn.
            AircraftOffsets.ActualFuelOnBoardMass -= Convert.ToInt32(Convert.ToDouble(SessionData[17]) * 5);
            AircraftOffsets.TouchDownVSpeed = -250;
            AircraftOffsets.IsOnGround = 1;
            AircraftOffsets.Airspeed = 5;
            // N1 of 5 on both engines falls below the 20 that EngineIsShutdown tests.
            offsetsTwinJet.PercentN1Engine1 = 5;
            offsetsTwinJet.PercentN1Engine2 = 5;
        }

        public override void SetEngineStop()
        {
            offsetsTwinJet.PercentN1Engine1 = 0;
            offsetsTwinJet.PercentN1Engine2 = 0;

            // Reset All Safety Parameters;

            VerticalSpeedMax = 2500;
            VerticalSpeedMin = -2500;

            ForceGMax = 1;
            ForceGMin = 0;

            TouchDownGForce = 1;

            TakeoffWindSpeed = 10;
            TakeoffWindDegrees = 250;
            TakeoffBearing = 270;

            LandingVSpeed = -250;
            LandingVisibility = 900;
            LandingWindSpeed = 10;
            LandingWindDegrees = 300;
            LandingBearing = 320;

            // Only these three counts are zeroed; the bank, pitch, engine wear and stall totals
            // keep their values.
            CountExcessiveVSpeedSeconds = 0;
            CountExcessiveGSeconds = 0;
            CountOverSpeedSeconds = 0;
        }

        public static bool CheckAircraftType(CFlight currentFlight)
        {
            return currentFlight.EngineCount.Equals(2) && currentFlight.EngineType.Equals("Jet");
        }

        public override bool EngineIsShutdown()
        {
            // Processing runs before the VFR test, so this rule fetches offsets even for free VFR
            // flights, which it then reports as shut down.
            FSUIPC.FSUIPCConnection.Process();
            FlightIsOnline = offsetsTwinJet.IsOnline;

            if (!SessionData[VALREFENConstants.FlightType].Equals(VALREFENConstants.FreeFlightVFR))
            {
                // Either engine below 20 N1 counts as shut down: readings of 15 and 60 give true.
                if ((offsetsTwinJet.PercentN1Engine1.CompareTo(20).Equals(-1))
                    || (offsetsTwinJet.PercentN1Engine2.CompareTo(20).Equals(-1)))
                {
                    return true;
                }

                return false;
            }

            return true;
        }
    }

}
