// Stand-in for the FSUIPC client library's positions and airports database. The database is a
// small text file, airports.txt beside the state file, one item a line, positions in decimal
// degrees; runways and gates belong to the airport line above them:
//   airport <ICAO> <lat> <lon>
//   runway <ID> <lat> <lon> <heading> <lengthMetres>   (threshold; the runway runs along heading)
//   gate <number> <lat> <lon>
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace FSUIPC
{
    [Flags]
    public enum AirportComponents
    {
        None = 0,
    }

    /// <summary>
    /// Latitude from FS's raw 64-bit units (offset 0x560).
    /// </summary>
    public struct FsLatitude
    {
        public FsLatitude(long raw)
        {
            DecimalDegrees = raw * 90.0 / (10001750.0 * 65536.0 * 65536.0);
        }

        public double DecimalDegrees { get; }
    }

    /// <summary>
    /// Longitude from FS's raw 64-bit units (offset 0x568).
    /// </summary>
    public struct FsLongitude
    {
        public FsLongitude(long raw)
        {
            DecimalDegrees = raw * 360.0 / (65536.0 * 65536.0 * 65536.0 * 65536.0);
        }

        public double DecimalDegrees { get; }
    }

    public class FsLatLonPoint
    {
        internal readonly double Latitude, Longitude;

        internal FsLatLonPoint(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        /// <summary>
        /// Great-circle distance (haversine) on a sphere of 3440.065 nautical miles.
        /// </summary>
        public double DistanceFromInNauticalMiles(FsLatLonPoint other)
        {
            double rad = Math.PI / 180, dLat = (other.Latitude - Latitude) * rad, dLon = (other.Longitude - Longitude) * rad;
            double h = Math.Pow(Math.Sin(dLat / 2), 2) + Math.Cos(Latitude * rad) * Math.Cos(other.Latitude * rad) * Math.Pow(Math.Sin(dLon / 2), 2);
            return 2 * 3440.065 * Math.Asin(Math.Min(1, Math.Sqrt(h)));
        }

        /// <summary>
        /// Metres east and north of this point, on a flat patch around it.
        /// </summary>
        internal (double East, double North) MetresTo(FsLatLonPoint other) =>
            ((other.Longitude - Longitude) * Math.Cos(Latitude * Math.PI / 180) * 60 * 1852, (other.Latitude - Latitude) * 60 * 1852);
    }

    public class FsRunway
    {
        public string ID { get; internal set; }
        public double LengthMetres { get; internal set; }
        internal FsLatLonPoint Threshold;
        internal double Heading;

        /// <summary>
        /// On the runway: between its two ends and within 30 metres of its centre line.
        /// </summary>
        internal bool Holds(FsLatLonPoint point)
        {
            (double east, double north) = Threshold.MetresTo(point);
            double heading = Heading * Math.PI / 180;
            double along = east * Math.Sin(heading) + north * Math.Cos(heading);
            double across = east * Math.Cos(heading) - north * Math.Sin(heading);
            return along >= 0 && along <= LengthMetres && Math.Abs(across) <= 30;
        }
    }

    public class FsGate
    {
        public string Number { get; internal set; }
        internal FsLatLonPoint Location;
    }

    public class FsAirport
    {
        internal readonly List<FsRunway> Runways = new();
        internal readonly List<FsGate> Gates = new();

        public string ICAO { get; internal set; }
        public FsLatLonPoint Location { get; internal set; }

        /// <summary>
        /// Runways and gates are loaded with the database, so there is nothing more to load.
        /// </summary>
        public void LoadComponents(AirportComponents components) { }

        public override string ToString() => ICAO;
    }

    public class PlayerLocationInfo
    {
        public FsAirport Airport { get; internal set; }
        public FsRunway Runway { get; internal set; }
        public FsGate Gate { get; internal set; }
        public FsLatLonPoint Location { get; internal set; }
    }

    public class FsAirportCollection
    {
        internal readonly Dictionary<string, FsAirport> Airports = new();

        public FsAirport this[string icao] => Airports.TryGetValue(icao, out FsAirport airport) ? airport : null;

        /// <summary>
        /// From the player's position in the simulator: the airport within 3 nm of it, the runway
        /// it stands on and the gate within 30 metres of it (null where there is none).
        /// </summary>
        public PlayerLocationInfo GetPlayerLocation(AirportComponents components)
        {
            FsLatLonPoint player = FSUIPCConnection.PlayerLocation();
            FsAirport airport = Airports.Values.Where(a => a.Location.DistanceFromInNauticalMiles(player) < 3)
                .OrderBy(a => a.Location.DistanceFromInNauticalMiles(player)).FirstOrDefault();
            return new PlayerLocationInfo
            {
                Airport = airport,
                Runway = airport?.Runways.FirstOrDefault(r => r.Holds(player)),
                Gate = airport?.Gates.FirstOrDefault(g => g.Location.DistanceFromInNauticalMiles(player) * 1852 <= 30),
                Location = player,
            };
        }
    }

    public class AirportsDatabase
    {
        private static string FileName => Path.Combine(Path.GetDirectoryName(Path.GetFullPath(FSUIPCConnection.StateFile)), "airports.txt");

        public bool DatabaseFilesExist => File.Exists(FileName);

        public bool IsLoaded { get; private set; }

        public FsAirportCollection Airports { get; } = new();

        public void Load()
        {
            FsAirport airport = null;
            foreach (string line in File.ReadAllLines(FileName).Select(l => l.Split('#')[0].Trim()).Where(l => l.Length > 0))
            {
                string[] part = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                double[] number = part.Skip(2).Select(p => double.Parse(p, CultureInfo.InvariantCulture)).ToArray();
                FsLatLonPoint location = new(number[0], number[1]);
                switch (part[0])
                {
                    case "airport":
                        airport = new FsAirport { ICAO = part[1], Location = location };
                        Airports.Airports[airport.ICAO] = airport;
                        break;
                    case "runway":
                        airport.Runways.Add(new FsRunway { ID = part[1], Threshold = location, Heading = number[2], LengthMetres = number[3] });
                        break;
                    case "gate":
                        airport.Gates.Add(new FsGate { Number = part[1], Location = location });
                        break;
                }
            }
            IsLoaded = true;
        }
    }
}
