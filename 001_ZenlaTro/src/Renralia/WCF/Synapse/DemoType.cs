#pragma warning disable 1591

namespace Renralia.WCF.Synapse {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DemoType", Namespace="http://schemas.datacontract.org/2004/07/Renralia.WCF.Synapse")]
    public enum DemoType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Sigma = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MenuPick = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eCam = 3,
    }
}
#pragma warning restore 1591
