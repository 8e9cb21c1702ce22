namespace Renralia.WCF.Synapse.VM
{
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InfectionControl_Question", Namespace="http://schemas.datacontract.org/2004/07/Renralia.WCF.Synapse.VM")]
    public class InfectionControl_Question : object {
        
        private System.Guid HierarchyIdField;
        
        private System.Guid ParentHierarchyIdField;
        
        private string ParentHierarchyNameField;
        
        private string QuestionDataTypeDescriptionField;
        
        private string QuestionTypeDescriptionField;
        
        private bool activeField;
        
        private System.Nullable<int> defaultYNField;
        
        private string definitionField;
        
        private string evidenceField;
        
        private System.Nullable<System.Guid> fkDataTypeIdField;
        
        private System.Guid fkQuestionTypeIdField;
        
        private string hierarchyNameField;
        
        private bool mandatoryField;
        
        private System.Guid pkQuestionIdField;
        
        private int pkVersionIdField;
        
        private string questionField;
        
        private int sortOrderField;
        
        private string text2Field;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid HierarchyId {
            get {
                return this.HierarchyIdField;
            }
            set {
                this.HierarchyIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid ParentHierarchyId {
            get {
                return this.ParentHierarchyIdField;
            }
            set {
                this.ParentHierarchyIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ParentHierarchyName {
            get {
                return this.ParentHierarchyNameField;
            }
            set {
                this.ParentHierarchyNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QuestionDataTypeDescription {
            get {
                return this.QuestionDataTypeDescriptionField;
            }
            set {
                this.QuestionDataTypeDescriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QuestionTypeDescription {
            get {
                return this.QuestionTypeDescriptionField;
            }
            set {
                this.QuestionTypeDescriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool active {
            get {
                return this.activeField;
            }
            set {
                this.activeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> defaultYN {
            get {
                return this.defaultYNField;
            }
            set {
                this.defaultYNField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string definition {
            get {
                return this.definitionField;
            }
            set {
                this.definitionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string evidence {
            get {
                return this.evidenceField;
            }
            set {
                this.evidenceField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> fkDataTypeId {
            get {
                return this.fkDataTypeIdField;
            }
            set {
                this.fkDataTypeIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid fkQuestionTypeId {
            get {
                return this.fkQuestionTypeIdField;
            }
            set {
                this.fkQuestionTypeIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string hierarchyName {
            get {
                return this.hierarchyNameField;
            }
            set {
                this.hierarchyNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool mandatory {
            get {
                return this.mandatoryField;
            }
            set {
                this.mandatoryField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid pkQuestionId {
            get {
                return this.pkQuestionIdField;
            }
            set {
                this.pkQuestionIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int pkVersionId {
            get {
                return this.pkVersionIdField;
            }
            set {
                this.pkVersionIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string question {
            get {
                return this.questionField;
            }
            set {
                this.questionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int sortOrder {
            get {
                return this.sortOrderField;
            }
            set {
                this.sortOrderField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string text2 {
            get {
                return this.text2Field;
            }
            set {
                this.text2Field = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InfectionControl_Option", Namespace="http://schemas.datacontract.org/2004/07/Renralia.WCF.Synapse.VM")]
    public class InfectionControl_Option : object {
        
        private string BackgroundColourField;
        
        private string ForeColourField;
        
        private System.Guid fkQuestionIdField;
        
        private bool isActiveField;
        
        private bool isDefaultField;
        
        private string optionTextField;
        
        private long pkOptionIdField;
        
        private int sortByField;
        
        private decimal trafficLightField;
        
        private System.Nullable<decimal> ynnaField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BackgroundColour {
            get {
                return this.BackgroundColourField;
            }
            set {
                this.BackgroundColourField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ForeColour {
            get {
                return this.ForeColourField;
            }
            set {
                this.ForeColourField = value;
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
        public bool isActive {
            get {
                return this.isActiveField;
            }
            set {
                this.isActiveField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool isDefault {
            get {
                return this.isDefaultField;
            }
            set {
                this.isDefaultField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string optionText {
            get {
                return this.optionTextField;
            }
            set {
                this.optionTextField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long pkOptionId {
            get {
                return this.pkOptionIdField;
            }
            set {
                this.pkOptionIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int sortBy {
            get {
                return this.sortByField;
            }
            set {
                this.sortByField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal trafficLight {
            get {
                return this.trafficLightField;
            }
            set {
                this.trafficLightField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> ynna {
            get {
                return this.ynnaField;
            }
            set {
                this.ynnaField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InfectionControl_QuestionMapping", Namespace="http://schemas.datacontract.org/2004/07/Renralia.WCF.Synapse.VM")]
    public class InfectionControl_QuestionMapping : object {
        
        private System.Nullable<decimal> conformsField;
        
        private System.Nullable<System.Guid> fkNextQuestionIdField;
        
        private System.Nullable<long> fkOptionIdField;
        
        private System.Guid fkQuestionIdField;
        
        private long pkQuestionMappingIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> conforms {
            get {
                return this.conformsField;
            }
            set {
                this.conformsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> fkNextQuestionId {
            get {
                return this.fkNextQuestionIdField;
            }
            set {
                this.fkNextQuestionIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> fkOptionId {
            get {
                return this.fkOptionIdField;
            }
            set {
                this.fkOptionIdField = value;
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
        public long pkQuestionMappingId {
            get {
                return this.pkQuestionMappingIdField;
            }
            set {
                this.pkQuestionMappingIdField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InfectionControl_DefaultAction", Namespace="http://schemas.datacontract.org/2004/07/Renralia.WCF.Synapse.VM")]
    public class InfectionControl_DefaultAction : object {
        
        private string actionDescriptionField;
        
        private string actionTitleField;
        
        private System.Nullable<decimal> associatedAnswerField;
        
        private System.Nullable<int> dueInField;
        
        private System.Nullable<int> fkActionTypeIdField;
        
        private System.Nullable<long> fkDueFrequencyIdField;
        
        private System.Guid fkQuestionIdField;
        
        private long pkDefaultActionIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string actionDescription {
            get {
                return this.actionDescriptionField;
            }
            set {
                this.actionDescriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string actionTitle {
            get {
                return this.actionTitleField;
            }
            set {
                this.actionTitleField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> associatedAnswer {
            get {
                return this.associatedAnswerField;
            }
            set {
                this.associatedAnswerField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> dueIn {
            get {
                return this.dueInField;
            }
            set {
                this.dueInField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> fkActionTypeId {
            get {
                return this.fkActionTypeIdField;
            }
            set {
                this.fkActionTypeIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> fkDueFrequencyId {
            get {
                return this.fkDueFrequencyIdField;
            }
            set {
                this.fkDueFrequencyIdField = value;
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
        public long pkDefaultActionId {
            get {
                return this.pkDefaultActionIdField;
            }
            set {
                this.pkDefaultActionIdField = value;
            }
        }
    }
}
