/*
 * Runs one flight recording session from a Windows form. On load it checks the program version
 * with the portal. Login then stores the callsign and lists the booked flights, and loading a
 * flight builds an aircraft-type flight object with its maintenance state. Start opens the
 * simulator connection: a one-second timer waits for the engines to be shut down, then hands over
 * to the flight timer, which samples the flight on every tick. Most portal calls build a client,
 * set its endpoint, call, log any exception and release the client in finally. The flight field is
 * shared by the timers, buttons, debug screen and the static Utils event handlers, and all of them
 * expect a flight to be loaded first.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using FSUIPC;
using VALREFEN.AircraftReservation;
using VALREFEN.AircraftType;
using VALREFEN.CheckVALREFENVersion;
using VALREFEN.FlightBookingCheck;
using VALREFEN.LoginService;
using VALREFEN.MaintenanceInfo;
using VALREFEN.Properties;
using VALREFEN.UserFlightsInterface;
using VALREFEN.Utility;

namespace VALREFEN
{
    public class MainForm : Form
    {
        private System.ComponentModel.IContainer components;
        private MenuStrip mnuMain;
        private ToolStripMenuItem mnuPreferenze;
        private ToolStripMenuItem mnuLogDirectory;
        private ToolStripMenuItem mnuAutoSend;
        private ToolStripMenuItem mnuDebug;
        private Label lblCallsign;
        private TextBox txtCallsign;
        private Label lblPassword;
        private TextBox txtPassword;
        private Button btnLogin;
        private Label lblPilot;
        private ListBox lstFlights;
        private Button btnLoad;
        private Label lblRoute;
        private Label lblMaintenance;
        private Button btnStart;
        private Button btnShutdown;
        private Button btnStop;
        private Button btnSendReport;
        private Label lblPhase;
        private Timer tmrEngineCheck;
        private Timer tmrFlight;

        /// <summary>
        /// Set only after a successful login. Every later portal call uses this value, not the text
        /// box.
        /// </summary>
        private string callsign;
        /// <summary>
        /// Rows as returned by GetFlightList. Each row is added to lstFlights in the same order, so
        /// a list index is also a row index, and column 0 of a row is read as the flight id.
        /// </summary>
        private object[][] flightList;
        /// <summary>
        /// Stays null until BtnLoad_Click recognises an aircraft type.
        /// </summary>
        private CFlight flight;

        public MainForm()
        {
            InitializeComponent();
            // Shows the saved AutoSend value, so the check mark matches the setting before the
            // menu is first clicked.
            mnuAutoSend.Checked = Settings.Default.AutoSend;
            // These events are static, so each subscription keeps this form reachable. Dispose
            // removes all four.
            Utils.FlightIsAtWrongDeparture += FlightIsAtWrongDeparture;
            Utils.FlightIsInvalid += FlightIsInvalid;
            Utils.RecordingIsFinished += RecordingIsFinished;
            Utils.FlightIsOnBlock += FlightIsOnBlock;
        }

        private static void LogError(Exception ex, [CallerMemberName] string method = "")
        {
            // CallerMemberName supplies the calling method's name, so callers pass only the
            // exception.
            VALREFENLogger.AppendToLogFile("ERROR: " + typeof(MainForm) + ": " + method + "\r" + ex.Message + "\r" + ex.StackTrace);
        }

        /// <summary>
        /// The version check stays in force: a version the portal does not accept, or a portal
        /// that does not answer, closes the program after the message.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            CheckVALREFENVersionClient client = new();
            client.Endpoint.Address = VALREFENEndPoints.endpointAddressCheckVALREFENVersion;
            // Starts as NotValid, so an exception in the call leaves it NotValid and the form
            // closes below.
            int versionCode = VALREFENConstants.VALREFENVersionNotValid;
            try
            {
                versionCode = client.CheckCurrentVALREFENVersion(Application.ProductVersion, false);
                // The message appears for any code other than Valid, but only NotValid closes the
                // program. Other codes show the message and the program carries on.
                if (versionCode != VALREFENConstants.VALREFENVersionValid)
                {
                    MessageBox.Show(string.Join(Environment.NewLine, client.GetVALREFENVersionMessage(versionCode, false)), "VALREFEN");
                }
            }
            catch (Exception ex)
            {
                LogError(ex);
                MessageBox.Show("Il portale non risponde: impossibile verificare la versione di VALREFEN.", "VALREFEN");
            }
            finally
            {
                Utils.Release(client);
            }
            if (versionCode == VALREFENConstants.VALREFENVersionNotValid)
            {
                // Closing from Load ends Application.Run, because this is the main form.
                Close();
            }
        }

        private void BtnLogin_Click(object sender, EventArgs e)
        {
            LoginServiceClient client = new();
            client.Endpoint.Address = VALREFENEndPoints.endpointAddressLogin;
            bool loggedIn = false;
            try
            {
                // The password goes through Utils.Encrypt before it is passed to Login.
                loggedIn = client.Login(txtCallsign.Text, Utils.Encrypt(txtPassword.Text, true));
                if (loggedIn)
                {
                    lblPilot.Text = client.FullName(txtCallsign.Text);
                }
                else
                {
                    MessageBox.Show("Callsign o password non validi.", "Login");
                }
            }
            catch (Exception ex)
            {
                // An exception shows no message here; loggedIn stays false, so no flight list is
                // loaded.
                LogError(ex);
            }
            finally
            {
                Utils.Release(client);
            }
            if (loggedIn)
            {
                callsign = txtCallsign.Text;
                LoadFlightList();
            }
        }

        private void LoadFlightList()
        {
            FlightBookingCheckClient bookingClient = new();
            bookingClient.Endpoint.Address = VALREFENEndPoints.endpointAddressFlightBooking;
            UserFlightsInterfaceClient flightsClient = new();
            flightsClient.Endpoint.Address = VALREFENEndPoints.endpointAddressRetrieve;
            try
            {
                // With no booking it returns before the list is touched, so earlier items stay
                // shown. The finally block still releases both clients.
                if (!bookingClient.CheckBooking(callsign))
                {
                    MessageBox.Show("Nessun volo prenotato per " + callsign + ".", "Volo");
                    return;
                }
                flightList = flightsClient.GetFlightList(callsign);
                lstFlights.Items.Clear();
                foreach (object[] row in flightList)
                {
                    // Each row becomes one list line, with its fields joined by two spaces.
                    lstFlights.Items.Add(string.Join("  ", row));
                }
            }
            catch (Exception ex)
            {
                LogError(ex);
            }
            finally
            {
                Utils.Release(bookingClient);
                Utils.Release(flightsClient);
            }
        }

        /// <summary>
        /// Loads the selected flight of the list, or the booked one when none is selected, and
        /// builds the flight class of its aircraft type with that type's own offsets.
        /// </summary>
        private void BtnLoad_Click(object sender, EventArgs e)
        {
            UserFlightsInterfaceClient client = new();
            client.Endpoint.Address = VALREFENEndPoints.endpointAddressRetrieve;
            object[] sessionData = null;
            try
            {
                // The selected index also indexes flightList, and column 0 gives the flight id.
                // With nothing selected, the booked flight is fetched instead.
                sessionData = lstFlights.SelectedIndex >= 0
                    ? client.GetUserFlights(callsign, Convert.ToInt32(flightList[lstFlights.SelectedIndex][0]))
                    : client.GetUserFlight(callsign);
            }
            catch (Exception ex)
            {
                LogError(ex);
            }
            finally
            {
                Utils.Release(client);
            }
            // Still null if the service call threw, so nothing else changes.
            if (sessionData == null)
            {
                return;
            }
            int idFlight = Convert.ToInt32(sessionData[VALREFENConstants.IdFlight]);
            if (!Utils.CheckFlightIsValid(idFlight, callsign))
            {
                MessageBox.Show("Il volo " + idFlight + " non risulta valido per il pilota " + callsign + ".", "Volo");
                return;
            }

            // This plain CFlight is only used to let each CheckAircraftType test read the engine
            // count and type.
            CFlight loaded = new(sessionData);
            // The first matching test wins, so the order matters. Jets use jet offsets, the twin
            // turboprop uses turboprop offsets, and propeller types use propeller offsets.
            if (CFlight2EngineJet.CheckAircraftType(loaded)) { flight = new CFlight2EngineJet(sessionData, new COffsetEngineJet()); }
            else if (CFlight1EngineJet.CheckAircraftType(loaded)) { flight = new CFlight1EngineJet(sessionData, new COffsetEngineJet()); }
            else if (CFlight1EngineJetHeli.CheckAircraftType(loaded)) { flight = new CFlight1EngineJetHeli(sessionData, new COffsetEngineJet()); }
            else if (CFlight2EngineTurboProp.CheckAircraftType(loaded)) { flight = new CFlight2EngineTurboProp(sessionData, new COffsetEngineTurboProp()); }
            else if (CFlight1EnginePropeller.CheckAircraftType(loaded)) { flight = new CFlight1EnginePropeller(sessionData, new COffsetEnginePropeller()); }
            else if (CFlight2EnginePropeller.CheckAircraftType(loaded)) { flight = new CFlight2EnginePropeller(sessionData, new COffsetEnginePropeller()); }
            else
            {
                // flight keeps any earlier loaded flight, because it is assigned only on a match.
                MessageBox.Show("Tipo di aereo non gestito: " + loaded.EngineCount + " motori " + loaded.EngineType + ".", "Volo");
                return;
            }
            lblRoute.Text = sessionData[VALREFENConstants.ICAODep] + " -> " + sessionData[VALREFENConstants.ICAODest];

            // No endpoint address is set on this client, unlike the other clients in this form.
            MaintenanceInfoClient maintenance = new();
            try
            {
                // The positions of the status array map in order: 0 landing gear, 1 engines, 2
                // airframe, 3 electrical, 4 hydraulic, 5 overall.
                object[] status = maintenance.AircraftStatus(Convert.ToInt32(sessionData[VALREFENConstants.IdAereo]));
                flight.LandingGearStatus = Convert.ToInt32(status[0]);
                flight.EngineStatus = Convert.ToInt32(status[1]);
                flight.AirframeStatus = Convert.ToInt32(status[2]);
                flight.ElectricalStatus = Convert.ToInt32(status[3]);
                flight.HydraulicStatus = Convert.ToInt32(status[4]);
                flight.OverallStatus = Convert.ToInt32(status[5]);
                lblMaintenance.Text = "Carrello " + flight.LandingGearStatus + "  Motori " + flight.EngineStatus + "  Cellula " + flight.AirframeStatus +
                    "  Elettrico " + flight.ElectricalStatus + "  Idraulico " + flight.HydraulicStatus + "  Generale " + flight.OverallStatus;
            }
            catch (Exception ex)
            {
                // If the status call fails, the flight stays loaded without its statuses on
                // screen.
                LogError(ex);
            }
            finally
            {
                Utils.Release(maintenance);
            }
        }

        /// <summary>
        /// Opens the simulator and checks the engines once a second; the recording starts when
        /// they are shut down.
        /// </summary>
        private void BtnStart_Click(object sender, EventArgs e)
        {
            if (flight == null)
            {
                return;
            }
            try
            {
                // The connection opens only when it is closed, so pressing Start again does not
                // reopen it.
                if (!FSUIPCConnection.IsOpen)
                {
                    FSUIPCConnection.Open();
                }
            }
            catch (FSUIPCException ex)
            {
                MessageBox.Show("Simulatore non trovato: " + ex.Message, "FSUIPC");
                return;
            }
            // NetworkDetector gets the current flight before any tick can call CheckNetworks.
            NetworkDetector.CurrentFlight = flight;
            // Ticks every 1000 ms, as set in InitializeComponent.
            tmrEngineCheck.Start();
        }

        private void TmrEngineCheck_Tick(object sender, EventArgs e)
        {
            // When the engines are shut down, this timer stops itself and starts the flight timer,
            // so sampling never runs on both timers at once.
            if (flight.EngineIsShutdown())
            {
                tmrEngineCheck.Stop();
                // The flight timer's interval is set only here, not in InitializeComponent.
                tmrFlight.Interval = VALREFENConstants.TimerFrequencyMilliseconds;
                tmrFlight.Start();
            }
        }

        private void TmrFlight_Tick(object sender, EventArgs e)
        {
            // Each tick runs in this order: status check, position, network check, debug log, then
            // the phase label.
            flight.CheckFlightstatus();
            flight.SetAircraftPosition();
            NetworkDetector.CheckNetworks(flight);
            VALREFENLogger.FlightDebug(flight);
            lblPhase.Text = flight.FlightPhase.ToString();
        }

        private void StopTimers()
        {
            tmrEngineCheck.Stop();
            tmrFlight.Stop();
        }

        private void FlightIsAtWrongDeparture(object sender, EventArgs e)
        {
            // Both timers stop before the message box, so no tick runs while the message is shown.
            StopTimers();
            MessageBox.Show("L'aereo non si trova all'aeroporto di partenza " + flight.SessionData[VALREFENConstants.ICAODep] + ": registrazione interrotta.", "Volo");
        }

        private void FlightIsInvalid(object sender, EventArgs e)
        {
            StopTimers();
            MessageBox.Show("Volo non valido, durato meno di 4 minuti: registrazione interrotta.", "Volo");
        }

        private void RecordingIsFinished(object sender, EventArgs e)
        {
            StopTimers();
        }

        private void FlightIsOnBlock(object sender, EventArgs e)
        {
            // Reaching on-block sends the report in the same way as the Send report button.
            SendReport();
        }

        private void BtnShutdown_Click(object sender, EventArgs e)
        {
            // The form only sets this flag; what it does is handled inside the flight object.
            flight.ForceShutdown = true;
        }

        /// <summary>
        /// Ends the recording before on-block and gives the aircraft back to the fleet.
        /// </summary>
        private void BtnStop_Click(object sender, EventArgs e)
        {
            // The timers stop first, so no tick samples the flight after its aircraft is made
            // available again.
            StopTimers();
            AircraftReservationClient client = new();
            client.Endpoint.Address = VALREFENEndPoints.endpointAddressAircraftReservation;
            try
            {
                client.MakeAircraftAvailable(Convert.ToInt32(flight.SessionData[VALREFENConstants.IdAereo]));
            }
            catch (Exception ex)
            {
                LogError(ex);
            }
            finally
            {
                Utils.Release(client);
            }
        }

        private void BtnSendReport_Click(object sender, EventArgs e)
        {
            SendReport();
        }

        /// <summary>
        /// Writes the report and its check file in LogDataPath and uploads both; where they could
        /// not be written, WriteXmlReport has said so.
        /// </summary>
        private void SendReport()
        {
            string flightNumber = flight.IDFlight.ToString(VALREFENConstants.FlightNumberFormat);
            // The report is written first; the existence check below decides whether anything is
            // uploaded.
            Utils.WriteXmlReport(flight.IDFlight, flight);
            // Only the report file's existence is checked. The check file is uploaded along with
            // it.
            if (File.Exists(Settings.Default.LogDataPath + "/ELTAFENFlight" + flightNumber + ".xml"))
            {
                // The names are passed with a leading slash and no folder, matching how the path
                // is built just above.
                Utils.SendFilesToELTAFEN("/ELTAFENFlight" + flightNumber + ".xml");
                Utils.SendFilesToELTAFEN("/checkELTAFEN" + flightNumber + ".xml");
            }
        }

        private void MnuLogDirectory_Click(object sender, EventArgs e)
        {
            using FolderBrowserDialog dialog = new() { SelectedPath = Settings.Default.LogDataPath };
            // The path is saved only when the dialog ends with OK; cancelling keeps the old path.
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                Settings.Default.LogDataPath = dialog.SelectedPath;
                Settings.Default.Save();
            }
        }

        private void MnuAutoSend_Click(object sender, EventArgs e)
        {
            // With CheckOnClick set, Checked has already toggled when Click fires, so this saves
            // the new state.
            Settings.Default.AutoSend = mnuAutoSend.Checked;
            Settings.Default.Save();
        }

        private void MnuDebug_Click(object sender, EventArgs e)
        {
            // Each click opens a new debug screen with its own subscriptions.
            DebugScreen debugScreen = new();
            debugScreen.OnFlightStarted += DebugScreen_OnFlightStarted;
            // The screen can start engine checking through the same handler as the Start button.
            debugScreen.OnEngTimerStartInvoked += BtnStart_Click;
            Utils.RecordingIsFinished += debugScreen.StopDummyTimer;
            // Removing the static subscription on close stops the closed screen from being kept
            // and called.
            debugScreen.FormClosed += (s, args) => Utils.RecordingIsFinished -= debugScreen.StopDummyTimer;
            debugScreen.Show();
        }

        /// <summary>
        /// Auto flight: each tick of the debug screen moves the loaded flight on with the hook of
        /// its phase.
        /// </summary>
        private void DebugScreen_OnFlightStarted(object sender, EventArgs e)
        {
            // Each call invokes the setter for the current phase; the next phase is decided inside
            // those setters. For example, Initialize calls SetEngineStart. Landing, TouchDown and
            // Rollout all call SetAircraftRollout, and phases not listed do nothing.
            switch (flight.FlightPhase)
            {
                case FlightStatus.Initialize:
                    flight.SetEngineStart();
                    break;
                case FlightStatus.Departure:
                    flight.SetAircraftTaxi();
                    break;
                case FlightStatus.Taxiing:
                    flight.SetAircraftTakeoff();
                    break;
                case FlightStatus.Takeoff:
                    flight.SetAircraftFlight();
                    break;
                case FlightStatus.InFlight:
                    flight.SetAircraftApproach();
                    break;
                case FlightStatus.FinalApproach:
                    flight.SetAircraftLanding();
                    break;
                case FlightStatus.Landing:
                case FlightStatus.TouchDown:
                case FlightStatus.Rollout:
                    flight.SetAircraftRollout();
                    break;
                case FlightStatus.OnBlock:
                    flight.SetEngineStop();
                    break;
            }
        }

        /// <summary>
        /// The timers belong to the container; the handlers on Utils' static events go with the
        /// form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The static subscriptions are removed whatever the value of disposing, before the
            // base class disposes.
            Utils.FlightIsAtWrongDeparture -= FlightIsAtWrongDeparture;
            Utils.FlightIsInvalid -= FlightIsInvalid;
            Utils.RecordingIsFinished -= RecordingIsFinished;
            Utils.FlightIsOnBlock -= FlightIsOnBlock;
            if (disposing && components != null)
            {
                // components holds both timers, because they were created with it as their
                // container.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and connects every handler. The menu, button, timer and Load events
        /// are all wired here, and the four Utils events are wired in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mnuMain = new MenuStrip();
            this.mnuPreferenze = new ToolStripMenuItem();
            this.mnuLogDirectory = new ToolStripMenuItem();
            this.mnuAutoSend = new ToolStripMenuItem();
            this.mnuDebug = new ToolStripMenuItem();
            this.lblCallsign = new Label();
            this.txtCallsign = new TextBox();
            this.lblPassword = new Label();
            this.txtPassword = new TextBox();
            this.btnLogin = new Button();
            this.lblPilot = new Label();
            this.lstFlights = new ListBox();
            this.btnLoad = new Button();
            this.lblRoute = new Label();
            this.lblMaintenance = new Label();
            this.btnStart = new Button();
            this.btnShutdown = new Button();
            this.btnStop = new Button();
            this.btnSendReport = new Button();
            this.lblPhase = new Label();
            this.tmrEngineCheck = new Timer(this.components);
            this.tmrFlight = new Timer(this.components);
            this.mnuMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnuMain
            // 
            this.mnuMain.Items.AddRange(new ToolStripItem[] { this.mnuPreferenze, this.mnuDebug });
            this.mnuMain.Location = new Point(0, 0);
            this.mnuMain.Name = "mnuMain";
            this.mnuMain.Size = new Size(464, 24);
            this.mnuMain.TabIndex = 0;
            // 
            // mnuPreferenze
            // 
            this.mnuPreferenze.DropDownItems.AddRange(new ToolStripItem[] { this.mnuLogDirectory, this.mnuAutoSend });
            this.mnuPreferenze.Name = "mnuPreferenze";
            this.mnuPreferenze.Text = "Preferenze";
            // 
            // mnuLogDirectory
            // 
            this.mnuLogDirectory.Name = "mnuLogDirectory";
            this.mnuLogDirectory.Text = "Log Directory";
            this.mnuLogDirectory.Click += new EventHandler(this.MnuLogDirectory_Click);
            // 
            // mnuAutoSend
            // 
            this.mnuAutoSend.CheckOnClick = true;
            this.mnuAutoSend.Name = "mnuAutoSend";
            this.mnuAutoSend.Text = "Auto Send";
            this.mnuAutoSend.Click += new EventHandler(this.MnuAutoSend_Click);
            // 
            // mnuDebug
            // 
            this.mnuDebug.Name = "mnuDebug";
            this.mnuDebug.Text = "Debug";
            this.mnuDebug.Click += new EventHandler(this.MnuDebug_Click);
            // 
            // lblCallsign
            // 
            this.lblCallsign.AutoSize = true;
            this.lblCallsign.Location = new Point(12, 38);
            this.lblCallsign.Name = "lblCallsign";
            this.lblCallsign.Text = "Callsign:";
            // 
            // txtCallsign
            // 
            this.txtCallsign.Location = new Point(75, 35);
            this.txtCallsign.Name = "txtCallsign";
            this.txtCallsign.Size = new Size(100, 20);
            this.txtCallsign.TabIndex = 1;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new Point(185, 38);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Text = "Password:";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new Point(250, 35);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new Size(100, 20);
            this.txtPassword.TabIndex = 2;
            // 
            // btnLogin
            // 
            this.btnLogin.Location = new Point(362, 33);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new Size(90, 23);
            this.btnLogin.TabIndex = 3;
            this.btnLogin.Text = "Login";
            this.btnLogin.Click += new EventHandler(this.BtnLogin_Click);
            // 
            // lblPilot
            // 
            this.lblPilot.AutoSize = true;
            this.lblPilot.Location = new Point(12, 65);
            this.lblPilot.Name = "lblPilot";
            // 
            // lstFlights
            // 
            this.lstFlights.Location = new Point(12, 85);
            this.lstFlights.Name = "lstFlights";
            this.lstFlights.Size = new Size(440, 95);
            this.lstFlights.TabIndex = 4;
            // 
            // btnLoad
            // 
            this.btnLoad.Location = new Point(12, 188);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new Size(90, 23);
            this.btnLoad.TabIndex = 5;
            this.btnLoad.Text = "Carica volo";
            this.btnLoad.Click += new EventHandler(this.BtnLoad_Click);
            // 
            // lblRoute
            // 
            this.lblRoute.AutoSize = true;
            this.lblRoute.Location = new Point(115, 193);
            this.lblRoute.Name = "lblRoute";
            // 
            // lblMaintenance
            // 
            this.lblMaintenance.AutoSize = true;
            this.lblMaintenance.Location = new Point(12, 220);
            this.lblMaintenance.Name = "lblMaintenance";
            // 
            // btnStart
            // 
            this.btnStart.Location = new Point(12, 245);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new Size(90, 23);
            this.btnStart.TabIndex = 6;
            this.btnStart.Text = "Start";
            this.btnStart.Click += new EventHandler(this.BtnStart_Click);
            // 
            // btnShutdown
            // 
            this.btnShutdown.Location = new Point(108, 245);
            this.btnShutdown.Name = "btnShutdown";
            this.btnShutdown.Size = new Size(90, 23);
            this.btnShutdown.TabIndex = 7;
            this.btnShutdown.Text = "Shutdown";
            this.btnShutdown.Click += new EventHandler(this.BtnShutdown_Click);
            // 
            // btnStop
            // 
            this.btnStop.Location = new Point(204, 245);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new Size(90, 23);
            this.btnStop.TabIndex = 8;
            this.btnStop.Text = "Stop";
            this.btnStop.Click += new EventHandler(this.BtnStop_Click);
            // 
            // btnSendReport
            // 
            this.btnSendReport.Location = new Point(300, 245);
            this.btnSendReport.Name = "btnSendReport";
            this.btnSendReport.Size = new Size(152, 23);
            this.btnSendReport.TabIndex = 9;
            this.btnSendReport.Text = "Send report";
            this.btnSendReport.Click += new EventHandler(this.BtnSendReport_Click);
            // 
            // lblPhase
            // 
            this.lblPhase.AutoSize = true;
            this.lblPhase.Location = new Point(12, 280);
            this.lblPhase.Name = "lblPhase";
            // 
            // tmrEngineCheck
            // 
            this.tmrEngineCheck.Interval = 1000;
            this.tmrEngineCheck.Tick += new EventHandler(this.TmrEngineCheck_Tick);
            // 
            // tmrFlight
            // 
            this.tmrFlight.Tick += new EventHandler(this.TmrFlight_Tick);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(464, 305);
            this.Controls.Add(this.lblPhase);
            this.Controls.Add(this.btnSendReport);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.btnShutdown);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.lblMaintenance);
            this.Controls.Add(this.lblRoute);
            this.Controls.Add(this.btnLoad);
            this.Controls.Add(this.lstFlights);
            this.Controls.Add(this.lblPilot);
            this.Controls.Add(this.btnLogin);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtCallsign);
            this.Controls.Add(this.lblCallsign);
            this.Controls.Add(this.mnuMain);
            this.MainMenuStrip = this.mnuMain;
            this.Name = "MainForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "VALREFEN";
            this.Load += new EventHandler(this.MainForm_Load);
            this.mnuMain.ResumeLayout(false);
            this.mnuMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
