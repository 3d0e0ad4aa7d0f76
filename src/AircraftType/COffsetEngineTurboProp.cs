/*
 * Exposes the twin turboprop's N1 readings as whole numbers over double offsets in the JetEngines
 * group, rounding on read, so 19.5 reads as 20.
 */
using FSUIPC;
using System;

namespace VALREFEN.AircraftType
{
    public class COffsetEngineTurboProp : COffsetAircraft
    {
        // FSUIPC Offset
        private FSUIPC.Offset<double> _percentN1Engine1 = new FSUIPC.Offset<double>("JetEngines", 0x2000);
        public int PercentN1Engine1 { get { return Convert.ToInt32(_percentN1Engine1.Value); } set { _percentN1Engine1.Value = value; } }

        private FSUIPC.Offset<double> _percentN1Engine2 = new FSUIPC.Offset<double>("JetEngines", 0x2100);
        public int PercentN1Engine2 { get { return Convert.ToInt32(_percentN1Engine2.Value); } set { _percentN1Engine2.Value = value; } }
    }
}
