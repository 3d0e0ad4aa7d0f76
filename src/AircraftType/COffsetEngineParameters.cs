/*
 * Reads one engine's levers and gauges from the "Engine Parameters" group as read-only properties.
 * Unlike the other wrappers this class stands alone. Most gauges store 16384 as a fixed full-scale
 * reading, which each getter multiplies out on every access.
 */
using System;
using FSUIPC;

namespace VALREFEN.AircraftType
{
    class COffsetEngineParameters
    {
        private readonly Offset<Int16> throttleLever = new Offset<Int16>("Engine Parameters", 0x88C);
        private readonly Offset<Int16> propLever = new Offset<Int16>("Engine Parameters", 0x88E);
        private readonly Offset<Int16> mixtureLever = new Offset<Int16>("Engine Parameters", 0x890);
        private readonly Offset<Int16> combustionFlag = new Offset<Int16>("Engine Parameters", 0x894);
        private readonly Offset<UInt16> engineN1RPM = new Offset<UInt16>("Engine Parameters", 0x898);
        private readonly Offset<UInt16> engineN2RPM = new Offset<UInt16>("Engine Parameters", 0x896);
        private readonly Offset<UInt16> engineFuelFlowPPH = new Offset<UInt16>("Engine Parameters", 0x8A0);
        private readonly Offset<UInt16> engineOilTemp = new Offset<UInt16>("Engine Parameters", 0x8b8);
        private readonly Offset<UInt16> engineOilPress = new Offset<UInt16>("Engine Parameters", 0x8ba);
        private readonly Offset<UInt16> engineEPR = new Offset<UInt16>("Engine Parameters", 0x8bc);
        private readonly Offset<UInt16> engineEGT = new Offset<UInt16>("Engine Parameters", 0x8be);
        private readonly Offset<UInt16> engineMAP = new Offset<UInt16>("Engine Parameters", 0x8c0);
        private readonly Offset<UInt16> engineOilQuantity = new Offset<UInt16>("Engine Parameters", 0x8d0);
        private readonly Offset<UInt16> engineVibration = new Offset<UInt16>("Engine Parameters", 0x8d4);
        private readonly Offset<float> engineCHT = new Offset<float>("Engine Parameters", 0x8e8);
        private readonly Offset<UInt16> engineITT = new Offset<UInt16>("Engine Parameters", 0x8f0);
        private readonly Offset<UInt16> engineTorque = new Offset<UInt16>("Engine Parameters", 0x8f4);
        
        /// <summary>
        /// Lever positions are returned raw, with no scaling.
        /// </summary>
        public int ThrottleLever { get { return (throttleLever.Value); } }
        public int PropLever { get { return (propLever.Value); } }
        public int MixtureLever { get { return (mixtureLever.Value); } }
        public bool CombustionFlag { get { return Convert.ToBoolean(combustionFlag.Value); } }
        /// <summary>
        /// 16384 means 100 percent, so raw 8192 reads as 50; N2 uses the same scale.
        /// </summary>
        public int EngineN1RPM { get { return Convert.ToInt32(engineN1RPM.Value/16384.0* 100); } }
        public int EngineN2RPM { get { return Convert.ToInt32(engineN2RPM.Value/16384.0* 100); } }
        /// <summary>
        /// The raw value is 128 per unit, so 12800 reads as 100.
        /// </summary>
        public int EngineFuelFlow { get { return Convert.ToInt32(engineFuelFlowPPH.Value / 128.0); } }
        /// <summary>
        /// 16384 maps to 140, so raw 8192 reads as 70; oil pressure, EGT and vibration scale the
        /// same way to 55, 860 and 5.
        /// </summary>
        public int EngineOilTemp { get { return Convert.ToInt32(engineOilTemp.Value / 16384.0 * 140); } }
        public int EngineOilPress { get { return Convert.ToInt32(engineOilPress.Value / 16384.0 * 55); } }
        /// <summary>
        /// 16384 maps to 1.6 and the fraction is kept, so 8192 reads as 0.8.
        /// </summary>
        public double EngineEPR { get { return engineEPR.Value / 16384.0 * 1.6; } }
        public int EngineEGT { get { return Convert.ToInt32(engineEGT.Value / 16384.0 * 860); } }
        /// <summary>
        /// Divides by 1024 with no full-scale factor, so 30720 reads as 30.0.
        /// </summary>
        public double EngineMAP { get { return engineMAP.Value / 1024.0; } }
        public int EngineOilQuantity { get { return Convert.ToInt32(engineOilQuantity.Value / 16384.0 * 100); } }
        public double EngineVibration { get { return engineVibration.Value / 16384.0 * 5; } }
        public float EngineCHT { get { return (engineCHT.Value); } }
        /// <summary>
        /// Divides by 16384 with no multiplier, so the result counts whole units of 16384; raw
        /// 16383 reads as 1 after rounding.
        /// </summary>
        public int EngineITT { get { return Convert.ToInt32(engineITT.Value / 16384.0); } }
        public int EngineTorque { get { return Convert.ToInt32(engineTorque.Value / 16384.0 * 100); } }
    }
}
