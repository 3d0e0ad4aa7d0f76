/*
 * Checks the version check MainForm makes when Cockpit creates and shows it. The portal's current
 * and oldest accepted versions, set on the fixture's data after Reset, decide whether the window
 * stays quietly, asks for an update, or shows a message and closes. Reset sets both versions to
 * the program's own, so a window made right after Reset shows no message.
 */
using System.Linq;
using System.ServiceModel;
using VALREFEN.Utility;
using Xunit;

namespace VALREFEN.Tests
{
    /// <summary>
    /// The version check on load stays in force.
    /// </summary>
    [Collection("StandIns")]
    public class StartTests
    {
        private readonly StandIns standIns;

        public StartTests(StandIns standIns)
        {
            this.standIns = standIns;
            standIns.Reset();
        }

        [Fact]
        public void VersionNoLongerAccepted_ShowsThePortalsMessageAndCloses()
        {
            // Both versions above the program's own mean the program is no longer accepted.
            standIns.Portal.Data.CurrentVersion = standIns.Portal.Data.OldestAcceptedVersion = "999.0";
            using Cockpit cockpit = new();

            Assert.Contains("non e' piu' accettata", cockpit.Messages.Single());
            // Closing may leave the form disposed or only hidden, so either passes.
            Assert.True(cockpit.Form.IsDisposed || !cockpit.Form.Visible);
        }

        [Fact]
        public void VersionCheck_AcceptsTheCurrentVersionAndAsksForAnUpdate()
        {
            // This first window runs with Reset's versions, which equal the program's.
            using (Cockpit current = new())
            {
                Assert.Empty(current.Messages);
                Assert.True(current.Form.Visible);
            }
            // A newer current version, while the program's version is still accepted, asks for an
            // update but keeps the window open.
            standIns.Portal.Data.CurrentVersion = "999.0";
            standIns.Portal.Data.OldestAcceptedVersion = "0.1";
            using Cockpit older = new();

            Assert.Contains("Aggiorna il programma", older.Messages.Single());
            Assert.True(older.Form.Visible);
        }

        [Fact]
        public void PortalUnreachable_Closes()
        {
            EndpointAddress address = VALREFENEndPoints.endpointAddressCheckVALREFENVersion;
            // Nothing answers on port 9. The endpoint is static, so finally restores it.
            VALREFENEndPoints.endpointAddressCheckVALREFENVersion = new EndpointAddress("http://127.0.0.1:9/CheckVALREFENVersion.svc");
            try
            {
                using Cockpit cockpit = new();

                Assert.Contains("Il portale non risponde", cockpit.Messages.Single());
                Assert.True(cockpit.Form.IsDisposed || !cockpit.Form.Visible);
            }
            finally
            {
                VALREFENEndPoints.endpointAddressCheckVALREFENVersion = address;
            }
        }
    }
}
