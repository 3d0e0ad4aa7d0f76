/*
 * Shows live flight-simulator data in a Windows Forms debug window, polling FSUIPC every 100 ms
 * and copying aircraft, engine and weather values into labels. The constructor starts the poll
 * timer, and each tick either opens the connection or, once it is open, processes three named
 * offset groups and then reads two offset holder objects. Buttons let a tester raise
 * OnFlightStarted once a second through a second timer, stop polling and raise
 * OnEngTimerStartInvoked, or set the engine 1 failure value. Closing the form stops polling.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using FSUIPC;
using VALREFEN.AircraftType;

namespace VALREFEN
{
    public class DebugScreen : Form
    {
        private System.ComponentModel.IContainer components;
        private Label lblEngine2Status;
        private Label lblEngine1Status;
        private Label lblMonitorOnGround;
        private Label lblMonitorVspeed;
        private Label label6;
        private Timer TmrFSUIPCDataCollection;
        private Label lblFSUIPCStatus;
        private Label label2;
        private Label lblAPSwitch;
        private Label lblATSwitch;
        private Label lblGForce;
        private Label label8;
        private Label lblVSpeed5ft;
        private Label label9;
        private Label label4;
        private Label label11;
        private Label label12;
        private Label label13;
        private Panel panel1;
        private Label label14;
        private Label label16;
        private Label label15;
        private Label label18;
        private Label label17;
        private Label label19;
        private Label label20;
        private Label label21;
        private Label label22;
        private Label label24;
        private Label label23;
        private Label lblITT;
        private Label lblCHT;
        private Label lblOilQuantity;
        private Label lblMAP;
        private Label lblEGT;
        private Label lblEPR;
        private Label lblOilPress;
        private Label lblOilTemp;
        private Label lblFuelFlowPPH;
        private Label lblN2RPM;
        private Label lblCombustion;
        private Label lblMixtureLever;
        private Label lblPropLever;
        private Label lblTrottleLever;
        private Label lblVibrations;
        private Label label25;
        private Label label28;
        private Label label30;
        private Label label32;
        private Label label34;
        private Panel panel3;
        private Label label44;
        private Label label3;
        private Label label1;
        private Label lblMonitorVSpeedLdg;
        private Label lblEngineTorque;
        private Label label7;
        private Timer TmrDummyFlight;
        private Button BtnDummyFlight;
        private Button BtnEngTimer;
        private Label LblEngineN1RPM;
        private Label label5;
        private Button LblEngineOut;
        private Label lbl_BetaTesting;
        private Label LblVisibility;
        private Label label26;
        private Panel panel2;
        private Label LblAmbientDensity;
        private Label label33;
        private Label LblAmbientVisibility;
        private Label lbl11;
        private Label label10;

        public event EventHandler OnFlightStarted;
        public event EventHandler OnEngTimerStartInvoked;
        public event EventHandler OnFlightStopped;
        /// <summary>
        /// Aircraft and weather offsets; their properties reflect the simulator only after the
        /// Process call in each poll tick.
        /// </summary>
        COffsetAircraft offsets = new COffsetAircraft();
        /// <summary>
        /// Engine offsets, refreshed by the same Process call as the aircraft offsets.
        /// </summary>
        COffsetEngineParameters offsetsEngine = new COffsetEngineParameters();
        public DebugScreen()
        {
            InitializeComponent();
            // At 100 ms the form polls ten times a second, and polling begins as soon as the form
            // is constructed, before it is shown.
            TmrFSUIPCDataCollection.Interval = 100;
            TmrFSUIPCDataCollection.Start();
        }
        /// <summary>
        /// Runs on the UI thread as a Windows Forms timer tick, so it can set label text directly.
        /// </summary>
        private void TmrFSUIPCDataCollection_Tick(object sender, EventArgs e)
        {
           
            try
            {
                // A tick either reads or connects, never both, so the first values appear one tick
                // after the connection opens.
                if (FSUIPCConnection.IsOpen)
                {
                    lblFSUIPCStatus.ForeColor = System.Drawing.Color.Green;
                    lblFSUIPCStatus.Text = "Connected";
                   
                    // Must come before the property reads below, or the labels would show the
                    // values from the previous tick.
                    FSUIPCConnection.Process(new List<string>()
                         { "Flight Parameters", "Engine Parameters", "Weather"});

                    //read current landing speed and G force
                    lblMonitorVSpeedLdg.Text = offsets.TouchDownVSpeed + "ft/min";
                    lblMonitorVspeed.Text = offsets.VerticalSpeed + " ft/min";
                    lblGForce.Text = offsets.TouchDownGForce + " G";
                    lblMonitorOnGround.Text = (offsets.IsOnGround).ToString();
                    // Updates only when RadioAltitude is exactly 1; on every other tick the label
                    // keeps the last value captured.
                    if (offsets.RadioAltitude == 1)
                    {
                        lblVSpeed5ft.Text = offsets.VerticalSpeed.ToString();
                    }
                    //engine parameters
                    LblEngineN1RPM.Text = offsetsEngine.EngineN1RPM.ToString();
                    //controls
                    lblTrottleLever.Text = offsetsEngine.ThrottleLever.ToString();
                    lblPropLever.Text = offsetsEngine.PropLever.ToString();
                    lblMixtureLever.Text = offsetsEngine.MixtureLever.ToString();
                    lblCombustion.Text = offsetsEngine.CombustionFlag.ToString();
                    //engine performance
                    lblPropLever.Text = offsetsEngine.PropLever.ToString();
                    lblN2RPM.Text = offsetsEngine.EngineN2RPM.ToString();
                    lblFuelFlowPPH.Text = offsetsEngine.EngineFuelFlow.ToString();
                    lblOilPress.Text = offsetsEngine.EngineOilPress.ToString();
                    lblOilTemp.Text = offsetsEngine.EngineOilTemp.ToString();
                    lblEPR.Text = offsetsEngine.EngineEPR.ToString();
                    lblEGT.Text = offsetsEngine.EngineEGT.ToString();
                    // "n2" rounds to two decimals with group separators, so 29.921 shows as
                    // "29.92".
                    lblMAP.Text = offsetsEngine.EngineMAP.ToString("n2");
                    lblOilQuantity.Text = offsetsEngine.EngineOilQuantity.ToString();
                    lblVibrations.Text = offsetsEngine.EngineVibration.ToString();
                    lblCHT.Text = offsetsEngine.EngineCHT.ToString("n2");
                    lblITT.Text = offsetsEngine.EngineITT.ToString();
                    
                    lblEngineTorque.Text = offsetsEngine.EngineTorque.ToString(); 
                    //aux
                    lblAPSwitch.Text = offsets.Autopilot.ToString();
                    lblATSwitch.Text = offsets.AutoThrottle.ToString();
                     //weather
                        LblVisibility.Text = offsets.Visibility.ToString();
                        LblAmbientDensity.Text = offsets.AmbientDensity.ToString();
                        LblAmbientVisibility.Text = offsets.AmbientVisibility.ToString();  
                }
                else
                {
                    // A failed Open throws an FSUIPCException, which is caught below, so the
                    // status is set to Connected only after Open succeeds.
                    FSUIPCConnection.Open();
                    lblFSUIPCStatus.ForeColor = System.Drawing.Color.Green;
                    lblFSUIPCStatus.Text = "Connected";
                }
            }
            catch (FSUIPCException ex)
            {
                // Only these two error codes change the status text; any other FSUIPCException
                // leaves it unchanged. The timer keeps running, so the next tick tries Open again.
                if (ex.FSUIPCErrorCode == FSUIPCError.FSUIPC_ERR_NOFS)
                {
                    lblFSUIPCStatus.Text = "No simulator running...";
                }
                else if ((int)ex.FSUIPCErrorCode == 65543)
                {
                    lblFSUIPCStatus.Text = "FS not ready...";
                }
            }
        }
        /// <summary>
        /// Stops polling once the window has closed; the timer itself is disposed through the
        /// components container.
        /// </summary>
        private void CloseDebugForm(object sender, FormClosedEventArgs e)
        {
            TmrFSUIPCDataCollection.Stop();
        }
        /// <summary>
        /// Fires once a second until StopDummyTimer is called, so subscribers receive
        /// OnFlightStarted repeatedly, not once.
        /// </summary>
        private void TmrDummyFlight_Tick(object sender, EventArgs e)
        {
            //for debugging, raise the flight started event
            OnFlightStarted(this, EventArgs.Empty);
        }
        private void BtnDummyFlight_Click(object sender, EventArgs e)
        {
            TmrDummyFlight.Interval = 1000;
            TmrDummyFlight.Start();
        }
        /// <summary>
        /// Has an EventHandler signature, so other code can attach it to one of its own events to
        /// end the repeated flight-start events.
        /// </summary>
        public void StopDummyTimer(object sender, EventArgs e)
        {
            TmrDummyFlight.Stop();
        }
        /// <summary>
        /// Polling stops before the event is raised, so the labels freeze and this form makes no
        /// further Process calls until it is reopened.
        /// </summary>
        private void BtnEngTimer_Click(object sender, EventArgs e)
        {
            TmrFSUIPCDataCollection.Stop();
            OnEngTimerStartInvoked(this, EventArgs.Empty);
        }
        
        //test internal failure of engine #1
        private void LblEngineOut_Click(object sender, EventArgs e)
        {
            // No Process call follows here, so the value reaches the simulator only through a
            // later Process call that covers its group, such as the next poll tick, if polling is
            // still running.
            offsets.Engine1Failure = 1;
        }

        /// <summary>
        /// The components container owns both timers, so they are disposed here together with the
        /// form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds three panels for aircraft, engine and weather values plus the connection status
        /// labels, and wires the timer ticks, the button clicks and FormClosed to the handlers
        /// above. Value labels start with placeholder text until the first connected tick. Layout
        /// is suspended while controls are added and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblEngine2Status = new Label();
            this.lblEngine1Status = new Label();
            this.lblMonitorOnGround = new Label();
            this.lblMonitorVspeed = new Label();
            this.label6 = new Label();
            this.TmrFSUIPCDataCollection = new Timer(this.components);
            this.lblFSUIPCStatus = new Label();
            this.label2 = new Label();
            this.lblAPSwitch = new Label();
            this.lblATSwitch = new Label();
            this.lblGForce = new Label();
            this.label8 = new Label();
            this.lblVSpeed5ft = new Label();
            this.label9 = new Label();
            this.label4 = new Label();
            this.label11 = new Label();
            this.label12 = new Label();
            this.label13 = new Label();
            this.panel1 = new Panel();
            this.LblEngineN1RPM = new Label();
            this.label5 = new Label();
            this.lblEngineTorque = new Label();
            this.label7 = new Label();
            this.label25 = new Label();
            this.lblITT = new Label();
            this.lblCHT = new Label();
            this.lblOilQuantity = new Label();
            this.lblMAP = new Label();
            this.lblEGT = new Label();
            this.lblEPR = new Label();
            this.lblOilPress = new Label();
            this.lblOilTemp = new Label();
            this.lblFuelFlowPPH = new Label();
            this.lblN2RPM = new Label();
            this.lblCombustion = new Label();
            this.lblMixtureLever = new Label();
            this.lblPropLever = new Label();
            this.lblTrottleLever = new Label();
            this.lblVibrations = new Label();
            this.label24 = new Label();
            this.label23 = new Label();
            this.label22 = new Label();
            this.label21 = new Label();
            this.label20 = new Label();
            this.label19 = new Label();
            this.label18 = new Label();
            this.label17 = new Label();
            this.label16 = new Label();
            this.label15 = new Label();
            this.label14 = new Label();
            this.label28 = new Label();
            this.label30 = new Label();
            this.label32 = new Label();
            this.label34 = new Label();
            this.panel3 = new Panel();
            this.LblEngineOut = new Button();
            this.BtnEngTimer = new Button();
            this.BtnDummyFlight = new Button();
            this.label44 = new Label();
            this.lblMonitorVSpeedLdg = new Label();
            this.label3 = new Label();
            this.label1 = new Label();
            this.TmrDummyFlight = new Timer(this.components);
            this.lbl_BetaTesting = new Label();
            this.LblVisibility = new Label();
            this.label26 = new Label();
            this.panel2 = new Panel();
            this.LblAmbientDensity = new Label();
            this.label33 = new Label();
            this.LblAmbientVisibility = new Label();
            this.lbl11 = new Label();
            this.label10 = new Label();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblEngine2Status
            // 
            this.lblEngine2Status.AutoSize = true;
            this.lblEngine2Status.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.lblEngine2Status.ForeColor = Color.Red;
            this.lblEngine2Status.Location = new Point(101, 157);
            this.lblEngine2Status.Name = "lblEngine2Status";
            this.lblEngine2Status.Size = new Size(49, 14);
            this.lblEngine2Status.TabIndex = 67;
            this.lblEngine2Status.Text = "Normal";
            // 
            // lblEngine1Status
            // 
            this.lblEngine1Status.AutoSize = true;
            this.lblEngine1Status.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.lblEngine1Status.ForeColor = Color.Red;
            this.lblEngine1Status.Location = new Point(101, 138);
            this.lblEngine1Status.Name = "lblEngine1Status";
            this.lblEngine1Status.Size = new Size(49, 14);
            this.lblEngine1Status.TabIndex = 63;
            this.lblEngine1Status.Text = "Normal";
            // 
            // lblMonitorOnGround
            // 
            this.lblMonitorOnGround.AutoSize = true;
            this.lblMonitorOnGround.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.lblMonitorOnGround.ForeColor = Color.Red;
            this.lblMonitorOnGround.Location = new Point(101, 119);
            this.lblMonitorOnGround.Name = "lblMonitorOnGround";
            this.lblMonitorOnGround.Size = new Size(27, 14);
            this.lblMonitorOnGround.TabIndex = 61;
            this.lblMonitorOnGround.Text = "Yes";
            // 
            // lblMonitorVspeed
            // 
            this.lblMonitorVspeed.AutoSize = true;
            this.lblMonitorVspeed.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.lblMonitorVspeed.ForeColor = Color.Red;
            this.lblMonitorVspeed.Location = new Point(101, 81);
            this.lblMonitorVspeed.Name = "lblMonitorVspeed";
            this.lblMonitorVspeed.Size = new Size(59, 14);
            this.lblMonitorVspeed.TabIndex = 59;
            this.lblMonitorVspeed.Text = "0 ft/min";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new Font("Tahoma", 9F);
            this.label6.ForeColor = Color.FromArgb(15, 57, 107);
            this.label6.Location = new Point(17, 41);
            this.label6.Name = "label6";
            this.label6.Size = new Size(78, 14);
            this.label6.TabIndex = 56;
            this.label6.Text = "VSpeed Ldg:";
            // 
            // TmrFSUIPCDataCollection
            // 
            this.TmrFSUIPCDataCollection.Tick += new EventHandler(this.TmrFSUIPCDataCollection_Tick);
            // 
            // lblFSUIPCStatus
            // 
            this.lblFSUIPCStatus.AutoSize = true;
            this.lblFSUIPCStatus.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.lblFSUIPCStatus.ForeColor = Color.Red;
            this.lblFSUIPCStatus.Location = new Point(107, 449);
            this.lblFSUIPCStatus.Name = "lblFSUIPCStatus";
            this.lblFSUIPCStatus.Size = new Size(99, 14);
            this.lblFSUIPCStatus.TabIndex = 72;
            this.lblFSUIPCStatus.Text = "Not Connected";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Tahoma", 9F);
            this.label2.ForeColor = Color.FromArgb(15, 57, 107);
            this.label2.Location = new Point(12, 449);
            this.label2.Name = "label2";
            this.label2.Size = new Size(89, 14);
            this.label2.TabIndex = 71;
            this.label2.Text = "FSUIPC Status:";
            // 
            // lblAPSwitch
            // 
            this.lblAPSwitch.AutoSize = true;
            this.lblAPSwitch.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.lblAPSwitch.ForeColor = Color.Red;
            this.lblAPSwitch.Location = new Point(101, 176);
            this.lblAPSwitch.Name = "lblAPSwitch";
            this.lblAPSwitch.Size = new Size(28, 14);
            this.lblAPSwitch.TabIndex = 75;
            this.lblAPSwitch.Text = "OFF";
            // 
            // lblATSwitch
            // 
            this.lblATSwitch.AutoSize = true;
            this.lblATSwitch.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.lblATSwitch.ForeColor = Color.Red;
            this.lblATSwitch.Location = new Point(101, 194);
            this.lblATSwitch.Name = "lblATSwitch";
            this.lblATSwitch.Size = new Size(28, 14);
            this.lblATSwitch.TabIndex = 76;
            this.lblATSwitch.Text = "OFF";
            // 
            // lblGForce
            // 
            this.lblGForce.AutoSize = true;
            this.lblGForce.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.lblGForce.ForeColor = Color.Red;
            this.lblGForce.Location = new Point(101, 62);
            this.lblGForce.Name = "lblGForce";
            this.lblGForce.Size = new Size(27, 14);
            this.lblGForce.TabIndex = 78;
            this.lblGForce.Text = "0 G";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new Font("Tahoma", 9F);
            this.label8.ForeColor = Color.FromArgb(15, 57, 107);
            this.label8.Location = new Point(17, 62);
            this.label8.Name = "label8";
            this.label8.Size = new Size(43, 14);
            this.label8.TabIndex = 77;
            this.label8.Text = "G Ldg:";
            // 
            // lblVSpeed5ft
            // 
            this.lblVSpeed5ft.AutoSize = true;
            this.lblVSpeed5ft.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.lblVSpeed5ft.ForeColor = Color.Red;
            this.lblVSpeed5ft.Location = new Point(101, 100);
            this.lblVSpeed5ft.Name = "lblVSpeed5ft";
            this.lblVSpeed5ft.Size = new Size(59, 14);
            this.lblVSpeed5ft.TabIndex = 80;
            this.lblVSpeed5ft.Text = "0 ft/min";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new Font("Tahoma", 9F);
            this.label9.ForeColor = Color.FromArgb(15, 57, 107);
            this.label9.Location = new Point(17, 100);
            this.label9.Name = "label9";
            this.label9.Size = new Size(74, 14);
            this.label9.TabIndex = 79;
            this.label9.Text = "VSpeed 5ft:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Tahoma", 9F);
            this.label4.ForeColor = Color.FromArgb(15, 57, 107);
            this.label4.Location = new Point(17, 45);
            this.label4.Name = "label4";
            this.label4.Size = new Size(90, 14);
            this.label4.TabIndex = 81;
            this.label4.Text = "Throttle Lever:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new Font("Tahoma", 9F);
            this.label11.ForeColor = Color.FromArgb(15, 57, 107);
            this.label11.Location = new Point(17, 62);
            this.label11.Name = "label11";
            this.label11.Size = new Size(70, 14);
            this.label11.TabIndex = 82;
            this.label11.Text = "Prop Lever:";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new Font("Tahoma", 9F);
            this.label12.ForeColor = Color.FromArgb(15, 57, 107);
            this.label12.Location = new Point(17, 79);
            this.label12.Name = "label12";
            this.label12.Size = new Size(85, 14);
            this.label12.TabIndex = 83;
            this.label12.Text = "Mixture Lever:";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new Font("Tahoma", 9F);
            this.label13.ForeColor = Color.FromArgb(15, 57, 107);
            this.label13.Location = new Point(17, 96);
            this.label13.Name = "label13";
            this.label13.Size = new Size(75, 14);
            this.label13.TabIndex = 84;
            this.label13.Text = "Combustion:";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.LblEngineN1RPM);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.lblEngineTorque);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.label25);
            this.panel1.Controls.Add(this.lblITT);
            this.panel1.Controls.Add(this.lblCHT);
            this.panel1.Controls.Add(this.lblOilQuantity);
            this.panel1.Controls.Add(this.lblMAP);
            this.panel1.Controls.Add(this.lblEGT);
            this.panel1.Controls.Add(this.lblEPR);
            this.panel1.Controls.Add(this.lblOilPress);
            this.panel1.Controls.Add(this.lblOilTemp);
            this.panel1.Controls.Add(this.lblFuelFlowPPH);
            this.panel1.Controls.Add(this.lblN2RPM);
            this.panel1.Controls.Add(this.lblCombustion);
            this.panel1.Controls.Add(this.lblMixtureLever);
            this.panel1.Controls.Add(this.lblPropLever);
            this.panel1.Controls.Add(this.lblTrottleLever);
            this.panel1.Controls.Add(this.lblVibrations);
            this.panel1.Controls.Add(this.label24);
            this.panel1.Controls.Add(this.label23);
            this.panel1.Controls.Add(this.label22);
            this.panel1.Controls.Add(this.label21);
            this.panel1.Controls.Add(this.label20);
            this.panel1.Controls.Add(this.label19);
            this.panel1.Controls.Add(this.label18);
            this.panel1.Controls.Add(this.label17);
            this.panel1.Controls.Add(this.label16);
            this.panel1.Controls.Add(this.label15);
            this.panel1.Controls.Add(this.label14);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label13);
            this.panel1.Controls.Add(this.label11);
            this.panel1.Controls.Add(this.label12);
            this.panel1.Location = new Point(228, 81);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(269, 365);
            this.panel1.TabIndex = 85;
            // 
            // LblEngineN1RPM
            // 
            this.LblEngineN1RPM.AutoSize = true;
            this.LblEngineN1RPM.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.LblEngineN1RPM.ForeColor = Color.Red;
            this.LblEngineN1RPM.Location = new Point(232, 45);
            this.LblEngineN1RPM.Name = "LblEngineN1RPM";
            this.LblEngineN1RPM.Size = new Size(27, 14);
            this.LblEngineN1RPM.TabIndex = 115;
            this.LblEngineN1RPM.Text = "1.0";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new Font("Tahoma", 9F);
            this.label5.ForeColor = Color.FromArgb(15, 57, 107);
            this.label5.Location = new Point(169, 45);
            this.label5.Name = "label5";
            this.label5.Size = new Size(57, 14);
            this.label5.TabIndex = 114;
            this.label5.Text = "N1 RPM: ";
            // 
            // lblEngineTorque
            // 
            this.lblEngineTorque.AutoSize = true;
            this.lblEngineTorque.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.lblEngineTorque.ForeColor = Color.Red;
            this.lblEngineTorque.Location = new Point(136, 284);
            this.lblEngineTorque.Name = "lblEngineTorque";
            this.lblEngineTorque.Size = new Size(27, 14);
            this.lblEngineTorque.TabIndex = 113;
            this.lblEngineTorque.Text = "1.0";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new Font("Tahoma", 9F);
            this.label7.ForeColor = Color.FromArgb(15, 57, 107);
            this.label7.Location = new Point(17, 284);
            this.label7.Name = "label7";
            this.label7.Size = new Size(67, 14);
            this.label7.TabIndex = 112;
            this.label7.Text = "Torque %:";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label25.ForeColor = Color.Red;
            this.label25.Location = new Point(17, 21);
            this.label25.Name = "label25";
            this.label25.Size = new Size(138, 14);
            this.label25.TabIndex = 111;
            this.label25.Text = "ENGINE PARAMETERS";
            // 
            // lblITT
            // 
            this.lblITT.AutoSize = true;
            this.lblITT.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.lblITT.ForeColor = Color.Red;
            this.lblITT.Location = new Point(232, 62);
            this.lblITT.Name = "lblITT";
            this.lblITT.Size = new Size(27, 14);
            this.lblITT.TabIndex = 110;
            this.lblITT.Text = "1.0";
            // 
            // lblCHT
            // 
            this.lblCHT.AutoSize = true;
            this.lblCHT.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.lblCHT.ForeColor = Color.Red;
            this.lblCHT.Location = new Point(136, 268);
            this.lblCHT.Name = "lblCHT";
            this.lblCHT.Size = new Size(27, 14);
            this.lblCHT.TabIndex = 109;
            this.lblCHT.Text = "1.0";
            // 
            // lblOilQuantity
            // 
            this.lblOilQuantity.AutoSize = true;
            this.lblOilQuantity.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.lblOilQuantity.ForeColor = Color.Red;
            this.lblOilQuantity.Location = new Point(136, 237);
            this.lblOilQuantity.Name = "lblOilQuantity";
            this.lblOilQuantity.Size = new Size(27, 14);
            this.lblOilQuantity.TabIndex = 108;
            this.lblOilQuantity.Text = "1.0";
            // 
            // lblMAP
            // 
            this.lblMAP.AutoSize = true;
            this.lblMAP.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.lblMAP.ForeColor = Color.Red;
            this.lblMAP.Location = new Point(136, 219);
            this.lblMAP.Name = "lblMAP";
            this.lblMAP.Size = new Size(27, 14);
            this.lblMAP.TabIndex = 107;
            this.lblMAP.Text = "1.0";
            // 
            // lblEGT
            // 
            this.lblEGT.AutoSize = true;
            this.lblEGT.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.lblEGT.ForeColor = Color.Red;
            this.lblEGT.Location = new Point(136, 203);
            this.lblEGT.Name = "lblEGT";
            this.lblEGT.Size = new Size(27, 14);
            this.lblEGT.TabIndex = 106;
            this.lblEGT.Text = "1.0";
            // 
            // lblEPR
            // 
            this.lblEPR.AutoSize = true;
            this.lblEPR.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.lblEPR.ForeColor = Color.Red;
            this.lblEPR.Location = new Point(136, 186);
            this.lblEPR.Name = "lblEPR";
            this.lblEPR.Size = new Size(27, 14);
            this.lblEPR.TabIndex = 105;
            this.lblEPR.Text = "1.0";
            // 
            // lblOilPress
            // 
            this.lblOilPress.AutoSize = true;
            this.lblOilPress.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.lblOilPress.ForeColor = Color.Red;
            this.lblOilPress.Location = new Point(136, 169);
            this.lblOilPress.Name = "lblOilPress";
            this.lblOilPress.Size = new Size(27, 14);
            this.lblOilPress.TabIndex = 104;
            this.lblOilPress.Text = "1.0";
            // 
            // lblOilTemp
            // 
            this.lblOilTemp.AutoSize = true;
            this.lblOilTemp.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.lblOilTemp.ForeColor = Color.Red;
            this.lblOilTemp.Location = new Point(136, 151);
            this.lblOilTemp.Name = "lblOilTemp";
            this.lblOilTemp.Size = new Size(27, 14);
            this.lblOilTemp.TabIndex = 103;
            this.lblOilTemp.Text = "1.0";
            // 
            // lblFuelFlowPPH
            // 
            this.lblFuelFlowPPH.AutoSize = true;
            this.lblFuelFlowPPH.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.lblFuelFlowPPH.ForeColor = Color.Red;
            this.lblFuelFlowPPH.Location = new Point(136, 132);
            this.lblFuelFlowPPH.Name = "lblFuelFlowPPH";
            this.lblFuelFlowPPH.Size = new Size(27, 14);
            this.lblFuelFlowPPH.TabIndex = 102;
            this.lblFuelFlowPPH.Text = "1.0";
            // 
            // lblN2RPM
            // 
            this.lblN2RPM.AutoSize = true;
            this.lblN2RPM.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.lblN2RPM.ForeColor = Color.Red;
            this.lblN2RPM.Location = new Point(136, 113);
            this.lblN2RPM.Name = "lblN2RPM";
            this.lblN2RPM.Size = new Size(27, 14);
            this.lblN2RPM.TabIndex = 101;
            this.lblN2RPM.Text = "1.0";
            // 
            // lblCombustion
            // 
            this.lblCombustion.AutoSize = true;
            this.lblCombustion.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.lblCombustion.ForeColor = Color.Red;
            this.lblCombustion.Location = new Point(136, 96);
            this.lblCombustion.Name = "lblCombustion";
            this.lblCombustion.Size = new Size(27, 14);
            this.lblCombustion.TabIndex = 100;
            this.lblCombustion.Text = "1.0";
            // 
            // lblMixtureLever
            // 
            this.lblMixtureLever.AutoSize = true;
            this.lblMixtureLever.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.lblMixtureLever.ForeColor = Color.Red;
            this.lblMixtureLever.Location = new Point(136, 79);
            this.lblMixtureLever.Name = "lblMixtureLever";
            this.lblMixtureLever.Size = new Size(27, 14);
            this.lblMixtureLever.TabIndex = 99;
            this.lblMixtureLever.Text = "1.0";
            // 
            // lblPropLever
            // 
            this.lblPropLever.AutoSize = true;
            this.lblPropLever.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.lblPropLever.ForeColor = Color.Red;
            this.lblPropLever.Location = new Point(136, 62);
            this.lblPropLever.Name = "lblPropLever";
            this.lblPropLever.Size = new Size(27, 14);
            this.lblPropLever.TabIndex = 98;
            this.lblPropLever.Text = "1.0";
            // 
            // lblTrottleLever
            // 
            this.lblTrottleLever.AutoSize = true;
            this.lblTrottleLever.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.lblTrottleLever.ForeColor = Color.Red;
            this.lblTrottleLever.Location = new Point(136, 45);
            this.lblTrottleLever.Name = "lblTrottleLever";
            this.lblTrottleLever.Size = new Size(27, 14);
            this.lblTrottleLever.TabIndex = 97;
            this.lblTrottleLever.Text = "1.0";
            // 
            // lblVibrations
            // 
            this.lblVibrations.AutoSize = true;
            this.lblVibrations.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.lblVibrations.ForeColor = Color.Red;
            this.lblVibrations.Location = new Point(136, 252);
            this.lblVibrations.Name = "lblVibrations";
            this.lblVibrations.Size = new Size(27, 14);
            this.lblVibrations.TabIndex = 96;
            this.lblVibrations.Text = "1.0";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Font = new Font("Tahoma", 9F);
            this.label24.ForeColor = Color.FromArgb(15, 57, 107);
            this.label24.Location = new Point(169, 62);
            this.label24.Name = "label24";
            this.label24.Size = new Size(48, 14);
            this.label24.TabIndex = 95;
            this.label24.Text = "ITT °C:";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new Font("Tahoma", 9F);
            this.label23.ForeColor = Color.FromArgb(15, 57, 107);
            this.label23.Location = new Point(17, 268);
            this.label23.Name = "label23";
            this.label23.Size = new Size(50, 14);
            this.label23.TabIndex = 94;
            this.label23.Text = "CHT °F:";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new Font("Tahoma", 9F);
            this.label22.ForeColor = Color.FromArgb(15, 57, 107);
            this.label22.Location = new Point(17, 252);
            this.label22.Name = "label22";
            this.label22.Size = new Size(113, 14);
            this.label22.TabIndex = 93;
            this.label22.Text = "Vibration (1.0-5.0):";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new Font("Tahoma", 9F);
            this.label21.ForeColor = Color.FromArgb(15, 57, 107);
            this.label21.Location = new Point(17, 235);
            this.label21.Name = "label21";
            this.label21.Size = new Size(91, 14);
            this.label21.TabIndex = 92;
            this.label21.Text = "Oil Quantity %:";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new Font("Tahoma", 9F);
            this.label20.ForeColor = Color.FromArgb(15, 57, 107);
            this.label20.Location = new Point(17, 219);
            this.label20.Name = "label20";
            this.label20.Size = new Size(35, 14);
            this.label20.TabIndex = 91;
            this.label20.Text = "MAP:";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new Font("Tahoma", 9F);
            this.label19.ForeColor = Color.FromArgb(15, 57, 107);
            this.label19.Location = new Point(17, 203);
            this.label19.Name = "label19";
            this.label19.Size = new Size(34, 14);
            this.label19.TabIndex = 90;
            this.label19.Text = "EGT:";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new Font("Tahoma", 9F);
            this.label18.ForeColor = Color.FromArgb(15, 57, 107);
            this.label18.Location = new Point(17, 186);
            this.label18.Name = "label18";
            this.label18.Size = new Size(32, 14);
            this.label18.TabIndex = 89;
            this.label18.Text = "EPR:";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new Font("Tahoma", 9F);
            this.label17.ForeColor = Color.FromArgb(15, 57, 107);
            this.label17.Location = new Point(17, 169);
            this.label17.Name = "label17";
            this.label17.Size = new Size(74, 14);
            this.label17.TabIndex = 88;
            this.label17.Text = "Oil Press Psi:";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new Font("Tahoma", 9F);
            this.label16.ForeColor = Color.FromArgb(15, 57, 107);
            this.label16.Location = new Point(17, 151);
            this.label16.Name = "label16";
            this.label16.Size = new Size(77, 14);
            this.label16.TabIndex = 87;
            this.label16.Text = "Oil Temp °C:";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new Font("Tahoma", 9F);
            this.label15.ForeColor = Color.FromArgb(15, 57, 107);
            this.label15.Location = new Point(17, 132);
            this.label15.Name = "label15";
            this.label15.Size = new Size(88, 14);
            this.label15.TabIndex = 86;
            this.label15.Text = "Fuel Flow PPH:";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new Font("Tahoma", 9F);
            this.label14.ForeColor = Color.FromArgb(15, 57, 107);
            this.label14.Location = new Point(17, 113);
            this.label14.Name = "label14";
            this.label14.Size = new Size(53, 14);
            this.label14.TabIndex = 85;
            this.label14.Text = "N2 RPM:";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Font = new Font("Tahoma", 9F);
            this.label28.ForeColor = Color.FromArgb(15, 57, 107);
            this.label28.Location = new Point(17, 81);
            this.label28.Name = "label28";
            this.label28.Size = new Size(54, 14);
            this.label28.TabIndex = 58;
            this.label28.Text = "VSpeed:";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Font = new Font("Tahoma", 9F);
            this.label30.ForeColor = Color.FromArgb(15, 57, 107);
            this.label30.Location = new Point(17, 119);
            this.label30.Name = "label30";
            this.label30.Size = new Size(67, 14);
            this.label30.TabIndex = 60;
            this.label30.Text = "OnGround:";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Font = new Font("Tahoma", 9F);
            this.label32.ForeColor = Color.FromArgb(15, 57, 107);
            this.label32.Location = new Point(17, 138);
            this.label32.Name = "label32";
            this.label32.Size = new Size(68, 14);
            this.label32.TabIndex = 62;
            this.label32.Text = "Engine #1:";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Font = new Font("Tahoma", 9F);
            this.label34.ForeColor = Color.FromArgb(15, 57, 107);
            this.label34.Location = new Point(17, 157);
            this.label34.Name = "label34";
            this.label34.Size = new Size(68, 14);
            this.label34.TabIndex = 66;
            this.label34.Text = "Engine #2:";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.LblEngineOut);
            this.panel3.Controls.Add(this.BtnEngTimer);
            this.panel3.Controls.Add(this.BtnDummyFlight);
            this.panel3.Controls.Add(this.label44);
            this.panel3.Controls.Add(this.label6);
            this.panel3.Controls.Add(this.lblMonitorVSpeedLdg);
            this.panel3.Controls.Add(this.lblVSpeed5ft);
            this.panel3.Controls.Add(this.lblMonitorVspeed);
            this.panel3.Controls.Add(this.label28);
            this.panel3.Controls.Add(this.label9);
            this.panel3.Controls.Add(this.lblGForce);
            this.panel3.Controls.Add(this.lblMonitorOnGround);
            this.panel3.Controls.Add(this.label30);
            this.panel3.Controls.Add(this.label8);
            this.panel3.Controls.Add(this.lblATSwitch);
            this.panel3.Controls.Add(this.lblEngine1Status);
            this.panel3.Controls.Add(this.label32);
            this.panel3.Controls.Add(this.lblAPSwitch);
            this.panel3.Controls.Add(this.label3);
            this.panel3.Controls.Add(this.lblEngine2Status);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Controls.Add(this.label34);
            this.panel3.Location = new Point(6, 81);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(216, 365);
            this.panel3.TabIndex = 86;
            // 
            // LblEngineOut
            // 
            this.LblEngineOut.Location = new Point(19, 309);
            this.LblEngineOut.Name = "LblEngineOut";
            this.LblEngineOut.Size = new Size(173, 35);
            this.LblEngineOut.TabIndex = 113;
            this.LblEngineOut.Text = "Fail Engine #1";
            this.LblEngineOut.UseVisualStyleBackColor = true;
            this.LblEngineOut.Click += new EventHandler(this.LblEngineOut_Click);
            // 
            // BtnEngTimer
            // 
            this.BtnEngTimer.Location = new Point(20, 268);
            this.BtnEngTimer.Name = "BtnEngTimer";
            this.BtnEngTimer.Size = new Size(173, 35);
            this.BtnEngTimer.TabIndex = 87;
            this.BtnEngTimer.Text = "Start Engine Check Timer";
            this.BtnEngTimer.UseVisualStyleBackColor = true;
            this.BtnEngTimer.Click += new EventHandler(this.BtnEngTimer_Click);
            // 
            // BtnDummyFlight
            // 
            this.BtnDummyFlight.Location = new Point(19, 227);
            this.BtnDummyFlight.Name = "BtnDummyFlight";
            this.BtnDummyFlight.Size = new Size(173, 35);
            this.BtnDummyFlight.TabIndex = 93;
            this.BtnDummyFlight.Text = "Start Auto Flight";
            this.BtnDummyFlight.UseVisualStyleBackColor = true;
            this.BtnDummyFlight.Click += new EventHandler(this.BtnDummyFlight_Click);
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label44.ForeColor = Color.Red;
            this.label44.Location = new Point(17, 17);
            this.label44.Name = "label44";
            this.label44.Size = new Size(157, 14);
            this.label44.TabIndex = 112;
            this.label44.Text = "AIRCRAFT PARAMETERS";
            // 
            // lblMonitorVSpeedLdg
            // 
            this.lblMonitorVSpeedLdg.AutoSize = true;
            this.lblMonitorVSpeedLdg.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.lblMonitorVSpeedLdg.ForeColor = Color.Red;
            this.lblMonitorVSpeedLdg.Location = new Point(101, 41);
            this.lblMonitorVSpeedLdg.Name = "lblMonitorVSpeedLdg";
            this.lblMonitorVSpeedLdg.Size = new Size(59, 14);
            this.lblMonitorVSpeedLdg.TabIndex = 57;
            this.lblMonitorVSpeedLdg.Text = "0 ft/min";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Tahoma", 9F);
            this.label3.ForeColor = Color.FromArgb(15, 57, 107);
            this.label3.Location = new Point(17, 194);
            this.label3.Name = "label3";
            this.label3.Size = new Size(68, 14);
            this.label3.TabIndex = 74;
            this.label3.Text = "AT Switch:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Tahoma", 9F);
            this.label1.ForeColor = Color.FromArgb(15, 57, 107);
            this.label1.Location = new Point(16, 176);
            this.label1.Name = "label1";
            this.label1.Size = new Size(67, 14);
            this.label1.TabIndex = 73;
            this.label1.Text = "AP Switch:";
            // 
            // TmrDummyFlight
            // 
            this.TmrDummyFlight.Tick += new EventHandler(this.TmrDummyFlight_Tick);
            // 
            // lbl_BetaTesting
            // 
            this.lbl_BetaTesting.BackColor = Color.FromArgb(32, 32, 32);
            this.lbl_BetaTesting.Font = new Font("Bahnschrift", 15F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lbl_BetaTesting.ForeColor = Color.Red;
            this.lbl_BetaTesting.Location = new Point(2, 9);
            this.lbl_BetaTesting.Name = "lbl_BetaTesting";
            this.lbl_BetaTesting.Size = new Size(823, 69);
            this.lbl_BetaTesting.TabIndex = 87;
            this.lbl_BetaTesting.Text = "ATTENZIONE! QUESTI SETTAGGI POSSONO COMPROMETTERE LA REGISTRAZIONE! USE AT YOUR OWN RISK!";
            this.lbl_BetaTesting.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // LblVisibility
            // 
            this.LblVisibility.AutoSize = true;
            this.LblVisibility.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.LblVisibility.ForeColor = Color.Red;
            this.LblVisibility.Location = new Point(155, 45);
            this.LblVisibility.Name = "LblVisibility";
            this.LblVisibility.Size = new Size(27, 14);
            this.LblVisibility.TabIndex = 117;
            this.LblVisibility.Text = "1.0";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Font = new Font("Tahoma", 9F);
            this.label26.ForeColor = Color.FromArgb(15, 57, 107);
            this.label26.Location = new Point(12, 45);
            this.label26.Name = "label26";
            this.label26.Size = new Size(76, 14);
            this.label26.TabIndex = 116;
            this.label26.Text = "Visibility (m):";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.LblAmbientDensity);
            this.panel2.Controls.Add(this.label33);
            this.panel2.Controls.Add(this.LblAmbientVisibility);
            this.panel2.Controls.Add(this.lbl11);
            this.panel2.Controls.Add(this.LblVisibility);
            this.panel2.Controls.Add(this.label26);
            this.panel2.Controls.Add(this.label10);
            this.panel2.Location = new Point(503, 81);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(322, 365);
            this.panel2.TabIndex = 88;
            // 
            // LblAmbientDensity
            // 
            this.LblAmbientDensity.AutoSize = true;
            this.LblAmbientDensity.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.LblAmbientDensity.ForeColor = Color.Red;
            this.LblAmbientDensity.Location = new Point(155, 81);
            this.LblAmbientDensity.Name = "LblAmbientDensity";
            this.LblAmbientDensity.Size = new Size(27, 14);
            this.LblAmbientDensity.TabIndex = 122;
            this.LblAmbientDensity.Text = "1.0";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Font = new Font("Tahoma", 9F);
            this.label33.ForeColor = Color.FromArgb(15, 57, 107);
            this.label33.Location = new Point(12, 81);
            this.label33.Name = "label33";
            this.label33.Size = new Size(101, 14);
            this.label33.TabIndex = 121;
            this.label33.Text = "Ambient Density:";
            // 
            // LblAmbientVisibility
            // 
            this.LblAmbientVisibility.AutoSize = true;
            this.LblAmbientVisibility.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.LblAmbientVisibility.ForeColor = Color.Red;
            this.LblAmbientVisibility.Location = new Point(155, 62);
            this.LblAmbientVisibility.Name = "LblAmbientVisibility";
            this.LblAmbientVisibility.Size = new Size(27, 14);
            this.LblAmbientVisibility.TabIndex = 120;
            this.LblAmbientVisibility.Text = "1.0";
            // 
            // lbl11
            // 
            this.lbl11.AutoSize = true;
            this.lbl11.Font = new Font("Tahoma", 9F);
            this.lbl11.ForeColor = Color.FromArgb(15, 57, 107);
            this.lbl11.Location = new Point(12, 62);
            this.lbl11.Name = "lbl11";
            this.lbl11.Size = new Size(126, 14);
            this.lbl11.TabIndex = 119;
            this.lbl11.Text = "Ambient Visibility (m):";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label10.ForeColor = Color.Red;
            this.label10.Location = new Point(12, 21);
            this.label10.Name = "label10";
            this.label10.Size = new Size(155, 14);
            this.label10.TabIndex = 118;
            this.label10.Text = "WEATHER PARAMETERS";
            // 
            // DebugScreen
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(836, 472);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.lbl_BetaTesting);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.lblFSUIPCStatus);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DebugScreen";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "DebugScreen";
            this.FormClosed += new FormClosedEventHandler(this.CloseDebugForm);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
