#pragma warning disable CS1591

namespace Renralia.WCF.Synapse.VM
{
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InfectionControl_UserLocation", Namespace="http://schemas.datacontract.org/2004/07/Renralia.WCF.Synapse.VM")]
    public class InfectionControl_UserLocation
    {
        
        private System.Guid fkHierarchyIdField;
        
        private System.Guid fkLocationIdField;
        
        private int fkUserIdField;
        
        private int pkUserLocationIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid fkHierarchyId
        {
            get
            {
                return this.fkHierarchyIdField;
            }
            set
            {
                this.fkHierarchyIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid fkLocationId
        {
            get
            {
                return this.fkLocationIdField;
            }
            set
            {
                this.fkLocationIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int fkUserId
        {
            get
            {
                return this.fkUserIdField;
            }
            set
            {
                this.fkUserIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int pkUserLocationId
        {
            get
            {
                return this.pkUserLocationIdField;
            }
            set
            {
                this.pkUserLocationIdField = value;
            }
        }
    }
}
#pragma warning restore CS1591
