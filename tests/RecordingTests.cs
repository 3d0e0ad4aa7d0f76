/*
 * Records a flight by writing simulator state with StandIns.Fly and calling
 * CFlight.CheckFlightstatus once per tick. It then checks phases, counters, telex messages and
 * report uploads, as seen in the calls the portal records. AtTheGate and ToInFlight bring a flight
 * to the gate and then into the air. Other tests go through the main window's buttons, and Cockpit
 * collects the text of the message boxes they open. Each Fly call rebuilds the whole state from
 * the sample, so offset lines from an earlier call are undone unless they are repeated.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.ServiceModel;
using FSUIPC;
using Newtonsoft.Json.Linq;
using VALREFEN.AircraftType;
using VALREFEN.Properties;
using VALREFEN.Utility;
using Xunit;

namespace VALREFEN.Tests
{
    /// <summary>
    /// The recording of the flight on the simulator stand-in, the ACARS telex on
    /// the way and the flight report at the end.
    /// </summary>
    [Collection("StandIns")]
    public class RecordingTests
    {
        /// <summary>
        /// Writing this line and ticking once moves a flight from Departure to Taxiing.
        /// </summary>
        private static readonly string[] Taxiing = { "0x02B4 int 337150" };
        /// <summary>
        /// Any later Fly call while airborne has to repeat these lines; ToInFlight adds its extra
        /// lines after them.
        /// </summary>
        private static readonly string[] Airborne = { "0x0366 short 0", "0x31E4 uint 11985244", "0x0570 long 3927312427008" };
        private readonly StandIns standIns;

        public RecordingTests(StandIns standIns)
        {
            this.standIns = standIns;
            standIns.Reset();
        }

        /// <summary>
        /// Loads the booked flight and records its first tick at the gate (Initialize to Departure).
        /// </summary>
        private static CFlight AtTheGate(Cockpit cockpit)
        {
            CFlight flight = cockpit.Load();
            // FSUIPCConnection is static and may still be open from the window or an earlier test.
            if (!FSUIPCConnection.IsOpen)
            {
                FSUIPCConnection.Open();
            }
            flight.CheckFlightstatus();
            return flight;
        }

        /// <summary>
        /// Taxi, take off and climb out to InFlight, then one tick at the given position; the
        /// further lines hold while airborne.
        /// </summary>
        private void ToInFlight(CFlight flight, double latitude, double longitude, params string[] airborne)
        {
            standIns.Fly(Taxiing);
            flight.CheckFlightstatus();
            // The airborne state takes two ticks before the phase reads InFlight, as the assertion
            // below requires.
            standIns.Fly(Airborne.Concat(airborne).ToArray());
            flight.CheckFlightstatus();
            flight.CheckFlightstatus();
            Assert.Equal(FlightStatus.InFlight, flight.FlightPhase);
            // The position is added only after InFlight is reached, so the checks made in flight
            // see this point.
            standIns.Fly(Airborne.Concat(airborne).Concat(StandIns.At(latitude, longitude)).ToArray());
            flight.CheckFlightstatus();
        }

        [Fact]
        public void Start_RecordsTheFlightUntilStopReleasesTheAircraft()
        {
            using Cockpit cockpit = new();
            CFlight flight = cockpit.Load();
            cockpit.Click("btnStart");

            // Start records on a timer, so the test pumps messages until the phase label changes.
            Assert.True(Cockpit.Pump(() => cockpit.Text("lblPhase") == "Departure", 10));
            Assert.Same(flight, NetworkDetector.CurrentFlight);
            // The status and position calls carry the loaded flight's number and the sample
            // state's position.
            Assert.NotNull(standIns.Call("SetFlightStatus 4242 3"));
            Assert.NotNull(standIns.Call("SetAircraftPosition 4242 41.79900 12.24500 160 15"));

            cockpit.Click("btnStop");
            Assert.NotNull(standIns.Call("MakeAircraftAvailable 15"));
            // The count taken right after Stop must not grow during 2.5 seconds of pumping, which
            // shows that the position timer has stopped.
            int positions = standIns.Calls.Count(c => c.StartsWith("SetAircraftPosition"));
            Cockpit.Pump(() => false, 2.5);
            Assert.Equal(positions, standIns.Calls.Count(c => c.StartsWith("SetAircraftPosition")));
        }

        [Fact]
        public void Start_WithoutSimulator_SaysSo()
        {
            // Without the state file, Process throws; the assertion confirms this before the
            // window opens.
            File.Delete(standIns.StateFile);
            Assert.Throws<FSUIPCException>(() => FSUIPCConnection.Process());
            using Cockpit cockpit = new();
            cockpit.Load();
            cockpit.Click("btnStart");

            Assert.StartsWith("Simulatore non trovato", cockpit.Messages.Single());
        }

        [Fact]
        public void Start_AwayFromTheDepartureAirport_StopsWithAMessage()
        {
            // The state is written before the window loads, so Start sees a point away from LIRF.
            standIns.Fly(StandIns.At(45.6280, 8.7150));
            using Cockpit cockpit = new();
            cockpit.Load();
            cockpit.Click("btnStart");

            Assert.True(Cockpit.Pump(() => cockpit.Messages.Any(), 10));
            Assert.Equal("L'aereo non si trova all'aeroporto di partenza LIRF: registrazione interrotta.", cockpit.Messages.Single());
            Assert.True(Cockpit.Pump(() => cockpit.Text("lblPhase") == "Error", 5));
        }

        [Fact]
        public void Takeoff_NorthboundWithEasterlyVariation_WrapsTheBearing()
        {
            using Cockpit cockpit = new();
            CFlight flight = AtTheGate(cockpit);
            // The extra lines give a northbound take-off, and the expected 359 shows the bearing
            // kept below 360.
            ToInFlight(flight, 41.7990, 12.2450, "0x0580 uint 23860929", "0x02A0 short 546");

            Assert.Equal(359, flight.TakeoffBearing);
        }

        [Fact]
        public void ExcessiveG_CountsOnlyBeyondTheSessionsFractionalLimit()
        {
            // The session limit is set in the portal's flight data before loading, so the loaded
            // flight reads it.
            standIns.Portal.Data.Pilots[0].Flights[0]["31 MaxGTreshold"] = new JValue(2.5);
            using Cockpit cockpit = new();
            CFlight flight = AtTheGate(cockpit);
            // The first airborne value adds nothing to the count.
            ToInFlight(flight, 41.7990, 12.2450, "0x11BA short 1438");
            Assert.Equal(0, flight.CountExcessiveGSeconds);
            // One tick with this value beyond the limit adds one second.
            standIns.Fly(Airborne.Append("0x11BA short 1625").ToArray());
            flight.CheckFlightstatus();

            Assert.Equal(1, flight.CountExcessiveGSeconds);
        }

        [Fact]
        public void Departure_GateListUnreachable_GoesOnRecording()
        {
            EndpointAddress address = VALREFENEndPoints.endpointELTAFENAirports;
            // Nothing answers on port 9, so the gate list request fails. The endpoint is static,
            // so finally puts it back for later tests.
            VALREFENEndPoints.endpointELTAFENAirports = new EndpointAddress("http://127.0.0.1:9/ELTAFENAirportOptions.xml");
            try
            {
                using Cockpit cockpit = new();
                CFlight flight = AtTheGate(cockpit);
                // Half a second lets the failing gate list request run before taxiing.
                Cockpit.Pump(() => false, 0.5);
                standIns.Fly(Taxiing);
                flight.CheckFlightstatus();

                Assert.Equal(FlightStatus.Taxiing, flight.FlightPhase);
            }
            finally
            {
                VALREFENEndPoints.endpointELTAFENAirports = address;
            }
        }

        [Fact]
        public void Landing_WithinFourMinutesOfDeparture_IsInvalid()
        {
            using Cockpit cockpit = new();
            CFlight flight = AtTheGate(cockpit);
            ToInFlight(flight, 41.7990, 12.2450);
            // With no extra lines, the sample ground state is back; two ticks bring the flight to
            // TouchDown.
            standIns.Fly();
            flight.CheckFlightstatus();
            flight.CheckFlightstatus();
            Assert.Equal(FlightStatus.TouchDown, flight.FlightPhase);
            // Landing so soon after departure turns the next tick into Error.
            flight.CheckFlightstatus();

            Assert.Equal(FlightStatus.Error, flight.FlightPhase);
            Assert.Equal("Volo non valido, durato meno di 4 minuti: registrazione interrotta.", cockpit.Messages.Single());
        }

        [Fact]
        public void Shutdown_EndsTheRolloutWithEnginesRunning()
        {
            using Cockpit cockpit = new();
            CFlight flight = AtTheGate(cockpit);
            // The phase is set directly so the test starts at Rollout without flying.
            flight.FlightPhase = FlightStatus.Rollout;
            // With these two lines written, a tick leaves the phase at Rollout.
            standIns.Fly("0x2000 double 50", "0x2100 double 50");
            flight.CheckFlightstatus();
            Assert.Equal(FlightStatus.Rollout, flight.FlightPhase);

            // The Shutdown button ends the rollout, and the next tick moves the flight to OnBlock.
            cockpit.Click("btnShutdown");
            flight.CheckFlightstatus();
            Assert.Equal(FlightStatus.OnBlock, flight.FlightPhase);
            Assert.Equal(8000, flight.OnBlockFuel);
        }

        [Fact]
        public void Telex_WelcomesTheCrewNotesTheDelayAndAssignsAnActiveArrivalGate()
        {
            // A departure time set 30 minutes ago makes the flight late, so the delay telex is
            // sent.
            standIns.Portal.Data.Pilots[0].Flights[0]["49 STD"] = new JValue(DateTime.UtcNow.AddMinutes(-30));
            using Cockpit cockpit = new();
            CFlight flight = AtTheGate(cockpit);
            // The welcome telex and the gate list download both happen during the first tick at
            // the gate.
            Assert.NotNull(standIns.Call("Telex telex from NPVOPS to ELTAFENELT001: ELTAFEN OPS INFO: HI CREW! WELCOME TO YOUR FLIGHT FROM LIRF TO LIMC"));
            Assert.NotNull(standIns.Call("HTTP GET //ELTAFENAirportsData/ELTAFENAirportOptions.xml"));
            // Pumping lets the gate list download finish before the next tick.
            Cockpit.Pump(() => false, 0.5);
            flight.CheckFlightstatus();
            ToInFlight(flight, 45.0, 9.0);

            // The delay may read 29 or 30 depending on how much time passed before the telex was
            // built.
            Assert.Matches("YOUR DELAY IS (29|30) MINUTES$", standIns.Call("Telex telex from NPVOPS to ELTAFENELT001: ELTAFEN OPS INFO: HI CREW, KINDLY NOTE"));
            Assert.NotNull(standIns.Call("Telex telex from NPVOPS to ELTAFENELT001: ELTAFEN OPS INFO: HI CREW. YOUR PARKING SPACE ON ARRIVAL IN LIMC IS GATE A12"));
            Assert.Equal("A12", flight.ArrivalGateAssigned);
        }

        [Fact]
        public void Telex_DestinationWithoutPortalGates_LeavesTheGateToATC()
        {
            // With LIML as destination, the portal's gate list has no gate to assign.
            standIns.Portal.Data.Pilots[0].Flights[0]["39 ICAODest"] = new JValue("LIML");
            using Cockpit cockpit = new();
            CFlight flight = AtTheGate(cockpit);
            Cockpit.Pump(() => false, 0.5);
            flight.CheckFlightstatus();
            ToInFlight(flight, 45.0, 9.0);

            Assert.NotNull(standIns.Call("Telex telex from NPVOPS to ELTAFENELT001: ELTAFEN OPS INFO: HI CREW. YOUR PARKING SPACE AT LIML IS AT ATC/YOUR DISCRETION"));
        }

        [Fact]
        public void SendReport_UploadsTheReportAndItsCheckFile()
        {
            using Cockpit cockpit = new();
            cockpit.Load();
            cockpit.Click("btnSendReport");

            byte[] report = File.ReadAllBytes(Path.Combine(standIns.Reports, "ELTAFENFlight04242.xml"));
            // The uploaded report must match the local log file byte for byte.
            Assert.Equal(File.ReadAllBytes(Settings.Default.LogDataPath + "/ELTAFENFlight04242.xml"), report);
            string check = File.ReadAllText(Path.Combine(standIns.Reports, "checkELTAFEN04242.xml"));
            // The check file holds the report's MD5 in BitConverter's form (hex pairs joined by
            // dashes), between tags.
            Assert.Contains(">" + BitConverter.ToString(MD5.Create().ComputeHash(report)) + "<", check);
            Assert.Contains("<Callsign>ELT001</Callsign>", File.ReadAllText(Path.Combine(standIns.Reports, "ELTAFENFlight04242.xml")));
        }

        [Fact]
        public void SendFiles_UploadsInBlocksOfTenThousandBytes()
        {
            // 25000 bytes in a repeating pattern give blocks of 10000, 10000 and 5000. The pattern
            // makes misordered blocks show up in the final comparison.
            byte[] data = Enumerable.Range(0, 25000).Select(i => (byte)(i * 7)).ToArray();
            // Reset picks a new log folder but does not create it.
            Directory.CreateDirectory(Settings.Default.LogDataPath);
            File.WriteAllBytes(Settings.Default.LogDataPath + "/blocks.bin", data);
            Utils.SendFilesToELTAFEN("/blocks.bin");

            // The call list must hold exactly these three uploads, in this order.
            Assert.Equal(new[] { "SendFile /blocks.bin 0 10000 bytes", "SendFile /blocks.bin 10000 10000 bytes", "SendFile /blocks.bin 20000 5000 bytes" }, standIns.Calls);
            Assert.Equal(data, File.ReadAllBytes(Path.Combine(standIns.Reports, "blocks.bin")));
        }

        [Fact]
        public void SendReport_UnusableLogFolder_PointsAtThePreferences()
        {
            // A directory with the report's name prevents the report file from being written.
            Directory.CreateDirectory(Settings.Default.LogDataPath + "/ELTAFENFlight04242.xml");
            using Cockpit cockpit = new();
            cockpit.Load();
            cockpit.Click("btnSendReport");

            Assert.Contains("Clicca su Preferenze->Log Directory", cockpit.Messages.Single());
            Assert.DoesNotContain(standIns.Calls, c => c.StartsWith("SendFile"));
        }

        [Fact]
        public void OnBlock_WithAutoSend_EndsTheRecordingAndSendsTheReport()
        {
            // Reset sets AutoSend back to false for later tests.
            Settings.Default.AutoSend = true;
            using Cockpit cockpit = new();
            CFlight flight = AtTheGate(cockpit);
            // The phase is set directly to OnBlock, and one tick runs the end of the recording.
            flight.FlightPhase = FlightStatus.OnBlock;
            flight.CheckFlightstatus();

            Assert.NotNull(standIns.Call("SendFile /ELTAFENFlight04242.xml 0"));
            Assert.NotNull(standIns.Call("SendFile /checkELTAFEN04242.xml 0"));
        }

        [Fact]
        public void OnBlock_WithoutAutoSend_AsksInTheSimulatorForTheReport()
        {
            using Cockpit cockpit = new();
            CFlight flight = AtTheGate(cockpit);
            flight.FlightPhase = FlightStatus.OnBlock;
            flight.CheckFlightstatus();

            // Reads the text the program wrote at this offset into the simulator state during the
            // tick.
            Offset<string> message = new("ReportCheck", 0x3380, 128);
            FSUIPCConnection.Process("ReportCheck");
            Assert.Equal("VALREFEN Flight phase On block. Please send report to flightreports.example", message.Value);
            Assert.DoesNotContain(standIns.Calls, c => c.StartsWith("SendFile"));
        }
    }
}
