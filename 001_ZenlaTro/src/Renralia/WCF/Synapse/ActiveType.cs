#pragma warning disable 1591

namespace Renralia.WCF.Synapse {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ActiveType", Namespace="http://schemas.datacontract.org/2004/07/Renralia.WCF.Synapse")]
    public enum ActiveType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        All = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ActiveOnly = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InactiveOnly = 0,
    }
}
#pragma warning restore 1591
