namespace VALREFEN.Utility
{
    /// <summary>
    /// Values are bit positions in the lights word and must not be renumbered.
    /// </summary>
    public enum LightType
    {
        Navigation = 0,
        Beacon = 1,
        Landing = 2,
        Taxi = 3,
        Strobes = 4,
        Instruments = 5,
        Recognition = 6,
        Wing = 7,
        Logo = 8,
        Cabin = 9,
    };

    public enum GearPosition
    {
        Up = 0,
        Down = 1,
    };

    /// <summary>
    /// Numbers follow the flight phase order; Error is -1 so it stays apart from every real phase.
    /// </summary>
    public enum FlightStatus
    {
        Initialize = 0,     // inizializzazione 
        OnGate = 1,         // al gate 
        Taxiing = 2,        // terra 
        Takeoff = 3,        // decollo 
        InitialClimb = 4,   // salita iniziale 
        Climb = 5,          // salita 
        Cruise = 6,         // crociera 
        Descend = 7,        // discesa 
        InitialApproach = 8,   // avvicinamento iniziale 
        FinalApproach = 9,    // avvicinamento finale 
        Landing = 10,        // atterraggio 
        TouchDown = 11,      // touchdown 
        Rollout = 12,        // rollout pista 
        OnBlock = 13,        // a box 
        GoAround = 14,       // Go Around
        Departure = 15,
        InFlight = 16,
        Arrival = 17,
        Error = -1,
    };

    /// <summary>
    /// One sample of the approach, taken each tick of the Landing phase within a segment.
    /// </summary>
    public class ApproachValues
    {
        public int VerticalSpeed { get; set; }
        public int GroundSpeed { get; set; }
        public int Altitude { get; set; }
        public System.DateTime Timing { get; set; }
    }

    /// <summary>
    /// A row of IVAO's whazzup pilots list (clients.pilots); only the member id is read.
    /// </summary>
    public class IVAOPilotsClient
    {
        public string userId { get; set; }
    }
}
