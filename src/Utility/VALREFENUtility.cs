/*
 * Decides which online ATC network the pilot is flying on and which simulator is running, and
 * reports either to the portal's flight report service when its value changes. Both detectors are
 * polled by callers. They keep their last result in static fields, so the whole process shares one
 * detection state. Failures of those report calls are logged through VALREFENLogger rather than
 * thrown, and each service client goes to Utils.Release afterwards. Alongside sit a telex sender,
 * shared constants (including positions of fields in a flight's session data), service addresses
 * built from settings, and a per-day file logger.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Media;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.ServiceModel;
using System.Threading.Tasks;
using FSUIPC;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using VALREFEN.AircraftType;
using VALREFEN.Properties;
using VALREFEN.SendFlightReport;

namespace VALREFEN.Utility
{
    static class NetworkDetector
    {
        /// <summary>
        /// Cached per-network results. In this code ivaoIsOnline is only ever set to true, and it
        /// is returned unchanged while the IVAO download is still running.
        /// </summary>
        private static bool ivaoIsOnline = false, vatsimIsOnline = false;
        /// <summary>
        /// NetworkOnline holds IVAO, VATSIM, SAYINT or OFFLINE, and IsOnline is false only with
        /// OFFLINE. CheckNetworks compares both against their earlier values to spot a change.
        /// </summary>
        public static string NetworkOnline = "OFFLINE";
        public static bool IsOnline = false;
        public static CFlight CurrentFlight;
        /// <summary>
        /// Starts at DateTime.MinValue, so the first CheckNetworks call always runs the checks.
        /// </summary>
        private static DateTime lastDownloadTime;
        /// <summary>
        /// Download of the IVAO status JSON. It is started only while this field is null, so later
        /// checks reuse the same task and its result.
        /// </summary>
        public static Task<string> whazzup;
        /// <summary>
        /// Set after the first failed read or parse of the SayIntentions file. From then on that
        /// check returns false without touching the disk.
        /// </summary>
        private static bool fileNotExisting = false;
        /// <summary>
        /// Becomes true once a completed IVAO download has been scanned without finding the VID.
        /// </summary>
        public static bool whazzupFileDownloaded = false;

        /// <summary>
        /// Re-detects the network at most once every two minutes. It tries IVAO, then VATSIM, then
        /// SayIntentions, and the first match wins, so a pilot found on IVAO is never reported as
        /// VATSIM.
        /// </summary>
        public static void CheckNetworks(CFlight flight)
        {
            if(flight != null)
            {
                // Both earlier values are captured before the checks overwrite them, which is what
                // lets a change be detected below.
                bool currentStatusOnline = NetworkDetector.IsOnline;

                string previousNetworkStatus = NetworkDetector.NetworkOnline;
                // DateTime.CompareTo gives 1 only when now is strictly later than the last check
                // plus 120 seconds. Any call inside that window does nothing at all.
                if (DateTime.UtcNow.CompareTo(lastDownloadTime.AddMinutes(2)).Equals(1))
                {
                    if (CheckIVAONetwork(flight.IvaoVID.Trim()))
                    {
                        NetworkDetector.IsOnline = true;
                        NetworkDetector.NetworkOnline = "IVAO";
                    }
                    else
                    {
                        if (CheckVATSIMNetwork(flight.VatsimCID.Trim()))
                        {
                            NetworkDetector.IsOnline = true;
                            NetworkDetector.NetworkOnline = "VATSIM";
                        }
                        else
                        {
                            if(CheckSayIntentionsAI(flight))
                            {
                                NetworkDetector.IsOnline = true;
                                NetworkDetector.NetworkOnline = "SAYINT";
                            }
                            else
                            {
                                NetworkDetector.IsOnline = false;
                                NetworkDetector.NetworkOnline = "OFFLINE";
                            }
                        }
                    }
                    // The portal is called only when either value changes, so a steady state costs
                    // no service call.
                    if (currentStatusOnline != NetworkDetector.IsOnline || previousNetworkStatus != NetworkDetector.NetworkOnline)
                    {
                        VALREFENLogger.AppendToLogFile("INFO: " + MethodBase.GetCurrentMethod().DeclaringType?.ToString() + ": " + MethodBase.GetCurrentMethod().Name + ", Cambio network rilevato. Network precedente: " + previousNetworkStatus + ", Network attuale: " + NetworkDetector.NetworkOnline);
                        SendFlightReportClient client = new SendFlightReportClient();
                        client.Endpoint.Address = VALREFENEndPoints.endpointAddressSendFlight;
                        try
                        {
                            // A failed call is logged and not retried. The new state is still
                            // kept, so the portal hears of it only at the next change.
                            client.SetNetworkStatus(flight.IDFlight, NetworkDetector.NetworkOnline);
                            VALREFENLogger.AppendToLogFile("INFO: " + MethodBase.GetCurrentMethod().DeclaringType?.ToString() + ": " + MethodBase.GetCurrentMethod().Name + ", Online network comunicato in piattaforma: " + NetworkDetector.NetworkOnline);
                        }
                        catch (Exception ex)
                        {
                            VALREFENLogger.AppendToLogFile("ERROR: " + MethodBase.GetCurrentMethod().DeclaringType?.ToString() + ": " + MethodBase.GetCurrentMethod().Name + "\r" + ex.Message + "\r" + ex.StackTrace);
                        }
                        finally
                        {
                            Utils.Release(client);
                        }
                    }
                    // Stamped even when the report call failed, which restarts the two-minute
                    // wait.
                    lastDownloadTime = DateTime.UtcNow;
                }
            }
            else
            {
                // A null flight is only logged; no state changes and no timestamp is taken.
                VALREFENLogger.AppendToLogFile("ERROR: " + MethodBase.GetCurrentMethod().DeclaringType?.ToString() + ": " + MethodBase.GetCurrentMethod().Name + ". E' stato passato un oggetto nullo");
            }
        }

        /// <summary>
        /// Looks for the VID among the pilots in the IVAO status JSON. Until the background
        /// download completes, the earlier cached result is returned. Any exception, including a
        /// failed download surfacing through Result, gives false.
        /// </summary>
        private static bool CheckIVAONetwork(string ivaoVID)
        {
            try
            {
                if(whazzup == null)
                {
                    WebClient client = new WebClient();
                    whazzup = client.DownloadStringTaskAsync(Settings.Default.IVAOStatusURL);
                }

                if(whazzup.IsCompleted) 
                {
                    // Result does not block here because the task is complete. A failed download
                    // throws instead and ends in the catch.
                    JObject o = JObject.Parse(whazzup.Result);
                    // Expects a top-level clients object holding a pilots array; a missing key
                    // throws and gives false.
                    List<JToken> iVAOPilots = o["clients"]["pilots"].Children().ToList();

                    foreach (var item in iVAOPilots)
                    {
                        IVAOPilotsClient p = item.ToObject<IVAOPilotsClient>();
                        // Exact, case-sensitive comparison against the VID, which CheckNetworks
                        // has already trimmed.
                        if (p.userId == ivaoVID)
                        {
                            return ivaoIsOnline = true;
                        }
                    }
                    whazzupFileDownloaded = true;
                }
                return ivaoIsOnline;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Synchronously requests the VATSIM status URL for this CID, for example the setting value
        /// followed by 1234567/status for CID 1234567.
        /// </summary>
        private static bool CheckVATSIMNetwork(string vatsimCID)
        {
            try
            {
                WebClient client = new WebClient();
                // A substring test: the CID appearing anywhere in the reply counts as online. An
                // HTTP error throws and gives false.
                vatsimIsOnline = client.DownloadString(Settings.Default.VATSIMStatusURL + vatsimCID + "/status").Contains(vatsimCID);
                return vatsimIsOnline;
            }
            catch(Exception)
            {
                return false;
            }
        }

        // Sayintentions.ai evita di codificare l'IVAO ID e il VATSIM ID
        // Controlla se il callsign e i dati di partenza e di destinazione
        // combaciano con quelli della prenotazione appena caricata 
        private static bool CheckSayIntentionsAI(CFlight flight)
        {
            if(!fileNotExisting)
            {
                try
                {
                    // Both the file's timestamp and its content come from flight.json in the
                    // SayIntentionsAI folder under local application data.
                    DateTime lastFileModified = File.GetLastWriteTimeUtc(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "/SayIntentionsAI/flight.json");
                    JObject obj = JObject.Parse(File.ReadAllText(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "/SayIntentionsAI/flight.json"));

                    bool fileDateIsToday = lastFileModified.Date.Equals(DateTime.UtcNow.Date); // il file deve essere di oggi
                    // A missing key makes this lookup throw, which also sets fileNotExisting and
                    // switches the check off for the rest of the run.
                    string jsonCallsign = obj["flight_details"]["callsign_icao"].Value<string>();
                    string jsonDepIcao = obj["flight_details"]["current_flight"]["flight_origin"].Value<string>();
                    string jsonDestIcao = obj["flight_details"]["current_flight"]["flight_destination"].Value<string>();

                    // Containment, not equality: booking callsign ABC123 matches a file callsign
                    // ABC123 or any longer one containing it. Departure and destination must match
                    // exactly, case included.
                    bool callsignAreEquals = jsonCallsign.Contains(flight.Callsign);
                    bool depIcaoEquals = jsonDepIcao.Equals(flight.SessionData[VALREFENConstants.ICAODep].ToString());
                    bool destIcaoEquals = jsonDestIcao.Equals(flight.SessionData[VALREFENConstants.ICAODest].ToString());

                    // All four conditions must hold; a matching file written on an earlier UTC day
                    // gives false.
                    return callsignAreEquals && depIcaoEquals && destIcaoEquals && fileDateIsToday;
                }
                catch(Exception)
                {
                    fileNotExisting = true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// Sends telex messages addressed to the flight through the Hoppie endpoint taken from
    /// settings.
    /// </summary>
    class ELTAFENOpsACARS
    {
        public ELTAFENOpsACARS(string callsign)
        {
            // The recipient station is the flight callsign with a fixed prefix, for example
            // "ABC123" becomes "ELTAFENABC123".
            this.Callsign = "ELTAFEN" + callsign;
        }

        private string Callsign { get; set; }

        /// <summary>
        /// One HttpClient shared by every instance, instead of one per message.
        /// </summary>
        private static readonly HttpClient client = new HttpClient();

        /// <summary>
        /// Posts the form fields of a telex from NPVOPS to the prefixed callsign. The method
        /// returns once the post is started, without waiting for the reply or checking its status.
        /// </summary>
        public void SendACARSTelex(string message)
        {
            var request = new FormUrlEncodedContent(new Dictionary<string, string>
                {
                    {"logon", "YOUR_HOPPIE_LOGON"},
                    {"from", "NPVOPS"},
                    {"to", this.Callsign},
                    {"type", "telex"},
                    {"packet", message},
                }
            );
            client.PostAsync(VALREFENEndPoints.endpointHoppie.Uri, request);
        }
    }

    static class VALREFENConstants
    {
        public const int StabilityThresholdVertSpeedUpper = 450, StabilityThresholdVertSpeedLower = -550, 
                         StabilityThresholdPlatformAltitude = 3000, StabilityThresholdAltitude = 1000,
                         StabilityThresholdAltitudeVisual = 400, TaxiSpeed = 5, RotorWingHeight = 50, LandingScreenHeight = 50,
                         MinN1Treshold = 10, MinPropRPMTreshold = 100, TimerFrequencyMilliseconds = 1000,
                         ConnectionFrequencyMilliseconds = 10;
        /// <summary>
        /// Declared static rather than const, so these status codes and the flags below are fields
        /// that can be reassigned at run time.
        /// </summary>
        public static int FLIGHT_IS_EXISTING = 0, REPORT_IS_EXISTING = 1, FLIGHT_NOT_EXISTING = -1;
        /// <summary>
        /// The engine failure values are distinct bits, so they combine with OR: engines 1 and 3
        /// failed gives 1 | 4 = 5, and each engine can be tested with AND.
        /// </summary>
        public static short Off = 0, On = 1, Engine1Fail = 1, Engine2Fail = 2, Engine3Fail = 4, Engine4Fail = 8;

        /// <summary>
        /// Pads the whole part to five digits and keeps up to two decimals: 42 formats as 00042,
        /// and 42.5 as 00042.5.
        /// </summary>
        public const string FlightNumberFormat = "00000.##";

        /// <summary>
        /// Multiply kilograms by this to get pounds: 100 kg gives 220.462 lb.
        /// </summary>
        public const float KgsToLbsConversion = 2.20462f;

        /// <summary>
        /// 6.7 lb per gallon times PDGAL_TO_KGM3 is about 802.8 kg per cubic metre; 1000 gallons
        /// times GAL2M3 is 3.786 cubic metres.
        /// </summary>
        public const double PDGAL_TO_KGM3 = 119.826427,
                            GAL2M3 = 0.003786;

        public const int OnlineDisconnectNumber = 5;

        public const double A320_POS_ACCEL_LIMIT = 2.5, A320_NEG_ACCEL_LIMIT = -1.0;
        public const int VSpeedLimitMax = 5000, VSpeedLimitMin = -5000;

        public const int EngineMaxThrust = 105, EngineMaxRPM = 5000, EngineMaxTorque = 100;

        // Nuova costante per la versione online del report di volo che non ha elenchi per indicare la posizione dei campi
        public const int Callsign = 0, IdFlight = 3, PaxWeight = 4, DispatchDate = 6, TotalFuel = 7, AircraftType = 8, AircraftELTAFENName = 9, DescrDep = 11,
                         DescrDest = 12, IdTrack = 14, IdAereo = 15, Zfw = 18, IdCompany = 20, NetworkType = 22, EngineCount = 24, EngineType = 25, FlightType = 26,
                         TipoVolo = 26, ETE = 27, TORA = 33, CostIndex = 34, TripFuel = 35, CruiseFL = 36, PaxNumber = 37, ICAODep = 38, ICAODest = 39,
                         ICAOAlt = 40, FltPlan = 41, STD = 49, AircraftRegistration = 44, DispatchUnits = 47, IsFreeFlightVFR = 5,
                         VALREFENVersionNotValid = 0, VALREFENVersionValid = 1, VALREFENVersionUpdate = 2, Success = 1, Failure = 0;
        public static int VoloOperativo = 1,
                         VoloPosizionamento = 2, FreeFlightVFR = 5, IsVAFlight = -1, IsCharterFlight = -2, IsCargoFlight = -3, IsCodeShareFlight = -4;

        public const string PlatformUri = "https://www.vaportal.example/VALREFEN/", Imbarco = "3", InFlight = "4", Atterrato = "5";
    }

    /// <summary>
    /// Addresses are built once, on first use of the class, from PortalURL and HoppieURL, so later
    /// settings changes are not seen. Each service address is the base string with the .svc name
    /// appended directly, so the base needs a trailing slash for the join to form a path.
    /// </summary>
    static class VALREFENEndPoints
    {
        private static string hoppieAddress = Settings.Default.HoppieURL,
                            endpoint = Settings.Default.PortalURL;
        public static EndpointAddress endpointSignalR = new EndpointAddress(endpoint),
                                      endpointAddressLogin = new EndpointAddress(endpoint + "LoginService.svc"),
                                      endpointAddressRetrieve = new EndpointAddress(endpoint + "UserFlightsInterface.svc"),
                                      endpointAddressSendFlight = new EndpointAddress(endpoint + "SendFlightReport.svc"),
                                      endpointAddressAircraftReservation = new EndpointAddress(endpoint + "AircraftReservation.svc"),
                                      endpointAddressCheckVALREFENVersion = new EndpointAddress(endpoint + "CheckVALREFENVersion.svc"),
                                      endpointAddressFlightBooking = new EndpointAddress(endpoint + "FlightBookingCheck.svc");
        public static EndpointAddress endpointHoppie = new EndpointAddress(hoppieAddress);
        public static EndpointAddress endpointELTAFENAirports = new EndpointAddress(endpoint + "\\ELTAFENAirportsData\\ELTAFENAirportOptions.xml");
    }

    static class VALREFENLogger
    {
        /// <summary>
        /// Shared writer. Each call opens it, writes and closes it again, so no log file stays open
        /// between calls.
        /// </summary>
        private static StreamWriter _writer = null;

        /// <summary>
        /// Appends one line stamped with UTC time to a file named after the local date, so entries
        /// after local midnight go to a new file.
        /// </summary>
        public static void AppendToLogFile(string message)
        {
            string docFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // An empty LogDataPath falls back to an VALREFEN folder under Documents, which is created
            // when missing.
            if (string.IsNullOrEmpty(Settings.Default.LogDataPath))
            {
                if (!Directory.Exists(docFolder + "/VALREFEN/"))
                    Directory.CreateDirectory(docFolder + "/VALREFEN/");
                docFolder += "/VALREFEN";
            }
            else
            {
                // A configured LogDataPath is used as given and created when missing.
                if (!Directory.Exists(Settings.Default.LogDataPath))
                    Directory.CreateDirectory(Settings.Default.LogDataPath);
                docFolder = Settings.Default.LogDataPath;
            }

            //Define the directory and file name to use.
            _writer = new StreamWriter(docFolder + "/VALREFENApplicationLog" + DateTime.Now.Date.ToString("yyyyMMdd") + ".log", true);
            _writer.WriteLine(DateTime.UtcNow.ToString() + ": " + message);
            _writer.Flush();
            _writer.Close();
        }

        /// <summary>
        /// Appends one semicolon-separated sample of the flight's state to a log per flight and per
        /// local day; flight id 42 gives VALREFENFlightLog00042_ followed by the date stamp. The
        /// argument must be a CFlight or the cast throws, and only the two kinds matched below
        /// write a data row.
        /// </summary>
        public static void FlightDebug(object flight)
        {
            string docFolder;
            if (string.IsNullOrEmpty(Settings.Default.LogDataPath))
            {
                docFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                if (!Directory.Exists(docFolder + "/VALREFEN/"))
                    Directory.CreateDirectory(docFolder + "/VALREFEN/");
                docFolder += "/VALREFEN";
            }
            else
            {
                if (!Directory.Exists(Settings.Default.LogDataPath))
                    Directory.CreateDirectory(Settings.Default.LogDataPath);
                docFolder = Settings.Default.LogDataPath;
            }

            //Define the directory and file name to use.
            _writer = new StreamWriter(docFolder + "/VALREFENFlightLog" + ((CFlight)flight).IDFlight.ToString(VALREFENConstants.FlightNumberFormat) + "_" + DateTime.Now.Date.ToString("yyyyMMdd") + ".log", true);
            // A new file starts with the header.
            if (_writer.BaseStream.Length == 0)
            {
                // The column order here must match the order of values in both rows written below.
                _writer.WriteLine("Date;FlightPhase;AirspeedIAS;Stall;VerticalSpeed;Altitude;RadioAltitude;HeadingTrue;IsOnGround;OverSpeed");
            }
            // Any other CFlight kind falls through without a row, so its file gets only the
            // header.
            switch (flight)
            {
                case CFlight2EngineJet twin:
                    _writer.WriteLine(DateTime.UtcNow.ToString() + ";" + twin.FlightPhase.ToString() + ";" + twin.offsetsTwinJet.Airspeed.ToString() + ";" + twin.offsetsTwinJet.Stall.ToString() + ";" + twin.offsetsTwinJet.VerticalSpeed.ToString() + ";" + twin.offsetsTwinJet.Altitude.ToString() + ";" + twin.offsetsTwinJet.RadioAltitude.ToString() + ";" + twin.offsetsTwinJet.HeadingTrue.ToString() + ";" + twin.offsetsTwinJet.IsOnGround.ToString() + ";" + twin.offsetsTwinJet.OverSpeed.ToString());
                    break;
                case CFlight1EnginePropeller prop:
                    _writer.WriteLine(DateTime.UtcNow.ToString() + ";" + prop.FlightPhase.ToString() + ";" + prop.offsetsSinglePropeller.Airspeed.ToString() + ";" + prop.offsetsSinglePropeller.Stall.ToString() + ";" + prop.offsetsSinglePropeller.VerticalSpeed.ToString() + ";" + prop.offsetsSinglePropeller.Altitude.ToString() + ";" + prop.offsetsSinglePropeller.RadioAltitude.ToString() + ";" + prop.offsetsSinglePropeller.HeadingTrue.ToString() + ";" + prop.offsetsSinglePropeller.IsOnGround.ToString() + ";" + prop.offsetsSinglePropeller.OverSpeed.ToString());
                    break;
            }
            _writer.Flush();
            _writer.Close();
        }
    }

    class Passenger
    {
        public Passenger()
        {

        }

        private int PassengerHealthPercent { get; set; }

        private int PassengerStatusPercent(int flightTime)
        {
            return 0;
        }
    }

    static class SimDetector
    {
        /// <summary>
        /// Last platform name the portal accepted. It stays empty until the first successful
        /// report.
        /// </summary>
        private static string lastSimDetected = "";

        /// <summary>
        /// Names the running simulator when FSUIPC is connected and reports it to the portal for
        /// the given flight id.
        /// </summary>
        public static string RunningSim(int idFlight)
        {
            try
            {
                if (FSUIPCConnection.IsOpen)
                {
                    FsVersion versionFSUIPC = FSUIPCConnection.FlightSimVersionConnected;
                    // A running X-Plane process takes precedence over what FSUIPC reports; with
                    // several, only the first is used.
                    Process[] xPlaneProcess = Process.GetProcessesByName("X-Plane");

                    string simPlatformName = "";
                    if (xPlaneProcess.Length != 0)
                    {
                        // A file major version of 12 gives X-Plane 12. Reading MainModule can
                        // throw, which ends in the outer catch and returns No SIM.
                        simPlatformName = "X-Plane " + xPlaneProcess[0].MainModule.FileVersionInfo.FileMajorPart.ToString();
                    }
                    else
                    {
                        simPlatformName = versionFSUIPC.Simulator.ToString();
                    }

                    // lastSimDetected is set only after the call succeeds, so a failed report is
                    // tried again on the next poll.
                    if (lastSimDetected != simPlatformName || String.IsNullOrEmpty(lastSimDetected))
                    {
                        SendFlightReportClient client = new SendFlightReportClient();
                        client.Endpoint.Address = VALREFENEndPoints.endpointAddressSendFlight;
                        try
                        {
                            client.SetSimRunning(idFlight, simPlatformName);
                            lastSimDetected = simPlatformName;
                            VALREFENLogger.AppendToLogFile("INFO: Flight Simulator platform: " + simPlatformName);
                        }
                        catch (Exception ex)
                        {
                            VALREFENLogger.AppendToLogFile("ERROR: " + MethodBase.GetCurrentMethod().DeclaringType?.ToString() + ": " + MethodBase.GetCurrentMethod().Name + "\r" + ex.Message + "\r" + ex.StackTrace);
                        }
                        finally
                        {
                            Utils.Release(client);
                        }
                    }
                }
                // Returns the last accepted name. This is empty when FSUIPC was never open, and it
                // can lag the detected name while reports fail.
                return lastSimDetected;
            }
            catch(Exception ex)
            {
                VALREFENLogger.AppendToLogFile("ERROR: " + MethodBase.GetCurrentMethod().DeclaringType?.ToString() + ": " + MethodBase.GetCurrentMethod().Name + "\r" + ex.Message + "\r" + ex.StackTrace);
                return "No SIM";
            }
        }
    }
}
