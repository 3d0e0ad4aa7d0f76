// Stand-in for the airline's servers: the portal's WCF services (the contracts are linked from
// src/), the portal's airports gate XML, Hoppie's ACARS telex, IVAO's whazzup and VATSIM's
// member status, all on one base address of this machine. Its data is portal-data.json (pilots,
// their flights by session slot, airframe status, program versions); uploaded report files go
// to a folder of its own. Every call it gets is printed as one line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using VALREFEN.AircraftReservation;
using VALREFEN.CheckVALREFENVersion;
using VALREFEN.FlightBookingCheck;
using VALREFEN.LoginService;
using VALREFEN.MaintenanceInfo;
using VALREFEN.SendFlightReport;
using VALREFEN.UserFlightsInterface;

namespace VALREFEN.Portal
{
    public class Pilot
    {
        public string Callsign, Password, FullName, IvaoVid, VatsimCid;
        public bool IvaoOnline, VatsimOnline;
        public int BookedFlight;
        /// <summary>
        /// Each flight maps "slot name" (the slot's index first) to the value of that session slot.
        /// </summary>
        public List<JObject> Flights;
    }

    public class PortalData
    {
        public string SecurityKey, CurrentVersion, OldestAcceptedVersion;
        public Dictionary<int, int[]> Airframes;
        public List<Pilot> Pilots;
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class Portal : ILoginService, IUserFlightsInterface, ISendFlightReport, IAircraftReservation, ICheckVALREFENVersion, IFlightBookingCheck, IMaintenanceInfo
    {
        public static void Main(string[] args)
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            Portal portal = new(Path.Combine(folder, "portal-data.json"), args.Length > 1 ? args[1] : "reports");
            portal.Start(args.Length > 0 ? args[0] : "http://127.0.0.1:8090/");
            Console.WriteLine("Portal stand-in on " + portal.baseAddress + "; reports are stored in " + Path.GetFullPath(portal.reportsFolder));
            Thread.Sleep(Timeout.Infinite);
        }

        public readonly PortalData Data;
        public readonly List<string> Calls = new();
        private readonly string reportsFolder, gatesFile;
        private string baseAddress;
        private readonly List<ServiceHost> hosts = new();
        private readonly HttpListener listener = new();

        public Portal(string dataFile, string reportsFolder)
        {
            Data = JsonConvert.DeserializeObject<PortalData>(File.ReadAllText(dataFile));
            gatesFile = Path.Combine(Path.GetDirectoryName(dataFile), "ELTAFENAirportOptions.xml");
            this.reportsFolder = reportsFolder;
        }

        public void Start(string baseAddress)
        {
            this.baseAddress = baseAddress;
            // One host a contract: Mono's WCF gives each host one HTTP listener, on every interface
            // (its exact host mode fails to bind), and one host's endpoints would share the first
            // one's address. Each host keeps pool threads waiting, so the pool starts larger.
            ThreadPool.SetMinThreads(64, 64);
            BasicHttpBinding binding = new();
            foreach (Type contract in new[] { typeof(ILoginService), typeof(IUserFlightsInterface), typeof(ISendFlightReport), typeof(IAircraftReservation),
                                              typeof(ICheckVALREFENVersion), typeof(IFlightBookingCheck), typeof(IMaintenanceInfo) })
            {
                ServiceHost host = new(this);
                host.AddServiceEndpoint(contract, binding, baseAddress + contract.Name.Substring(1) + ".svc");
                host.Open();
                hosts.Add(host);
            }
            // The plain HTTP paths share that socket through a wildcard host, one that Mono tries
            // after the services' addresses.
            listener.Prefixes.Add(baseAddress.Replace(new Uri(baseAddress).Host, "+"));
            listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Close();
            hosts.ForEach(host => host.Close());
        }

        private void Print(string call)
        {
            lock (Calls)
            {
                Calls.Add(call);
            }
            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + call);
        }

        private Pilot Find(string callsign) => Data.Pilots.FirstOrDefault(p => p.Callsign == callsign);

        /// <summary>
        /// The flights of a pilot as the session arrays the program reads; slots 45 and 46 hold the
        /// pilot's IVAO VID and VATSIM CID.
        /// </summary>
        private IEnumerable<object[]> Sessions(Pilot pilot) => (pilot?.Flights ?? new List<JObject>()).Select(flight =>
        {
            object[] session = new object[50];
            foreach (JProperty slot in flight.Properties())
            {
                session[int.Parse(slot.Name.Split(' ')[0])] = slot.Value.Type == JTokenType.Integer ? (int)slot.Value : ((JValue)slot.Value).Value;
            }
            session[45] = pilot.IvaoVid;
            session[46] = pilot.VatsimCid;
            return session;
        });

        private object[] Session(string callsign, int idFlight) => Sessions(Find(callsign)).FirstOrDefault(s => (int)s[3] == idFlight);

        public bool Login(string user, string password)
        {
            Pilot pilot = Find(user);
            bool accepted = pilot != null && Encrypt(pilot.Password) == password;
            Print("Login " + user + ": " + (accepted ? "accepted" : "refused"));
            return accepted;
        }

        /// <summary>
        /// The password as the program sends it: TripleDES (ECB, PKCS7) under the MD5 hash of the
        /// security key, in Base64.
        /// </summary>
        private string Encrypt(string password)
        {
            using MD5 md5 = MD5.Create();
            using TripleDES tripleDes = TripleDES.Create();
            tripleDes.Key = md5.ComputeHash(Encoding.UTF8.GetBytes(Data.SecurityKey));
            tripleDes.Mode = CipherMode.ECB;
            tripleDes.Padding = PaddingMode.PKCS7;
            byte[] plain = Encoding.UTF8.GetBytes(password);
            return Convert.ToBase64String(tripleDes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length));
        }

        public string FullName(string callsign)
        {
            Print("FullName " + callsign);
            return Find(callsign)?.FullName;
        }

        public bool CheckBooking(string callsign)
        {
            Print("CheckBooking " + callsign);
            return Find(callsign)?.BookedFlight > 0;
        }

        public object[] GetUserFlight(string callsign)
        {
            Print("GetUserFlight " + callsign);
            return Session(callsign, Find(callsign)?.BookedFlight ?? 0);
        }

        public object[] GetUserFlights(string callsign, int idflight)
        {
            Print("GetUserFlights " + callsign + " " + idflight);
            return Session(callsign, idflight);
        }

        /// <summary>
        /// One row a flight: id, departure, destination, aircraft type.
        /// </summary>
        public object[][] GetFlightList(string pilot)
        {
            Print("GetFlightList " + pilot);
            return Sessions(Find(pilot)).Select(s => new[] { s[3], s[38], s[39], s[8] }).ToArray();
        }

        public bool CheckFlightValidity(int idFlight, string callsign)
        {
            Print("CheckFlightValidity " + idFlight + " " + callsign);
            return Session(callsign, idFlight) != null;
        }

        public void SetFlightStatus(int idFlight, string flightStatus) => Print("SetFlightStatus " + idFlight + " " + flightStatus);

        public void SetNetworkStatus(int idFlight, string networkStatus) => Print("SetNetworkStatus " + idFlight + " " + networkStatus);

        public void SetSimRunning(int idFLight, string simRunning) => Print("SetSimRunning " + idFLight + " " + simRunning);

        public void SetAircraftPosition(int idAirframe, double latitude, double longitude, int heading, int altitude) =>
            Print("SetAircraftPosition " + idAirframe + " " + latitude.ToString("F5") + " " + longitude.ToString("F5") + " " + heading + " " + altitude);

        public void MakeAircraftAvailable(int idAircraft) => Print("MakeAircraftAvailable " + idAircraft);

        /// <summary>
        /// Writes the block at its byte index into the file of that name in the reports folder.
        /// </summary>
        public string SendFile(string filename, byte[] block, int index)
        {
            Directory.CreateDirectory(reportsFolder);
            using (FileStream file = new(Path.Combine(reportsFolder, Path.GetFileName(filename)), index == 0 ? FileMode.Create : FileMode.OpenOrCreate))
            {
                file.Seek(index, SeekOrigin.Begin);
                file.Write(block, 0, block.Length);
            }
            Print("SendFile " + filename + " " + index + " " + block.Length + " bytes");
            return "Ok";
        }

        /// <summary>
        /// Valid from the current version on, an update below it, not valid below the oldest
        /// accepted one.
        /// </summary>
        public int CheckCurrentVALREFENVersion(string productVersion, bool isBeta)
        {
            Version version = ParseVersion(productVersion);
            int code = version >= ParseVersion(Data.CurrentVersion) ? 1 : version >= ParseVersion(Data.OldestAcceptedVersion) ? 2 : 0;
            Print("CheckCurrentVALREFENVersion " + productVersion + ": " + code);
            return code;
        }

        private static Version ParseVersion(string version) => new(version.Split('+', '-', ' ')[0]);

        public string[] GetVALREFENVersionMessage(int validityCode, bool isBeta)
        {
            Print("GetVALREFENVersionMessage " + validityCode);
            return validityCode == 2
                ? new[] { "E' disponibile VALREFEN " + Data.CurrentVersion + ".", "Aggiorna il programma appena puoi." }
                : new[] { "Questa versione di VALREFEN non e' piu' accettata.", "Installa VALREFEN " + Data.CurrentVersion + " per continuare." };
        }

        public object[] AircraftStatus(int idAirframe)
        {
            Print("AircraftStatus " + idAirframe);
            return Data.Airframes[idAirframe].Cast<object>().ToArray();
        }

        // Operations of the contracts that nothing in the program calls.
        public string EvaluateFlight(int flight) => throw new NotSupportedException();
        public Task<bool> CheckBookingAsync(string callsign) => throw new NotSupportedException();
        public int CheckCurrentVALREFENBetaVersion(string productVersion) => throw new NotSupportedException();
        public string[] GetVALREFENBetaVersionMessage(int validityCode) => throw new NotSupportedException();
        public object AircraftSingleSystemStatus(int idAirframe, string system) => throw new NotSupportedException();

        private void Listen()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (HttpListenerException)
                {
                    return;
                }
                Serve(context);
            }
        }

        /// <summary>
        /// The plain HTTP addresses: the gate XML, Hoppie's telex post, IVAO's whazzup and VATSIM's
        /// member status, at the paths of the real hosts.
        /// </summary>
        private void Serve(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath, answer = null;
            if (path.EndsWith("/ELTAFENAirportsData/ELTAFENAirportOptions.xml"))
            {
                answer = File.ReadAllText(gatesFile);
            }
            else if (path == "/acars/system/connect.html")
            {
                using StreamReader reader = new(context.Request.InputStream);
                Dictionary<string, string> form = reader.ReadToEnd().Split('&').Select(field => field.Split('='))
                    .ToDictionary(field => field[0], field => Uri.UnescapeDataString(field[1].Replace('+', ' ')));
                Print("Telex " + form["type"] + " from " + form["from"] + " to " + form["to"] + ": " + form["packet"]);
                answer = "ok";
            }
            else if (path == "/v2/tracker/whazzup")
            {
                answer = JsonConvert.SerializeObject(new { clients = new { pilots = Data.Pilots.Where(p => p.IvaoOnline).Select(p => new { userId = long.Parse(p.IvaoVid), callsign = p.Callsign }) } });
            }
            else if (path.StartsWith("/v2/members/") && path.EndsWith("/status"))
            {
                string cid = path.Split('/')[3];
                Pilot pilot = Data.Pilots.FirstOrDefault(p => p.VatsimOnline && p.VatsimCid == cid);
                answer = pilot == null ? null : JsonConvert.SerializeObject(new { id = long.Parse(cid), callsign = pilot.Callsign });
            }
            Print("HTTP " + context.Request.HttpMethod + " " + path + (answer == null ? ": not found" : ""));
            context.Response.StatusCode = answer == null ? 404 : 200;
            byte[] body = Encoding.UTF8.GetBytes(answer ?? "");
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }
}
