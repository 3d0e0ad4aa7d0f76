using System.CodeDom.Compiler;
using System.ServiceModel;

namespace VALREFEN.CheckVALREFENVersion
{
    /// <summary>
    /// ICheckVALREFENVersion
    /// </summary>
    [ServiceContract(ConfigurationName = "CheckVALREFENVersion.ICheckVALREFENVersion")]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public interface ICheckVALREFENVersion
    {
        [OperationContract(Action = "http://tempuri.org/ICheckVALREFENVersion/CheckCurrentVALREFENVersion", ReplyAction = "http://tempuri.org/ICheckVALREFENVersion/CheckCurrentVALREFENVersionResponse")]
        int CheckCurrentVALREFENVersion(string productVersion, bool isBeta);
        
        [OperationContract(Action = "http://tempuri.org/ICheckVALREFENVersion/GetVALREFENVersionMessage", ReplyAction = "http://tempuri.org/ICheckVALREFENVersion/GetVALREFENVersionMessageResponse")]
        string[] GetVALREFENVersionMessage(int validityCode, bool isBeta);

        [OperationContract(Action = "http://tempuri.org/ICheckVALREFENVersion/CheckCurrentVALREFENBetaVersion", ReplyAction = "http://tempuri.org/ICheckVALREFENVersion/CheckCurrentVALREFENBetaVersionResponse")]
        int CheckCurrentVALREFENBetaVersion(string productVersion);
        
        [OperationContract(Action = "http://tempuri.org/ICheckVALREFENVersion/GetVALREFENBetaVersionMessage", ReplyAction = "http://tempuri.org/ICheckVALREFENVersion/GetVALREFENBetaVersionMessageResponse")]
        string[] GetVALREFENBetaVersionMessage(int validityCode);
    }
}
