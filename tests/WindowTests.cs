/*
 * Tests the menus, the DebugScreen window opened from them, and the files VALREFENLogger writes,
 * all through a Cockpit on a freshly reset fixture. DebugScreen reads the state file that
 * StandIns.Fly writes on its own timer, so tests pump messages until its labels change. They close
 * it in finally, because a form left open would break the Single lookups of the next test.
 * Settings.Default is shared, so settings a test saves are put back in finally.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FSUIPC;
using VALREFEN.AircraftType;
using VALREFEN.Properties;
using VALREFEN.Utility;
using Xunit;

namespace VALREFEN.Tests
{
    /// <summary>
    /// The preferences, the debug screen and the logs.
    /// </summary>
    [Collection("StandIns")]
    public class WindowTests
    {
        private readonly StandIns standIns;

        public WindowTests(StandIns standIns)
        {
            this.standIns = standIns;
            standIns.Reset();
        }

        /// <summary>
        /// Single fails unless the menu opened exactly one DebugScreen.
        /// </summary>
        private static DebugScreen OpenDebugScreen(Cockpit cockpit)
        {
            cockpit.Menu("mnuDebug");
            return Application.OpenForms.OfType<DebugScreen>().Single();
        }

        /// <summary>
        /// Searches nested controls, and exactly one must match.
        /// </summary>
        private static Control Find(Form form, string name) => form.Controls.Find(name, true).Single();

        [Fact]
        public void AutoSendMenu_SavesTheChoice()
        {
            using Cockpit cockpit = new();
            // The menu turns AutoSend from Reset's false to true.
            cockpit.Menu("mnuAutoSend");
            try
            {
                Assert.True(Settings.Default.AutoSend);
                // A new Settings instance reads the stored values, which shows the choice was
                // saved and not only set.
                Assert.True(new Settings().AutoSend);
            }
            finally
            {
                // Saving these values keeps the saved AutoSend and this test's log folder out of
                // later runs.
                Settings.Default.AutoSend = false;
                Settings.Default.LogDataPath = "";
                Settings.Default.Save();
            }
        }

        [Fact]
        public void DebugScreen_ShowsTheSimulatorAndFliesTheLoadedFlightThroughItsHooks()
        {
            using Cockpit cockpit = new();
            CFlight flight = cockpit.Load();
            DebugScreen debug = OpenDebugScreen(cockpit);
            try
            {
                Assert.True(Cockpit.Pump(() => Find(debug, "lblFSUIPCStatus").Text == "Connected", 5));
                // The expected label texts are what the debug screen shows for these raw values.
                standIns.Fly("0x02C8 int 256", "0x08F4 ushort 12000");
                Assert.True(Cockpit.Pump(() => Find(debug, "lblMonitorVspeed").Text == "197 ft/min", 5));
                Assert.Equal("73", Find(debug, "lblEngineTorque").Text);
                // Going back to the sample state lets the recording begin from the gate.
                standIns.Fly();

                ((Button)Find(debug, "BtnEngTimer")).PerformClick();
                Assert.True(Cockpit.Pump(() => cockpit.Text("lblPhase") == "Departure", 10));
                ((Button)Find(debug, "BtnDummyFlight")).PerformClick();
                // The dummy flight is driven through the aircraft's hooks, which may take up to 15
                // seconds to reach InFlight.
                Assert.True(Cockpit.Pump(() => flight.FlightPhase == FlightStatus.InFlight, 15));

                ((Button)Find(debug, "LblEngineOut")).PerformClick();
                // Process runs first so that the engine-out write has reached the simulator state
                // before the offset is read back.
                FSUIPCConnection.Process();
                Offset<short> failure = new("FailureCheck", 0x0B6B);
                FSUIPCConnection.Process("FailureCheck");
                Assert.Equal(1, failure.Value);
            }
            finally
            {
                debug.Close();
            }
        }

        [Fact]
        public void DebugScreen_WithoutSimulator_SaysSo()
        {
            // With no state file, the debug screen reports that no simulator is running.
            File.Delete(standIns.StateFile);
            using Cockpit cockpit = new();
            DebugScreen debug = OpenDebugScreen(cockpit);
            try
            {
                Assert.True(Cockpit.Pump(() => Find(debug, "lblFSUIPCStatus").Text == "No simulator running...", 5));
            }
            finally
            {
                debug.Close();
            }
        }

        [Fact]
        public void AutoFlight_AircraftWithoutHooks_IsNotSupported()
        {
            using Cockpit cockpit = new();
            // Row 1 of the list loads a flight whose aircraft type has no hooks.
            cockpit.Load(1);
            MethodInfo hook = typeof(MainForm).GetMethod("DebugScreen_OnFlightStarted", BindingFlags.NonPublic | BindingFlags.Instance);

            // Reflection wraps the handler's exception in a TargetInvocationException, so the test
            // checks the inner exception.
            Exception error = Assert.Throws<TargetInvocationException>(() => hook.Invoke(cockpit.Form, new object[] { null, EventArgs.Empty }));
            Assert.IsType<NotSupportedException>(error.InnerException);
        }

        [Fact]
        public void Logs_WriteTheApplicationLogAndTheFlightCsv()
        {
            // Both log file names carry the current day in this form.
            string day = DateTime.Now.Date.ToString("yyyyMMdd");
            VALREFENLogger.AppendToLogFile("INFO: log test");
            // The logger puts a prefix before the text, so only the end of the last line is
            // compared.
            Assert.EndsWith(": INFO: log test", File.ReadAllLines(Settings.Default.LogDataPath + "/VALREFENApplicationLog" + day + ".log").Last());

            using Cockpit cockpit = new();
            VALREFENLogger.FlightDebug(cockpit.Load());
            string[] csv = File.ReadAllLines(Settings.Default.LogDataPath + "/VALREFENFlightLog04242_" + day + ".log");
            Assert.Equal("Date;FlightPhase;AirspeedIAS;Stall;VerticalSpeed;Altitude;RadioAltitude;HeadingTrue;IsOnGround;OverSpeed", csv[0]);
            // The first row, written straight after loading, has phase Initialize and airspeed 0.
            Assert.Equal(new[] { "Initialize", "0" }, csv[1].Split(';').Skip(1).Take(2));
            // The row has the same ten fields as the header.
            Assert.Equal(10, csv[1].Split(';').Length);
        }
    }
}
