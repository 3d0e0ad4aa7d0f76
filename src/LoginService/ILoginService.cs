using System.CodeDom.Compiler;
using System.ServiceModel;

namespace VALREFEN.LoginService
{
    /// <summary>
    /// ILoginService
    /// </summary>
    [ServiceContract(ConfigurationName = "LoginService.ILoginService")]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public interface ILoginService
    {
        [OperationContract(Action = "http://tempuri.org/ILoginService/Login", ReplyAction = "http://tempuri.org/ILoginService/LoginResponse")]
        bool Login(string user, string password);
        [OperationContract(Action = "http://tempuri.org/ILoginService/FullName", ReplyAction = "http://tempuri.org/ILoginService/FullNameResponse")]
        string FullName(string callsign);
    }
}
