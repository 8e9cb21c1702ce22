#pragma warning disable CS1591

namespace Renralia.WCF.Synapse.VM
{
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InfectionControl_Answer", Namespace="http://schemas.datacontract.org/2004/07/Renralia.WCF.Synapse.VM")]
    public class InfectionControl_Answer
    {
        
        private InfectionControl_Action[] actionsField;
        
        private string answerField;
        
        private InfectionControl_Attachment[] attachmentsField;
        
        private string commentsField;
        
        private System.Nullable<decimal> conformsField;
        
        private System.Guid fkHierarchyIdField;
        
        private long fkObservationIdField;
        
        private System.Nullable<int> fkObservationPersonIdField;
        
        private System.Nullable<long> fkOptionIdField;
        
        private System.Guid fkQuestionIdField;
        
        private int fkSubmittedByField;
        
        private int fkVersionIdField;
        
        private long pkAnswerIdField;
        
        private long pkCompletedLocationIdField;
        
        private System.DateTime submittedDateField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public InfectionControl_Action[] actions
        {
            get
            {
                return this.actionsField;
            }
            set
            {
                this.actionsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string answer
        {
            get
            {
                return this.answerField;
            }
            set
            {
                this.answerField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public InfectionControl_Attachment[] attachments
        {
            get
            {
                return this.attachmentsField;
            }
            set
            {
                this.attachmentsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string comments
        {
            get
            {
                return this.commentsField;
            }
            set
            {
                this.commentsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> conforms
        {
            get
            {
                return this.conformsField;
            }
            set
            {
                this.conformsField = value;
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
        public long fkObservationId
        {
            get
            {
                return this.fkObservationIdField;
            }
            set
            {
                this.fkObservationIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> fkObservationPersonId
        {
            get
            {
                return this.fkObservationPersonIdField;
            }
            set
            {
                this.fkObservationPersonIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> fkOptionId
        {
            get
            {
                return this.fkOptionIdField;
            }
            set
            {
                this.fkOptionIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid fkQuestionId
        {
            get
            {
                return this.fkQuestionIdField;
            }
            set
            {
                this.fkQuestionIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int fkSubmittedBy
        {
            get
            {
                return this.fkSubmittedByField;
            }
            set
            {
                this.fkSubmittedByField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int fkVersionId
        {
            get
            {
                return this.fkVersionIdField;
            }
            set
            {
                this.fkVersionIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long pkAnswerId
        {
            get
            {
                return this.pkAnswerIdField;
            }
            set
            {
                this.pkAnswerIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long pkCompletedLocationId
        {
            get
            {
                return this.pkCompletedLocationIdField;
            }
            set
            {
                this.pkCompletedLocationIdField = value;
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
    }
}
#pragma warning restore CS1591
