/*
 * Adds N1 values for two jet engines to the aircraft wrapper, read as doubles in the "JetEngines"
 * group.
 */
using FSUIPC;
using System;

namespace VALREFEN.AircraftType
{
    public class COffsetEngineJet : COffsetAircraft
    {
        private readonly Offset<double> _percentN1Engine1 = new Offset<double>("JetEngines", 0x2000);
        private readonly Offset<double> _percentN1Engine2 = new Offset<double>("JetEngines", 0x2100);

        #region Public Properties

        public int PercentN1Engine1
        {
            
            // Convert.ToInt32 rounds to nearest with ties to even, so 84.5 reads as 84; the setter
            // writes the int unchanged.
            get
            {
                return Convert.ToInt32(_percentN1Engine1.Value);
            }
            set
            {
                _percentN1Engine1.Value = value;
            }
        }

        public int PercentN1Engine2
        {
            
            get
            {
                return Convert.ToInt32(_percentN1Engine2.Value);
            }
            set
            {
                _percentN1Engine2.Value = value;
            }
        }

        #endregion
    }
}
