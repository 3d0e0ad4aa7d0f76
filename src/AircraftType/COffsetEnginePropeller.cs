/*
 * Adds propeller RPM and two torque readings for each of two propellers to the aircraft wrapper.
 * All of them sit in the "PropEngines" group, so they are processed together.
 */
using FSUIPC;
using System;

namespace VALREFEN.AircraftType
{
    class COffsetEnginePropeller:COffsetAircraft
    {
        private readonly Offset<double> _prop1RPM = new Offset<double>("PropEngines", 0x2400);
        private readonly Offset<double> _prop2RPM = new Offset<double>("PropEngines", 0x2500);

        
        #region Private Variables
        /// <summary>
        /// These addresses are decimal literals, unlike the hex used elsewhere: 2200 is 0x898, 2352
        /// is 0x930, 2336 is 0x920 and 2488 is 0x9B8.
        /// </summary>
        private readonly Offset<int> _prop1TorquePercent = new Offset<int>("PropEngines", 2200);
        private readonly Offset<int> _prop2TorquePercent = new Offset<int>("PropEngines", 2352);
        private readonly Offset<float> _prop1TorqueValue = new Offset<float>("PropEngines", 2336);
        private readonly Offset<float> _prop2TorqueValue = new Offset<float>("PropEngines", 2488);
        #endregion

        #region Public Properties

        public int Prop1RPM
        {
            
            get
            {
                // RPM is held as a double and rounded to the nearest int, ties to even.
                return Convert.ToInt32(_prop1RPM.Value);
            }
            set
            {
                _prop1RPM.Value = value;
            }
        }
        public int Prop2RPM
        {
            
            get
            {
                return Convert.ToInt32(_prop2RPM.Value);
            }
            set
            {
                _prop2RPM.Value = value;
            }
        }

        public int Prop1TorquePercent
        {
            
            get
            {
                // 16384 means 100 percent, so raw 4096 reads as 25; the setter stores its argument
                // without this scale.
                return Convert.ToInt32(_prop1TorquePercent.Value / 16384.0 * 100);
            }
            set
            {
                _prop1TorquePercent.Value = value;
            }
        }
        public int Prop2TorquePercent
        {
            
            get
            {
                return Convert.ToInt32(_prop2TorquePercent.Value / 16384.0 * 100);
            }
            set
            {
                _prop2TorquePercent.Value = value;
            }
        }

        public float Prop1TorqueValue
        {
            
            get
            {
                // Returns the float as read, with no conversion.
                return _prop1TorqueValue.Value;
                
            }
            set
            {
                _prop1TorqueValue.Value = value;
            }
        }
        public float Prop2TorqueValue
        {
            
            get
            {
                return _prop2TorqueValue.Value;

            }
            set
            {
                _prop2TorqueValue.Value = value;
            }
        }

        #endregion
    }
}
