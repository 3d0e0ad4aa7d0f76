using System.CodeDom.Compiler;
using System.ServiceModel;
using System.Threading.Tasks;

namespace VALREFEN.FlightBookingCheck
{
    /// <summary>
    /// IFlightBookingCheck
    /// </summary>
    [ServiceContract(ConfigurationName = "FlightBookingCheck.IFlightBookingCheck")]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public interface IFlightBookingCheck
    {
        [OperationContract(Action = "http://tempuri.org/IFlightBookingCheck/CheckBooking", ReplyAction = "http://tempuri.org/IFlightBookingCheck/CheckBookingResponse")]
        bool CheckBooking(string callsign);

        [OperationContract(Action = "http://tempuri.org/IFlightBookingCheck/CheckBooking", ReplyAction = "http://tempuri.org/IFlightBookingCheck/CheckBookingResponse")]
        Task<bool> CheckBookingAsync(string callsign);
    }
}
