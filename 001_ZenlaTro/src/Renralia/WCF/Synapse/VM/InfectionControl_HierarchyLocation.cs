#pragma warning disable CS1591

namespace Renralia.WCF.Synapse.VM
{
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InfectionControl_HierarchyLocation", Namespace="http://schemas.datacontract.org/2004/07/Renralia.WCF.Synapse.VM")]
    public class InfectionControl_HierarchyLocation
    {
        
        private System.Guid fkHierarchyIdField;
        
        private System.Guid fkLocationIdField;
        
        private long pkHierarchyLocationIdField;
        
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
        public long pkHierarchyLocationId
        {
            get
            {
                return this.pkHierarchyLocationIdField;
            }
            set
            {
                this.pkHierarchyLocationIdField = value;
            }
        }
    }
}
#pragma warning restore CS1591
