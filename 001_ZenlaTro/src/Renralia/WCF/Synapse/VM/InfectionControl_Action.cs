namespace Renralia.WCF.Synapse.VM {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InfectionControl_Action", Namespace="http://schemas.datacontract.org/2004/07/Renralia.WCF.Synapse.VM")]
    public class InfectionControl_Action : object {
        private InfectionControl_Attachment[] attachmentsField;
        
        private System.DateTime createdField;
        
        private long createdByField;
        
        private bool deletedField;
        
        private string descriptionField;
        
        private System.DateTime dueDateField;
        
        private int fkActionTypeIdField;
        
        private long fkApplicationIdField;
        
        private long fkDefaultActionIdField;
        
        private long fkDueFrequencyIdField;
        
        private System.Guid fkHierarchyIdField;
        
        private System.Guid fkLocationIdField;
        
        private System.Guid fkQuestionIdField;
        
        private long fkResponsiblePersonIdField;
        
        private long pkActionIdField;
        
        private string titleField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public InfectionControl_Attachment[] attachments {
            get {
                return this.attachmentsField;
            }
            set {
                this.attachmentsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime created {
            get {
                return this.createdField;
            }
            set {
                this.createdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long createdBy {
            get {
                return this.createdByField;
            }
            set {
                this.createdByField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool deleted {
            get {
                return this.deletedField;
            }
            set {
                this.deletedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime dueDate {
            get {
                return this.dueDateField;
            }
            set {
                this.dueDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int fkActionTypeId {
            get {
                return this.fkActionTypeIdField;
            }
            set {
                this.fkActionTypeIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long fkApplicationId {
            get {
                return this.fkApplicationIdField;
            }
            set {
                this.fkApplicationIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long fkDefaultActionId {
            get {
                return this.fkDefaultActionIdField;
            }
            set {
                this.fkDefaultActionIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long fkDueFrequencyId {
            get {
                return this.fkDueFrequencyIdField;
            }
            set {
                this.fkDueFrequencyIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid fkHierarchyId {
            get {
                return this.fkHierarchyIdField;
            }
            set {
                this.fkHierarchyIdField = value;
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
        public System.Guid fkQuestionId {
            get {
                return this.fkQuestionIdField;
            }
            set {
                this.fkQuestionIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long fkResponsiblePersonId {
            get {
                return this.fkResponsiblePersonIdField;
            }
            set {
                this.fkResponsiblePersonIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long pkActionId {
            get {
                return this.pkActionIdField;
            }
            set {
                this.pkActionIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
            }
        }
    }
}
