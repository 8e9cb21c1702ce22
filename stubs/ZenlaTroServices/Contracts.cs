// Stand-in for the vendor's web service contracts (Hierarchy.asmx, Synch.asmx and the
// InfectionControl WCF service), written from the app's generated clients:
// 003_ZenlaTroAndroid/src/HierarchyReference, 003_ZenlaTroAndroid/src/SynchReference and
// 001_ZenlaTro/src/IInfectionControl.cs.
using System.Runtime.Serialization;
using System.ServiceModel;

namespace ZenlaTroServices
{
    /// <summary>
    /// Hierarchy.asmx: document/literal wrapped, namespace http://tempuri.org/; each answer is an
    /// array of GZip-compressed XML documents.
    /// </summary>
    [ServiceContract(Name = "HierarchySoap", Namespace = "http://tempuri.org/")]
    public interface IHierarchySoap
    {
        [OperationContract(Action = "http://tempuri.org/GetDataCaptureCountsForTrust")]
        byte[][] GetDataCaptureCountsForTrust(int trustId, int appId);

        [OperationContract(Action = "http://tempuri.org/GetDataCaptureDetails")]
        byte[][] GetDataCaptureDetails(int appId, int trustId);

        [OperationContract(Action = "http://tempuri.org/GetLastRandomAreasForTrust")]
        byte[][] GetLastRandomAreasForTrust(int trustId, int appId);

        [OperationContract(Action = "http://tempuri.org/GetRandomAreasForTrust")]
        byte[][] GetRandomAreasForTrust(int trustId, int appId);

        [OperationContract(Action = "http://tempuri.org/GetTrustHierarchy")]
        byte[][] GetTrustHierarchy(int trustId, int appId);

        [OperationContract(Action = "http://tempuri.org/GetUserHierarchy")]
        byte[][] GetUserHierarchy(int appId);

        [OperationContract(Action = "http://tempuri.org/GetWardHierarchy")]
        byte[][] GetWardHierarchy(int trustId, int appId);
    }

    /// <summary>
    /// Synch.asmx: the upload of one compressed WardAudit document.
    /// </summary>
    [ServiceContract(Name = "SynchSoap", Namespace = "http://tempuri.org/")]
    public interface ISynchSoap
    {
        [OperationContract(Action = "http://tempuri.org/UploadAuditToQueue")]
        string[] UploadAuditToQueue(int applicationId, byte[] audit, string fileName);
    }

    [DataContract(Name = "DemoType", Namespace = "http://schemas.datacontract.org/2004/07/Renralia.WCF.Synapse")]
    public enum DemoType
    {
        [EnumMember] Sigma = 1,
        [EnumMember] MenuPick = 2,
        [EnumMember] eCam = 3,
    }

    /// <summary>
    /// The reply the client reads: the member names are the compiler's backing-field names, as in
    /// the client's generated data contract.
    /// </summary>
    [DataContract(Name = "InfectionControl_DemoUserRegistration", Namespace = "http://schemas.datacontract.org/2004/07/Renralia.WCF.Synapse.VM")]
    public class DemoUserRegistration
    {
        [DataMember(Name = "<Message>k__BackingField", IsRequired = true)]
        public string Message { get; set; }

        [DataMember(Name = "<Registered>k__BackingField", IsRequired = true)]
        public bool Registered { get; set; }
    }

    /// <summary>
    /// InfectionControl (BasicHttpBinding): only RegisterUser, the one operation the core calls.
    /// </summary>
    [ServiceContract(Name = "IInfectionControl", Namespace = "http://tempuri.org/")]
    public interface IInfectionControl
    {
        [OperationContract(Action = "http://tempuri.org/IInfectionControl/RegisterUser", ReplyAction = "http://tempuri.org/IInfectionControl/RegisterUserResponse")]
        DemoUserRegistration RegisterUser(string FirstName, string LastName, string email, string username, string password, DemoType demoType);
    }
}
