/*
 * Checks that NetworkDetector.CheckNetworks tells the portal the pilot's online network through
 * SetNetworkStatus, and only when that network changes. Each test first resets the shared StandIns
 * fixture. The constructor then clears the detector's static fields and points XDG_DATA_HOME at a
 * new folder, so no flight file from an earlier test is found. Because a pass only runs once
 * enough time has gone by since the last download, NextPass has to come before every CheckNetworks
 * call that should do work.
 */
using System;
using System.IO;
using System.Linq;
using VALREFEN.AircraftType;
using VALREFEN.Utility;
using Xunit;

namespace VALREFEN.Tests
{
    /// <summary>
    /// The online network of the pilot, found on IVAO, VATSIM or SayIntentions and sent to
    /// the portal when it changes.
    /// </summary>
    [Collection("StandIns")]
    public class NetworkTests
    {
        private readonly StandIns standIns;

        public NetworkTests(StandIns standIns)
        {
            this.standIns = standIns;
            standIns.Reset();
            NextPass();
            // These private statics keep their values across tests in one run, so they are set
            // back to false by reflection.
            StandIns.SetStatic(typeof(NetworkDetector), "fileNotExisting", false);
            StandIns.SetStatic(typeof(NetworkDetector), "ivaoIsOnline", false);
            NetworkDetector.IsOnline = false;
            // With "OFFLINE" as the starting network, the first network found counts as a change
            // and is sent.
            NetworkDetector.NetworkOnline = "OFFLINE";
            NetworkDetector.whazzup = null;
            // On .NET under Unix, LocalApplicationData follows XDG_DATA_HOME. A fresh folder
            // therefore hides the flight.json that the first test writes from every later test.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(standIns.Folder, "xdg" + Guid.NewGuid().ToString("N")));
        }

        /// <summary>
        /// A detection pass runs at most every two minutes; this lets the next one run now.
        /// </summary>
        private static void NextPass() => StandIns.SetStatic(typeof(NetworkDetector), "lastDownloadTime", DateTime.MinValue);

        [Fact]
        public void Networks_VatsimThenSayIntentionsFlightFile_AreSentToThePortal()
        {
            using Cockpit cockpit = new();
            CFlight flight = cockpit.Load();
            NetworkDetector.CheckNetworks(flight);
            // The portal data loaded by Reset marks the pilot online on VATSIM; that flag is
            // cleared below.
            Assert.NotNull(standIns.Call("SetNetworkStatus 4242 VATSIM"));

            // With VATSIM no longer reported, the next pass has to find the network in the flight
            // file.
            standIns.Portal.Data.Pilots[0].VatsimOnline = false;
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SayIntentionsAI");
            Directory.CreateDirectory(folder);
            // The callsign and route match the loaded flight.
            File.WriteAllText(Path.Combine(folder, "flight.json"),
                "{\"flight_details\":{\"callsign_icao\":\"ELT001\",\"current_flight\":{\"flight_origin\":\"LIRF\",\"flight_destination\":\"LIMC\"}}}");
            NextPass();
            NetworkDetector.CheckNetworks(flight);

            Assert.NotNull(standIns.Call("SetNetworkStatus 4242 SAYINT"));
            Assert.Equal("SAYINT", NetworkDetector.NetworkOnline);
        }

        [Fact]
        public void Networks_IvaoComesFirstAndAnUnchangedNetworkIsNotSentAgain()
        {
            // The VATSIM flag stays as loaded, so finding IVAO shows that it is checked first.
            standIns.Portal.Data.Pilots[0].IvaoOnline = true;
            using Cockpit cockpit = new();
            CFlight flight = cockpit.Load();
            NetworkDetector.CheckNetworks(flight);
            // The IVAO result comes from a download held in whazzup. The test waits up to five
            // seconds for it, so the later passes find it finished.
            Assert.True(Cockpit.Pump(() => NetworkDetector.whazzup.IsCompleted, 5));
            NextPass();
            NetworkDetector.CheckNetworks(flight);
            NextPass();
            NetworkDetector.CheckNetworks(flight);

            Assert.Equal("IVAO", NetworkDetector.NetworkOnline);
            Assert.NotNull(standIns.Call("SetNetworkStatus 4242 IVAO"));
            // Three passes on an unchanged network give exactly one call.
            Assert.Single(standIns.Calls, c => c == "SetNetworkStatus 4242 IVAO");
        }
    }
}
