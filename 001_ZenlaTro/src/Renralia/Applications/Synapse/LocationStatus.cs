namespace Renralia.Applications.Synapse
{
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LocationStatus", Namespace="http://schemas.datacontract.org/2004/07/Renralia.Applications.Synapse")]
    public class LocationStatus : object {
        
        private bool IsCompleteField;
        
        private bool IsSubmitedField;
        
        private System.Nullable<System.DateTime> LastDueDateField;
        
        private System.Nullable<System.DateTime> NextDueDateField;
        
        private System.Nullable<System.DateTime> SubmittedDateField;
        
        private int fkEntryPeriodIdField;
        
        private long pkCompletedLocationIdField;
        
        private System.Guid pkLocationIdField;
        
        private System.Guid pkRootHierarchyIdField;
        
        private int submittedByField;
        
        private System.Nullable<System.DateTime> submittedForDateField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsComplete {
            get {
                return this.IsCompleteField;
            }
            set {
                this.IsCompleteField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsSubmited {
            get {
                return this.IsSubmitedField;
            }
            set {
                this.IsSubmitedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> LastDueDate {
            get {
                return this.LastDueDateField;
            }
            set {
                this.LastDueDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> NextDueDate {
            get {
                return this.NextDueDateField;
            }
            set {
                this.NextDueDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> SubmittedDate {
            get {
                return this.SubmittedDateField;
            }
            set {
                this.SubmittedDateField = value;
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
        public long pkCompletedLocationId {
            get {
                return this.pkCompletedLocationIdField;
            }
            set {
                this.pkCompletedLocationIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid pkLocationId {
            get {
                return this.pkLocationIdField;
            }
            set {
                this.pkLocationIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid pkRootHierarchyId {
            get {
                return this.pkRootHierarchyIdField;
            }
            set {
                this.pkRootHierarchyIdField = value;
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
