using System.CodeDom.Compiler;
using System.ServiceModel;

namespace VALREFEN.MaintenanceInfo
{
    /// <summary>
    /// IMaintenanceInfo
    /// </summary>
    [ServiceContract(ConfigurationName = "MaintenanceInfo.IMaintenanceInfo")]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public interface IMaintenanceInfo
    {
        [OperationContract(Action = "http://tempuri.org/IMaintenanceInfo/AircraftStatus", ReplyAction = "http://tempuri.org/IMaintenanceInfo/AircraftStatusResponse")]
        [ServiceKnownType(typeof(object[]))]
        object[] AircraftStatus(int idAirframe);

        [OperationContract(Action = "http://tempuri.org/IMaintenanceInfo/AircraftSingleSystemStatus", ReplyAction = "http://tempuri.org/IMaintenanceInfo/AircraftSingleSystemStatusResponse")]
        [ServiceKnownType(typeof(object[]))]
        object AircraftSingleSystemStatus(int idAirframe, string system);
    }
}
