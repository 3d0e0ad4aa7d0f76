// Stand-in for the FSUIPC client library and the flight simulator behind it. Only the members
// that VALREFEN calls are here. The simulator is a text state file named by the environment
// variable FSUIPC_STATE: one raw offset value a line ("0x0366 short 1"; types byte, short,
// ushort, int, uint, long, float, double, string), plus "FuelWeightKgs <kg>" and
// "Simulator <name>"; '#' starts a comment. The file is applied to the simulator's memory again
// whenever its text changes, so a script can fly the aircraft while the program runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace FSUIPC
{
    public enum FSUIPCError
    {
        FSUIPC_ERR_NOFS = 2,
        FSUIPC_ERR_NOTOPEN = 9,
    }

    public class FSUIPCException : Exception
    {
        public FSUIPCException(FSUIPCError errorCode, string message) : base(message)
        {
            FSUIPCErrorCode = errorCode;
        }

        public FSUIPCError FSUIPCErrorCode { get; }
    }

    /// <summary>
    /// One value at an address of the simulator's memory, refreshed when its group is processed.
    /// </summary>
    public abstract class Offset
    {
        internal string Group;
        internal int Address, Length;
        internal bool WriteOnly, WritePending;

        internal abstract void Read(byte[] memory);
        internal abstract void Write(byte[] memory);
    }

    public class Offset<T> : Offset
    {
        private T value;

        public Offset(int address) : this(null, address, 0, false) { }
        public Offset(int address, bool writeOnly) : this(null, address, 0, writeOnly) { }
        public Offset(string group, int address) : this(group, address, 0, false) { }
        public Offset(int address, int length) : this(null, address, length, false) { }
        public Offset(string group, int address, int length) : this(group, address, length, false) { }

        private Offset(string group, int address, int length, bool writeOnly)
        {
            Group = group;
            Address = address;
            Length = length > 0 ? length : Marshal.SizeOf(typeof(T));
            WriteOnly = writeOnly;
            FSUIPCConnection.Offsets.Add(this);
        }

        /// <summary>
        /// Setting the value writes it into the simulator at the next process of this group.
        /// </summary>
        public T Value
        {
            get => value;
            set
            {
                this.value = value;
                WritePending = true;
            }
        }

        internal override void Read(byte[] memory) => value = (T)FSUIPCConnection.Decode(typeof(T), memory, Address, Length);

        internal override void Write(byte[] memory) => FSUIPCConnection.Encode(value, Length).CopyTo(memory, Address);
    }

    public class FsVersion
    {
        public string Simulator { get; internal set; }
    }

    public class PayloadServices
    {
        public double FuelWeightKgs { get; private set; }

        public void RefreshData()
        {
            FSUIPCConnection.Refresh();
            FuelWeightKgs = FSUIPCConnection.FuelWeightKgs;
        }
    }

    public static class FSUIPCConnection
    {
        internal static readonly List<Offset> Offsets = new();
        internal static double FuelWeightKgs;
        private static readonly byte[] memory = new byte[0x10000];
        private static string simulator, stateText;

        public static bool IsOpen { get; private set; }

        public static PayloadServices PayloadServices { get; } = new();

        public static AirportsDatabase AirportsDatabase { get; } = new();

        public static FsVersion FlightSimVersionConnected => new() { Simulator = simulator };

        internal static string StateFile => Environment.GetEnvironmentVariable("FSUIPC_STATE") ?? "";

        /// <summary>
        /// Calling Open while already open only sets IsOpen again and refreshes in this stub,
        /// whereas the FSUIPC client rejects a second Open with an already-open error.
        /// </summary>
        public static void Open()
        {
            if (!File.Exists(StateFile))
            {
                throw new FSUIPCException(FSUIPCError.FSUIPC_ERR_NOFS, "No flight simulator is running (no state file at FSUIPC_STATE).");
            }
            IsOpen = true;
            Refresh();
        }

        public static void Process() => Process(new string[] { null });

        public static void Process(string groupName) => Process(new[] { groupName });

        /// <summary>
        /// Writes the values set since the last process of these groups, then reads every offset
        /// of the groups that is not write-only.
        /// </summary>
        public static void Process(IEnumerable<string> groupNames)
        {
            Refresh();
            List<Offset> group = Offsets.Where(o => groupNames.Contains(o.Group)).ToList();
            foreach (Offset offset in group.Where(o => o.WritePending))
            {
                offset.Write(memory);
                offset.WritePending = false;
            }
            foreach (Offset offset in group.Where(o => !o.WriteOnly))
            {
                offset.Read(memory);
            }
        }

        /// <summary>
        /// Applies the state file to the simulator's memory when its text has changed.
        /// </summary>
        internal static void Refresh()
        {
            if (!IsOpen)
            {
                throw new FSUIPCException(FSUIPCError.FSUIPC_ERR_NOTOPEN, "The connection to the simulator is not open.");
            }
            if (!File.Exists(StateFile))
            {
                IsOpen = false;
                throw new FSUIPCException(FSUIPCError.FSUIPC_ERR_NOFS, "The simulator has closed (the state file is gone).");
            }
            string text = File.ReadAllText(StateFile);
            // Values that Process has written stay in memory until the file's text changes; then
            // every line of the file is written over them again, so the file's values win.
            if (text == stateText)
            {
                return;
            }
            stateText = text;
            foreach (string line in text.Split('\n').Select(l => l.Split('#')[0].Trim()).Where(l => l.Length > 0))
            {
                string[] part = line.Split(new[] { ' ', '\t' }, 3, StringSplitOptions.RemoveEmptyEntries);
                if (part[0] == "FuelWeightKgs")
                {
                    FuelWeightKgs = double.Parse(part[1], CultureInfo.InvariantCulture);
                }
                else if (part[0] == "Simulator")
                {
                    simulator = line.Substring(part[0].Length).Trim();
                }
                else
                {
                    object value = part[1] == "string" ? part[2] : Convert.ChangeType(part[2], Types[part[1]], CultureInfo.InvariantCulture);
                    Encode(value, part[1] == "string" ? part[2].Length + 1 : 0).CopyTo(memory, Convert.ToInt32(part[0], 16));
                }
            }
        }

        /// <summary>
        /// The player's position, straight from the simulator's memory at 0x560 and 0x568.
        /// </summary>
        internal static FsLatLonPoint PlayerLocation()
        {
            Refresh();
            return new FsLatLonPoint(new FsLatitude(BitConverter.ToInt64(memory, 0x560)).DecimalDegrees, new FsLongitude(BitConverter.ToInt64(memory, 0x568)).DecimalDegrees);
        }

        private static readonly Dictionary<string, Type> Types = new()
        {
            ["byte"] = typeof(byte), ["short"] = typeof(short), ["ushort"] = typeof(ushort), ["int"] = typeof(int),
            ["uint"] = typeof(uint), ["long"] = typeof(long), ["float"] = typeof(float), ["double"] = typeof(double),
        };

        internal static object Decode(Type type, byte[] memory, int address, int length)
        {
            if (type == typeof(string))
            {
                string text = Encoding.ASCII.GetString(memory, address, length);
                return text.Split('\0')[0];
            }
            byte[] bytes = new byte[length];
            Array.Copy(memory, address, bytes, 0, length);
            if (type == typeof(byte[])) return bytes;
            if (type == typeof(BitArray)) return new BitArray(bytes);
            if (type == typeof(byte)) return bytes[0];
            if (type == typeof(short)) return BitConverter.ToInt16(bytes, 0);
            if (type == typeof(ushort)) return BitConverter.ToUInt16(bytes, 0);
            if (type == typeof(int)) return BitConverter.ToInt32(bytes, 0);
            if (type == typeof(uint)) return BitConverter.ToUInt32(bytes, 0);
            if (type == typeof(long)) return BitConverter.ToInt64(bytes, 0);
            if (type == typeof(float)) return BitConverter.ToSingle(bytes, 0);
            return BitConverter.ToDouble(bytes, 0);
        }

        internal static byte[] Encode(object value, int length)
        {
            byte[] bytes = value switch
            {
                string text => Encoding.ASCII.GetBytes(text),
                byte[] raw => raw,
                BitArray bits => BitsToBytes(bits, length),
                byte b => new[] { b },
                short s => BitConverter.GetBytes(s),
                ushort us => BitConverter.GetBytes(us),
                int i => BitConverter.GetBytes(i),
                uint ui => BitConverter.GetBytes(ui),
                long l => BitConverter.GetBytes(l),
                float f => BitConverter.GetBytes(f),
                double d => BitConverter.GetBytes(d),
                _ => new byte[0],
            };
            byte[] sized = new byte[length > 0 ? length : bytes.Length];
            Array.Copy(bytes, sized, Math.Min(bytes.Length, sized.Length));
            return sized;
        }

        private static byte[] BitsToBytes(BitArray bits, int length)
        {
            byte[] bytes = new byte[length];
            bits.CopyTo(bytes, 0);
            return bytes;
        }
    }
}
