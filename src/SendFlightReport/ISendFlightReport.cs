using System.CodeDom.Compiler;
using System.ServiceModel;

namespace VALREFEN.SendFlightReport
{
    /// <summary>
    /// ISendFlightReport
    /// </summary>
    [ServiceContract(ConfigurationName = "SendFlightReport.ISendFlightReport")]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public interface ISendFlightReport
    {
        [OperationContract(Action = "http://tempuri.org/ISendFlightReport/SendFile", ReplyAction = "http://tempuri.org/ISendFlightReport/SendFileResponse")]
        string SendFile(string filename, byte[] block, int index);

        [OperationContract(Action = "http://tempuri.org/ISendFlightReport/EvaluateFlight", ReplyAction = "http://tempuri.org/ISendFlightReport/EvaluateFlightResponse")]
        string EvaluateFlight(int flight);

        [OperationContract(Action = "http://tempuri.org/ISendFlightReport/SetFlightStatus", ReplyAction = "http://tempuri.org/ISendFlightReport/SetFlightStatusResponse")]
        void SetFlightStatus(int idFlight, string flightStatus);

        [OperationContract(Action = "http://tempuri.org/ISendFlightReport/SetNetworkStatus", ReplyAction = "http://tempuri.org/ISendFlightReport/SetNetworkStatusResponse")]
        void SetNetworkStatus(int idFlight, string networkStatus);

        [OperationContract(Action = "http://tempuri.org/ISendFlightReport/CheckFlightValidity", ReplyAction = "http://tempuri.org/ISendFlightReport/CheckFlightValidityResponse")]
        bool CheckFlightValidity(int idFlight, string callsign);

        [OperationContract(Action = "http://tempuri.org/ISendFlightReport/SetAircraftPosition", ReplyAction = "http://tempuri.org/ISendFlightReport/SetAircraftPositionResponse")]
        void SetAircraftPosition(int idAirframe, double latitude, double longitude, int heading, int altitude);

        [OperationContract(Action = "http://tempuri.org/ISendFlightReport/SetSimRunning", ReplyAction = "http://tempuri.org/ISendFlightReport/SetSimRunningResponse")]
        void SetSimRunning(int idFLight, string simRunning);
    }
}
