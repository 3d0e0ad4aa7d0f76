using System;
using System.CodeDom.Compiler;
using System.ServiceModel;

namespace VALREFEN.UserFlightsInterface
{
    /// <summary>
    /// IUserFlightsInterface
    /// </summary>
    [ServiceContract(ConfigurationName = "UserFlightsInterface.IUserFlightsInterface")]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]

    public interface IUserFlightsInterface
    {
        [OperationContract(Action = "http://tempuri.org/IUserFlightsInterface/GetUserFlight", ReplyAction = "http://tempuri.org/IUserFlightsInterface/GetUserFlightResponse")]
        [ServiceKnownType(typeof(object[]))]
        [ServiceKnownType(typeof(object[][]))]
        object[] GetUserFlight(string callsign);
        
        [OperationContract(Action = "http://tempuri.org/IUserFlightsInterface/GetUserFlights", ReplyAction = "http://tempuri.org/IUserFlightsInterface/GetUserFlightsResponse")]
        [ServiceKnownType(typeof(object[]))]
        [ServiceKnownType(typeof(object[][]))]
        object[] GetUserFlights(string callsign, int idflight);
        
        [OperationContract(Action = "http://tempuri.org/IUserFlightsInterface/GetFlightList", ReplyAction = "http://tempuri.org/IUserFlightsInterface/GetFlightListResponse")]
        [ServiceKnownType(typeof(object[]))]
        [ServiceKnownType(typeof(object[][]))]
        object[][] GetFlightList(string pilot);
    }
}
