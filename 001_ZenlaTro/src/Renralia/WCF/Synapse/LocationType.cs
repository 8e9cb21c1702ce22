#pragma warning disable 1591

namespace Renralia.WCF.Synapse {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LocationType", Namespace="http://schemas.datacontract.org/2004/07/Renralia.WCF.Synapse")]
    public enum LocationType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Organisation = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Trust = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Zone = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Hospital = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Section = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Ward = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WardArea = 7,
    }
}
#pragma warning restore 1591
