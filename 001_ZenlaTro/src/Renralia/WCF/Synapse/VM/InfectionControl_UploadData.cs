#pragma warning disable CS1591

namespace Renralia.WCF.Synapse.VM
{
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InfectionControl_UploadData", Namespace="http://schemas.datacontract.org/2004/07/Renralia.WCF.Synapse.VM")]
    public class InfectionControl_UploadData
    {
        
        private System.Nullable<bool> adHocField;
        
        private InfectionControl_Answer[] answersField;
        
        private int entryPeriodIdField;
        
        private System.Guid fkLocationIdField;
        
        private bool fullAuditField;
        
        private long observationIdField;
        
        private string observationNotesField;
        
        private int observationPersonIdField;
        
        private int observationSpecialtyIdField;
        
        private System.Guid rootHierarchyIdField;
        
        private System.Nullable<System.DateTime> scheduleDateField;
        
        private int submittedByField;
        
        private System.DateTime submittedDateField;
        
        private System.Nullable<System.DateTime> submittedForDateField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> adHoc
        {
            get
            {
                return this.adHocField;
            }
            set
            {
                this.adHocField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public InfectionControl_Answer[] answers
        {
            get
            {
                return this.answersField;
            }
            set
            {
                this.answersField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int entryPeriodId
        {
            get
            {
                return this.entryPeriodIdField;
            }
            set
            {
                this.entryPeriodIdField = value;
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
        public bool fullAudit
        {
            get
            {
                return this.fullAuditField;
            }
            set
            {
                this.fullAuditField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long observationId
        {
            get
            {
                return this.observationIdField;
            }
            set
            {
                this.observationIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string observationNotes
        {
            get
            {
                return this.observationNotesField;
            }
            set
            {
                this.observationNotesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int observationPersonId
        {
            get
            {
                return this.observationPersonIdField;
            }
            set
            {
                this.observationPersonIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int observationSpecialtyId
        {
            get
            {
                return this.observationSpecialtyIdField;
            }
            set
            {
                this.observationSpecialtyIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid rootHierarchyId
        {
            get
            {
                return this.rootHierarchyIdField;
            }
            set
            {
                this.rootHierarchyIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> scheduleDate
        {
            get
            {
                return this.scheduleDateField;
            }
            set
            {
                this.scheduleDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int submittedBy
        {
            get
            {
                return this.submittedByField;
            }
            set
            {
                this.submittedByField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime submittedDate
        {
            get
            {
                return this.submittedDateField;
            }
            set
            {
                this.submittedDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> submittedForDate
        {
            get
            {
                return this.submittedForDateField;
            }
            set
            {
                this.submittedForDateField = value;
            }
        }
    }
}
#pragma warning restore CS1591
