using System.CodeDom.Compiler;
using System.ServiceModel;

namespace VALREFEN.AircraftReservation
{
    /// <summary>
    /// IAircraftReservation
    /// </summary>
    [ServiceContract(ConfigurationName = "AircraftReservation.IAircraftReservation")]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public interface IAircraftReservation
    {
        [OperationContract(Action = "http://tempuri.org/IAircraftReservation/MakeAircraftAvailable", ReplyAction = "http://tempuri.org/IAircraftReservation/MakeAircraftAvailableResponse")]
        void MakeAircraftAvailable(int idAircraft);
    }
}
