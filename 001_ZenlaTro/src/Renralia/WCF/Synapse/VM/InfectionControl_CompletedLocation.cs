namespace Renralia.WCF.Synapse.VM {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InfectionControl_CompletedLocation", Namespace="http://schemas.datacontract.org/2004/07/Renralia.WCF.Synapse.VM")]
    public class InfectionControl_CompletedLocation : object {
        private InfectionControl_Answer[] answersField;
        
        private int fkEntryPeriodIdField;
        
        private System.Guid fkLocationIdField;
        
        private bool fullAuditField;
        
        private System.Guid rootHierarchyIdField;
        
        private System.Nullable<System.DateTime> scheduleDateField;
        
        private int submittedByField;
        
        private System.DateTime submittedDateField;
        
        private System.Nullable<System.DateTime> submittedForDateField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public InfectionControl_Answer[] answers {
            get {
                return this.answersField;
            }
            set {
                this.answersField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int fkEntryPeriodId {
            get {
                return this.fkEntryPeriodIdField;
            }
            set {
                this.fkEntryPeriodIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid fkLocationId {
            get {
                return this.fkLocationIdField;
            }
            set {
                this.fkLocationIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool fullAudit {
            get {
                return this.fullAuditField;
            }
            set {
                this.fullAuditField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid rootHierarchyId {
            get {
                return this.rootHierarchyIdField;
            }
            set {
                this.rootHierarchyIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> scheduleDate {
            get {
                return this.scheduleDateField;
            }
            set {
                this.scheduleDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int submittedBy {
            get {
                return this.submittedByField;
            }
            set {
                this.submittedByField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime submittedDate {
            get {
                return this.submittedDateField;
            }
            set {
                this.submittedDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> submittedForDate {
            get {
                return this.submittedForDateField;
            }
            set {
                this.submittedForDateField = value;
            }
        }
    }
}
