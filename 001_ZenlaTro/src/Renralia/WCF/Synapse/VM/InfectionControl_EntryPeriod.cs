#pragma warning disable CS1591

namespace Renralia.WCF.Synapse.VM
{
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InfectionControl_EntryPeriod", Namespace="http://schemas.datacontract.org/2004/07/Renralia.WCF.Synapse.VM")]
    public class InfectionControl_EntryPeriod
    {
        
        private System.Nullable<bool> AdHocField;
        
        private System.DateTime endDateField;
        
        private System.Guid fkHierarchyIdField;
        
        private System.Nullable<int> fkReportingPeriodIdField;
        
        private int pkEntryPeriodIdField;
        
        private System.DateTime startDateField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> AdHoc
        {
            get
            {
                return this.AdHocField;
            }
            set
            {
                this.AdHocField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime endDate
        {
            get
            {
                return this.endDateField;
            }
            set
            {
                this.endDateField = value;
            }
        }
        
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
        public System.Nullable<int> fkReportingPeriodId
        {
            get
            {
                return this.fkReportingPeriodIdField;
            }
            set
            {
                this.fkReportingPeriodIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int pkEntryPeriodId
        {
            get
            {
                return this.pkEntryPeriodIdField;
            }
            set
            {
                this.pkEntryPeriodIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime startDate
        {
            get
            {
                return this.startDateField;
            }
            set
            {
                this.startDateField = value;
            }
        }
    }
}
#pragma warning restore CS1591
