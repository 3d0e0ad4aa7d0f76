/*
 * Client proxies for the program's remote services, each a WCF ClientBase over its service
 * contract, whose methods each forward one call to the channel the base class builds. The
 * constructors decide how that channel is built: from the default configured endpoint, a named
 * endpoint configuration, a named configuration with another address, or an explicit binding and
 * address. Calls block until the service replies, and faults or communication errors reach the
 * caller as exceptions. The caller closes or aborts the client afterwards, as CFlight does through
 * Utils.Release.
 */
namespace VALREFEN.UserFlightsInterface {
    
    
    /// <summary>
    /// Flight lookups by callsign return untyped object arrays, so the caller must know each slot
    /// by position and convert it, as CFlight does with its session array.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class UserFlightsInterfaceClient : global::System.ServiceModel.ClientBase<IUserFlightsInterface>, IUserFlightsInterface {
        /// <summary>
        /// Reads the endpoint for the contract from the application configuration; every
        /// parameterless constructor in this file works the same way.
        /// </summary>
        public UserFlightsInterfaceClient() {
        }
        
        /// <summary>
        /// Selects a configured endpoint by its name.
        /// </summary>
        public UserFlightsInterfaceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <summary>
        /// Keeps the binding of the named configuration but sends to the given address instead.
        /// </summary>
        public UserFlightsInterfaceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        /// Same as the string form, with the address already given as an EndpointAddress.
        /// </summary>
        public UserFlightsInterfaceClient(string endpointConfigurationName, global::System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        /// Needs no configuration, because the caller supplies both the binding and the address.
        /// </summary>
        public UserFlightsInterfaceClient(global::System.ServiceModel.Channels.Binding binding, global::System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public object[] GetUserFlight(string callsign) {
            return base.Channel.GetUserFlight(callsign);
        }
        
        public object[] GetUserFlights(string callsign, int idflight) {
            return base.Channel.GetUserFlights(callsign, idflight);
        }
        
        /// <summary>
        /// Returns a jagged array, so each inner row can differ in length and must be
        /// bounds-checked.
        /// </summary>
        public object[][] GetFlightList(string pilot) {
            return base.Channel.GetFlightList(pilot);
        }
    }
}
namespace VALREFEN.MaintenanceInfo {
    
    /// <summary>
    /// Maintenance queries for an airframe by id, either for all its systems at once or for one
    /// system named by string.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class MaintenanceInfoClient : global::System.ServiceModel.ClientBase<IMaintenanceInfo>, IMaintenanceInfo {
        public MaintenanceInfoClient() {
        }
        
        public MaintenanceInfoClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public MaintenanceInfoClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public MaintenanceInfoClient(string endpointConfigurationName, global::System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public MaintenanceInfoClient(global::System.ServiceModel.Channels.Binding binding, global::System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <summary>
        /// The slot layout of the returned array is set by the service, not by this proxy.
        /// </summary>
        public object[] AircraftStatus(int idAirframe) {
            return base.Channel.AircraftStatus(idAirframe);
        }
        
        /// <summary>
        /// Returns a single untyped value rather than an array, so the caller casts it to whatever
        /// type the service sends.
        /// </summary>
        public object AircraftSingleSystemStatus(int idAirframe, string system) {
            return base.Channel.AircraftSingleSystemStatus(idAirframe, system);
        }
    }
}
namespace VALREFEN.FlightBookingCheck {
    
    /// <summary>
    /// Offers the booking check both as a blocking call and as a Task.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class FlightBookingCheckClient : global::System.ServiceModel.ClientBase<IFlightBookingCheck>, IFlightBookingCheck {
        public FlightBookingCheckClient() {
        }
        
        public FlightBookingCheckClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public FlightBookingCheckClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public FlightBookingCheckClient(string endpointConfigurationName, global::System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public FlightBookingCheckClient(global::System.ServiceModel.Channels.Binding binding, global::System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <summary>
        /// Blocks the calling thread until the reply arrives.
        /// </summary>
        public bool CheckBooking(string callsign) {
            return base.Channel.CheckBooking(callsign);
        }
        
        /// <summary>
        /// The Task comes straight from the channel, so a fault surfaces when the Task is awaited.
        /// </summary>
        public global::System.Threading.Tasks.Task<bool> CheckBookingAsync(string callsign) {
            return base.Channel.CheckBookingAsync(callsign);
        }
    }
}
namespace VALREFEN.CheckVALREFENVersion {
    
    /// <summary>
    /// Two check-and-message pairs: one that takes an isBeta flag and one for beta builds only.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class CheckVALREFENVersionClient : global::System.ServiceModel.ClientBase<ICheckVALREFENVersion>, ICheckVALREFENVersion {
        public CheckVALREFENVersionClient() {
        }
        
        public CheckVALREFENVersionClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public CheckVALREFENVersionClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CheckVALREFENVersionClient(string endpointConfigurationName, global::System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CheckVALREFENVersionClient(global::System.ServiceModel.Channels.Binding binding, global::System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <summary>
        /// The integer returned is a validity code meant to be passed to GetVALREFENVersionMessage with
        /// the same isBeta flag.
        /// </summary>
        public int CheckCurrentVALREFENVersion(string productVersion, bool isBeta) {
            return base.Channel.CheckCurrentVALREFENVersion(productVersion, isBeta);
        }
        
        public string[] GetVALREFENVersionMessage(int validityCode, bool isBeta) {
            return base.Channel.GetVALREFENVersionMessage(validityCode, isBeta);
        }
        
        /// <summary>
        /// Beta-only counterpart of CheckCurrentVALREFENVersion, with no isBeta flag.
        /// </summary>
        public int CheckCurrentVALREFENBetaVersion(string productVersion) {
            return base.Channel.CheckCurrentVALREFENBetaVersion(productVersion);
        }
        
        public string[] GetVALREFENBetaVersionMessage(int validityCode) {
            return base.Channel.GetVALREFENBetaVersionMessage(validityCode);
        }
    }
}
namespace VALREFEN.AircraftReservation {
    
    /// <summary>
    /// One operation that releases an aircraft by id; it returns nothing, so a failure shows only
    /// as an exception.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class AircraftReservationClient : global::System.ServiceModel.ClientBase<IAircraftReservation>, IAircraftReservation {
        public AircraftReservationClient() {
        }
        
        public AircraftReservationClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public AircraftReservationClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AircraftReservationClient(string endpointConfigurationName, global::System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AircraftReservationClient(global::System.ServiceModel.Channels.Binding binding, global::System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public void MakeAircraftAvailable(int idAircraft) {
            base.Channel.MakeAircraftAvailable(idAircraft);
        }
    }
    
}
namespace VALREFEN.SendFlightReport {
    
    /// <summary>
    /// Client proxy for the flight report service: flight validity, status, network, simulator and
    /// position of a flight, and the upload of its report files.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class SendFlightReportClient : global::System.ServiceModel.ClientBase<ISendFlightReport>, ISendFlightReport {
        /// <summary>
        /// With only this constructor, the endpoint comes from configuration unless
        /// Endpoint.Address is replaced before the first call, as CFlight.SetAircraftPosition does.
        /// </summary>
        public SendFlightReportClient() {
        }
        
        /// <summary>
        /// Writes the block at the given byte index of the named file; "Ok" when it was stored.
        /// </summary>
        public string SendFile(string filename, byte[] block, int index) {
            return base.Channel.SendFile(filename, block, index);
        }
        
        /// <summary>
        /// Takes the flight id and returns the service's evaluation as a string.
        /// </summary>
        public string EvaluateFlight(int flight) {
            return base.Channel.EvaluateFlight(flight);
        }
        
        public void SetFlightStatus(int idFlight, string flightStatus) {
            base.Channel.SetFlightStatus(idFlight, flightStatus);
        }
        
        public void SetNetworkStatus(int idFlight, string networkStatus) {
            base.Channel.SetNetworkStatus(idFlight, networkStatus);
        }
        
        public bool CheckFlightValidity(int idFlight, string callsign) {
            return base.Channel.CheckFlightValidity(idFlight, callsign);
        }
        
        /// <summary>
        /// Latitude and longitude go as doubles, but heading and altitude go as whole numbers.
        /// </summary>
        public void SetAircraftPosition(int idAirframe, double latitude, double longitude, int heading, int altitude) {
            base.Channel.SetAircraftPosition(idAirframe, latitude, longitude, heading, altitude);
        }
        
        public void SetSimRunning(int idFLight, string simRunning) {
            base.Channel.SetSimRunning(idFLight, simRunning);
        }
    }
}
namespace VALREFEN.LoginService {
    
    /// <summary>
    /// Client proxy for the pilots' login; the password is sent encrypted by Utils.Encrypt.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class LoginServiceClient : global::System.ServiceModel.ClientBase<ILoginService>, ILoginService {
        /// <summary>
        /// Like the report client, it has only the configuration-driven constructor, so a different
        /// address must be set on Endpoint.Address before use.
        /// </summary>
        public LoginServiceClient() {
        }
        
        public bool Login(string user, string password) {
            return base.Channel.Login(user, password);
        }
        
        public string FullName(string callsign) {
            return base.Channel.FullName(callsign);
        }
    }
}
