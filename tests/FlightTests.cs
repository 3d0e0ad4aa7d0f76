using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using FSUIPC;
using Newtonsoft.Json.Linq;
using VALREFEN.AircraftType;
using Xunit;

namespace VALREFEN.Tests
{
    /// <summary>
    /// The pilot's login, the flight list and the load of a flight.
    /// </summary>
    [Collection("StandIns")]
    public class FlightTests
    {
        private readonly StandIns standIns;

        public FlightTests(StandIns standIns)
        {
            this.standIns = standIns;
            standIns.Reset();
        }

        [Fact]
        public void Login_ShowsThePilotsNameAndFlights()
        {
            using Cockpit cockpit = new();
            cockpit.Login();

            Assert.Equal("Mario Rossi", cockpit.Text("lblPilot"));
            Assert.Equal(new[] { "4242  LIRF  LIMC  A320", "4243  LIMC  LIRF  AT72" }, cockpit.Control<ListBox>("lstFlights").Items.Cast<string>());
            Assert.Contains("Login ELT001: accepted", standIns.Calls);
        }

        [Fact]
        public void Login_WrongPassword_IsRefused()
        {
            using Cockpit cockpit = new();
            cockpit.Login("wrong");

            Assert.Equal("Callsign o password non validi.", cockpit.Messages.Single());
            Assert.Equal("", cockpit.Text("lblPilot"));
            Assert.Empty(cockpit.Control<ListBox>("lstFlights").Items);
        }

        [Fact]
        public void Login_WithoutBooking_SaysSo()
        {
            // With no booked flight, the portal's CheckBooking returns false for this pilot,
            // because it tests BookedFlight > 0.
            standIns.Portal.Data.Pilots[0].BookedFlight = 0;
            using Cockpit cockpit = new();
            cockpit.Login();

            Assert.Equal("Nessun volo prenotato per ELT001.", cockpit.Messages.Single());
            Assert.Empty(cockpit.Control<ListBox>("lstFlights").Items);
        }

        [Fact]
        public void Load_WithoutSelection_BuildsTheBookedTwinJetWithItsMaintenanceStatus()
        {
            using Cockpit cockpit = new();
            // Loading with no row selected goes through the booked flight, which the portal
            // returns from GetUserFlight by the pilot's BookedFlight.
            CFlight flight = cockpit.Load();

            Assert.IsType<CFlight2EngineJet>(flight);
            Assert.Equal(4242, flight.IDFlight);
            Assert.Equal("LIRF -> LIMC", cockpit.Text("lblRoute"));
            Assert.Equal(new[] { 98, 95, 97, 100, 99, 97 }, new[] { flight.LandingGearStatus, flight.EngineStatus, flight.AirframeStatus, flight.ElectricalStatus, flight.HydraulicStatus, flight.OverallStatus });
            Assert.Equal("Carrello 98  Motori 95  Cellula 97  Elettrico 100  Idraulico 99  Generale 97", cockpit.Text("lblMaintenance"));
            Assert.Contains("CheckFlightValidity 4242 ELT001", standIns.Calls);
        }

        [Fact]
        public void Load_SelectedRow_BuildsThatFlightsAircraftClass()
        {
            using Cockpit cockpit = new();
            CFlight flight = cockpit.Load(1);

            Assert.IsType<CFlight2EngineTurboProp>(flight);
            Assert.Equal("LIMC -> LIRF", cockpit.Text("lblRoute"));
            Assert.Contains("GetUserFlights ELT001 4243", standIns.Calls);
        }

        [Fact]
        public void Load_LeavesTheSimulatorsEngineValuesAlone()
        {
            // Puts 50 at 0x2000 and 2200 at 0x2400 in the simulator as doubles, values the loads
            // below must not replace.
            standIns.Fly("0x2000 double 50", "0x2400 double 2200");
            // Slot 25 holds the engine type, so row 0 becomes a piston twin here; without this
            // change the cast on the next lines would fail.
            standIns.Portal.Data.Pilots[0].Flights[0]["25 EngineType"] = new JValue("Piston");
            using Cockpit cockpit = new();
            CFlight2EnginePropeller piston = (CFlight2EnginePropeller)cockpit.Load(0);
            CFlight2EngineTurboProp turboprop = (CFlight2EngineTurboProp)cockpit.Load(1);
            // The stub's Process throws a not-open FSUIPCException unless the connection is open.
            if (!FSUIPCConnection.IsOpen)
            {
                FSUIPCConnection.Open();
            }
            // Process first writes any value a load has set on these groups' offsets and then
            // reads the offsets back, so an engine value that a load overwrote would show up in
            // the assertions.
            FSUIPCConnection.Process(new List<string> { "PropEngines", "JetEngines" });

            Assert.Equal(2200, piston.offsetsTwinPropeller.Prop1RPM);
            Assert.Equal(50, turboprop.offsetsTwinTurboProp.PercentN1Engine1);
        }

        [Fact]
        public void Load_UnknownAircraftType_SaysSoAndBuildsNothing()
        {
            // An engine type that the program does not handle should stop the load with one
            // message and no CFlight.
            standIns.Portal.Data.Pilots[0].Flights[0]["25 EngineType"] = new JValue("Rocket");
            using Cockpit cockpit = new();

            Assert.Null(cockpit.Load());
            Assert.Equal("Tipo di aereo non gestito: 2 motori Rocket.", cockpit.Messages.Single());
        }
    }
}
