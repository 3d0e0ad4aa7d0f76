/*
 * Wraps FSUIPC offsets so callers can read and write simulator state as plain properties in
 * familiar units. COffsetSimulation holds simulator-wide values: clock, pause, slew, network
 * state, on-screen message, rate and realism. COffsetAircraft extends it with flight, gear, light,
 * weather and fuel values, and the engine wrappers derive from COffsetAircraft. Each field is an
 * Offset that registers with the FSUIPC connection when the object is built, so a property only
 * reflects, or sends, data after the caller has the connection process that offset's group.
 * Getters scale the raw values on every access, and setters apply the inverse scale.
 */
using System;
using FSUIPC;
using System.Collections;
using VALREFEN.Utility;

namespace VALREFEN.AircraftType
{
    /// <summary>
    /// Simulator-wide state that every aircraft wrapper inherits; each bool property maps true and
    /// false onto 1 and 0 in a 16-bit offset.
    /// </summary>
    public class COffsetSimulation
    {
        public DateTime FsLocalDateTime
            => GetFsDateTime();

        public bool IsOnPause
        {
            get => Convert.ToBoolean(isOnPause.Value);
            set => isOnPause.Value = Convert.ToInt16(value);
        }

        public bool Pause
        {
            get => Convert.ToBoolean(pause.Value);
            set => pause.Value = Convert.ToInt16(value);
        }

        public bool SlewMode
        {
            get => Convert.ToBoolean(slewMode.Value);
            set => slewMode.Value = Convert.ToInt16(value);
        }

        public bool IsOnline
            => Convert.ToBoolean(_isOnline.Value);

        public Int16 TextDisplay
        {
            get { return _textDisplay.Value; }
            set { _textDisplay.Value = value; }
        }

        public string MessageText
        {
            get { return _messageText.Value; }
            set { _messageText.Value = value; }
        }

        public Int16 SimulationRate
        {
            get { return _simulationRate.Value; }
            set { _simulationRate.Value = value; }
        }

        public Int16 Realism
        {
            get { return _realism.Value; }
            set { _realism.Value = value; }
        }

        public Int16 Engine1Failure
        {
            get { return _engine1Failure.Value; }
            set { _engine1Failure.Value = value; }
        }

        #region Variabili private
        /// <summary>
        /// Ten raw bytes of the simulator clock, laid out as GetFsDateTime reads them: bytes 0-2
        /// are hour, minute and second, bytes 6-7 the day of year, and bytes 8-9 the year.
        /// </summary>
        private readonly Offset<byte[]> _fsLocalDateTime = new Offset<byte[]>(0x238, 10);
        private readonly Offset<Int16> isOnPause = new Offset<Int16>(0x264, false);
        /// <summary>
        /// The true argument makes this offset write-only, so processing sends its value instead of
        /// reading it back.
        /// </summary>
        private readonly Offset<Int16> pause = new Offset<Int16>(0x262, true);
        private readonly Offset<Int16> slewMode = new Offset<Int16>(0x5DC);
        private readonly Offset<Int16> _isOnline = new Offset<Int16>("NetworkStatus", 0x7B81);
        private readonly Offset<Int16> _textDisplay = new Offset<Int16>("message", 0x32FA);
        /// <summary>
        /// Shares the "message" group with _textDisplay, so both are processed together; the text
        /// is limited to 128 bytes.
        /// </summary>
        private readonly Offset<string> _messageText = new Offset<string>("message", 0x3380, 128);
        private readonly Offset<Int16> _simulationRate = new Offset<Int16>(0x0C1A);
        private readonly Offset<Int16> _realism = new Offset<Int16>(0x0C44);
        private readonly Offset<Int16> _engine1Failure= new Offset<Int16>(0x0B6B);
        #endregion
        /// <summary>
        /// Starts at the first day of the reported year at the reported hour, minute and second,
        /// then adds the day of year minus one; day 32, for example, adds 31 days. The DateTime
        /// constructor throws on bytes out of range, such as a year of 0 or an hour above 23.
        /// </summary>
        private DateTime GetFsDateTime()
        {
            var year = BitConverter.ToInt16(_fsLocalDateTime.Value, 8);
            var localDateTime= new DateTime(year, 1, 1,_fsLocalDateTime.Value[0],_fsLocalDateTime.Value[1],_fsLocalDateTime.Value[2]);
            var diffDays = BitConverter.ToInt16(_fsLocalDateTime.Value, 6);
            localDateTime = localDateTime.Add(new TimeSpan(diffDays-1, 0, 0, 0));
            return localDateTime;
        }

    }
    /// <summary>
    /// Adds flight, gear, light, weather and fuel values on top of the simulator state. Every
    /// getter converts the raw offset on each call, so repeated reads between two processings
    /// return the same result.
    /// </summary>
    public class COffsetAircraft : COffsetSimulation
    {
        private readonly Offset<int> _airspeed = new Offset<int>("Flight Parameters", 0x2BC);
        private readonly Offset<int> _trueAirspeed = new Offset<int>("Flight Parameters", 0x2B8);
        private readonly Offset<int> _groundSpeed = new Offset<int>("Flight Parameters", 0x2B4);
        private readonly Offset<long> _altitude = new Offset<long>("Flight Parameters", 0x570);
        private readonly Offset<short> _gForce = new Offset<short>("Flight Parameters", 0x11BA);
        private readonly Offset<short> centreGear = new Offset<short>("Gear", 0xBEC);
        private readonly Offset<short> leftGear = new Offset<short>("Gear", 0xBF0);
        private readonly Offset<short> rightGear = new Offset<short>("Gear", 0xBF4);
        private readonly Offset<ushort> gearIsRetractable = new Offset<ushort>("Gear", 0x60C);
        private readonly Offset<ushort> parkingBrakeIsSet = new Offset<ushort>("Gear", 0xBC8);
        /// <summary>
        /// Two bytes read as a 16-bit BitArray and indexed by LightType values, so Landing (2)
        /// selects bit 2.
        /// </summary>
        private readonly Offset<BitArray> lights = new Offset<BitArray>(0xD0C, 2);
        private readonly Offset<ushort> machSpeed = new Offset<ushort>("Flight Parameters", 0x11C6);
        private readonly Offset<short> magVar = new Offset<short>(0x2A0);
        private readonly Offset<short> onGround = new Offset<short>("Flight Parameters", 0x366);
        private readonly Offset<byte> overSpeed = new Offset<byte>("Flight Parameters", 0x36D);
        private readonly Offset<byte> stall = new Offset<byte>("Flight Parameters", 0x36C);
        private readonly Offset<uint> _playerHeadingTrue = new Offset<uint>("Flight Parameters", 0x580);
        private readonly Offset<long> playerLatitude = new Offset<long>("Aircraft Position", 0x560);
        private readonly Offset<long> playerLongitude = new Offset<long>("Aircraft Position", 0x568);
        private readonly Offset<uint> radioAltitude = new Offset<uint>("Flight Parameters", 0x31e4);
        private readonly Offset<short> touchDownGForce = new Offset<short>("Flight Parameters", 0x11B8);
        private readonly Offset<int> touchDownVSpeed = new Offset<int>("Flight Parameters", 0x30C);
        private readonly Offset<int> _verticalSpeed = new Offset<int>("Flight Parameters", 0x2C8);
        private readonly Offset<short> ceiling = new Offset<short>("Weather", 0xEA2);
        private readonly Offset<short> visibility = new Offset<short>("Weather", 0xE8A);
        private readonly Offset<double> ambientVisibility = new Offset<double>("Weather", 0x2DF0);
        private readonly Offset<double> ambientDensity = new Offset<double>("Weather", 0x28C0);
        private readonly Offset<ushort> windDirection = new Offset<ushort>("Weather", 0xE92);
        private readonly Offset<short> windSpeed = new Offset<short>("Weather", 0xE90);
        private readonly Offset<double> windXSpeed = new Offset<double>("Weather", 0x2DC8);
        private readonly Offset<double> windYSpeed = new Offset<double>("Weather", 0x2DD0);
        private readonly Offset<double> windZSpeed = new Offset<double>("Weather", 0x2DD8);
        private readonly Offset<int> zeroFuelWeight = new Offset<int>(0x3BFC);
        private readonly Offset<short> fuelDensityLbsGal = new Offset<short>(0xAF4);
        private readonly Offset<int> bankAngle = new Offset<int>("Flight Parameters", 0x57C);
        private readonly Offset<string> aircraftSimName = new Offset<string>("Flight Parameters", 0x3d00, 256);
        private readonly Offset<int> pitchAngle = new Offset<int>("Flight Parameters", 0x578);
        private readonly Offset<int> autopilot = new Offset<int>("Flight Parameters", 0x7BC);
        private readonly Offset<int> autoThrottle = new Offset<int>("Flight Parameters", 0x80C);

        /// <summary>
        /// Plain flag set by callers; offset processing never touches it.
        /// </summary>
        private bool _isInitialized;

        /// <summary>
        /// Holds the last fuel mass in kilograms obtained through PayloadServices.
        /// </summary>
        private double totFuelWeight = 0.0;



        public int Airspeed
        {
            // The raw value is 128 per displayed unit: 32000 reads as 250, and the setter writes
            // 250 back as 32000.
            get { return Convert.ToInt32(Math.Round(_airspeed.Value / 128.0, 0)); }
            set { _airspeed.Value = value * 128; }
        }

        public int TrueAirspeed
        {
            get { return Convert.ToInt32(Math.Round(_trueAirspeed.Value / 128.0, 0)); }
            set { _trueAirspeed.Value = value * 128; }
        }

        public int GroundSpeed
        {
            // Divides by 33715 and rounds, so a raw 8428750 reads as 250; the setter multiplies
            // back.
            get { return Convert.ToInt32(Math.Round(_groundSpeed.Value / 33715.0, 0)); }
            set { _groundSpeed.Value = Convert.ToInt32(value * 33715.0); }
        }

        public int Altitude
        {
            // Dividing the 64-bit raw value by 2^32 gives metres, and 3.28084 converts them to
            // feet. The result is truncated, so 1000 m reads as 3280, not 3281.
            get { return Convert.ToInt32(Math.Truncate(_altitude.Value / 4294967296.0 * 3.28084)); }
            set { _altitude.Value = Convert.ToInt64(value * 4294967296.0 / 3.28084); }
        }

        public double GForce
        {
            // A raw 625 means 1.0 g; TouchDownGForce uses the same scale.
            get { return _gForce.Value / 625.0; }
        }

        public int CentreGearStatus
        {
            // Integer division by 16383: a value of 16383 yields 1, matching GearPosition.Down,
            // while any partial value below it, such as 8000, yields 0.
            get { return centreGear.Value / 16383; }
        }

        public int LeftGearStatus
        {
            get { return leftGear.Value / 16383; }
        }

        public int RightGearStatus
        {
            get { return rightGear.Value / 16383; }
        }

        public bool GearIsRetractable
        {
            get { return gearIsRetractable.Value == 1; }
        }

        public bool ParkingBrakeIsSet
        {
            // True only for the exact raw value 32767, so partial brake values read as false.
            get { return parkingBrakeIsSet.Value == 32767; }
        }

        public bool LandingLights
        {
            get
            {
                return lights.Value[(int)LightType.Landing];
            }
        }

        public double MachSpeed
        {
            // A raw 20480 is Mach 1.0, rounded to two decimals; 16384 reads as 0.8.
            get { return Math.Round(machSpeed.Value / 20480.0, 2); }
        }

        public double MagVar
        {
            // A signed 16-bit raw value with 65536 units per full circle: 1820 gives about 10.0
            // degrees, and raw values with the top bit set come out negative.
            get { return magVar.Value * 360.0 / 65536.0; }
        }

        public Int16 IsOnGround
        {
            get { return onGround.Value; }
            set { onGround.Value = value; }
        }

        public bool OverSpeed
        {
            get { return Convert.ToBoolean(overSpeed.Value); }
        }

        public bool Stall
        {
            get { return Convert.ToBoolean(stall.Value); }
        }

        public int HeadingTrue
        {
            // An unsigned 32-bit fraction of a full turn. Convert.ToInt32 rounds to nearest with
            // ties to even, so raw values just below 2^32 come back as 360.
            get { return Convert.ToInt32(_playerHeadingTrue.Value * 360.0 / 4294967296.0); }
        }

        public int Bearing
        {
            // Adding 360 before the modulo keeps negative differences in range: heading 5 with
            // variation 10 gives -5 + 360 = 355.
            get
            {
                // Subtracts magnetic variation from true heading, wrapped into 0-359.
                return (Convert.ToInt32(Math.Round(HeadingTrue - MagVar)) + 360) % 360;
            }
        }

        public double PlayerLatitude
        {
            get
            {
                // FsLatitude converts the raw 64-bit position into decimal degrees; the longitude
                // getter does the same with FsLongitude.
                var fsLatitude = new FSUIPC.FsLatitude(playerLatitude.Value);
                return fsLatitude.DecimalDegrees;
            }
        }

        public double PlayerLongitude
        {
            get
            {
                var fsLongitude = new FSUIPC.FsLongitude(playerLongitude.Value);
                return fsLongitude.DecimalDegrees;
            }
        }

        public int RadioAltitude
        {
            // The raw value is 65536 per metre, so 65536000 reads as 3281 ft after rounding.
            get { return Convert.ToInt32(Math.Round(radioAltitude.Value / 65536.0 * 3.28084, 0)); }
            set { radioAltitude.Value = (uint)Convert.ToInt32(value * 65536 / 3.28); }
        }

        public double TouchDownGForce
        {
            get { return touchDownGForce.Value / 625.0; }
        }

        public int TouchDownVSpeed
        {
            // The raw value is 256 per metre per second, and multiplying by 60 and 3.28084 gives
            // feet per minute, so raw 1300 reads as 1000. The setter divides by 196.8504, which is
            // 60 × 3.28084, so 1000 writes back as 1300.
            get { return Convert.ToInt32(Math.Round((touchDownVSpeed.Value * 60 * 3.28084 / 256.0), 4)); }
            set { touchDownVSpeed.Value = Convert.ToInt32(value * 256 / 196.8504); }
        }

        public int VerticalSpeed
        {
            get { return Convert.ToInt32(Math.Round((_verticalSpeed.Value * 60 * 3.28084 / 256.0), 0)); }
            set { _verticalSpeed.Value = Convert.ToInt32(value * 256 / 196.8504); }
        }

        public int Ceiling
        {
            get { return ceiling.Value; }
        }

        public int Visibility
        {
            // The raw value counts hundredths of a statute mile, and 1609.344 is metres per mile,
            // so raw 1000 reads as 16093 metres.
            get { return Convert.ToInt32(visibility.Value / 100.0 * 1609.344); }
        }

        public double AmbientVisibility
        {
            get { return ambientVisibility.Value; }
        }

        public double AmbientDensity
        {
            get { return ambientDensity.Value; }
        }

        public int WindDirection
        {
            // Uses the same 65536-per-circle scale as MagVar, rounded to whole degrees, so raw
            // 16384 reads as 90.
            get { return Convert.ToInt32(Math.Round(windDirection.Value * 360.0 / 65536.0, 0)); }
        }

        public int WindSpeed
        {
            get
            {
                return windSpeed.Value;
            }
        }

        public int WindXSpeed
        {
            // Multiplies by 0.592484, the factor from feet per second to knots, and rounds, so
            // 16.88 reads as 10. Y and Z use the same factor.
            get { return Convert.ToInt32(Math.Round(windXSpeed.Value * 0.592484)); }
        }

        public int WindYSpeed
        {
            get { return Convert.ToInt32(Math.Round(windYSpeed.Value * 0.592484)); }
        }

        public int WindZSpeed
        {
            get { return Convert.ToInt32(Math.Round(windZSpeed.Value * 0.592484)); }
        }

        public int ZeroFuelWeight
        {
            // The raw value is pounds times 256, and 0.453592 converts pounds to kilograms, so raw
            // 25600000 (100000 lb) reads as 45359.
            get { return Convert.ToInt32(Math.Round(zeroFuelWeight.Value / 256.0 * 0.453592, 0)); }
        }

        public bool IsInitialized
        {
            get
            {
                return _isInitialized;
            }

            set
            {
                _isInitialized = value;
            }
        }

        public double FuelDensityLbsGal
        {
            // The raw value is 256 per unit before the project's density conversion constant is
            // applied.
            get { return fuelDensityLbsGal.Value / 256.0 * VALREFENConstants.PDGAL_TO_KGM3; }
        }

        public double BankAngle
        {
            // A signed 32-bit fraction of a full turn, so 2^30 reads as 90 degrees and negative
            // raw values give negative angles; PitchAngle uses the same scale.
            get { return bankAngle.Value * 360.0 / 4294967296.0; }
        }

        public string AircraftSimName
        {
            get { return aircraftSimName.Value; }
        }

        public double PitchAngle
        {
            get { return pitchAngle.Value * 360.0 / 4294967296.0; }
        }

        public double Autopilot
        {
            get { return autopilot.Value; }
        }

        public double AutoThrottle
        {
            get { return autoThrottle.Value; }
        }

        public int ActualFuelOnBoardMass
        {

            get
            {
                // Refreshes payload data on every read, independent of any offset group, and
                // returns the total fuel weight in kilograms rounded to an int. The setter only
                // updates totFuelWeight, which the next read overwrites.
                FSUIPC.FSUIPCConnection.PayloadServices.RefreshData();
                totFuelWeight = FSUIPC.FSUIPCConnection.PayloadServices.FuelWeightKgs;
                return Convert.ToInt32(totFuelWeight);
            }

            set
            {
                totFuelWeight = value;
            }

        }
        public bool FuelQuantityChanged()
        {
            return false;
        }
    }
}
