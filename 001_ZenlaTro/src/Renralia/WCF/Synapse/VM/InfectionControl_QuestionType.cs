#pragma warning disable CS1591

namespace Renralia.WCF.Synapse.VM
{
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InfectionControl_QuestionType", Namespace="http://schemas.datacontract.org/2004/07/Renralia.WCF.Synapse.VM")]
    public class InfectionControl_QuestionType
    {
        
        private System.Guid pkQuestionTypeIdField;
        
        private string typeDescriptionField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid pkQuestionTypeId
        {
            get
            {
                return this.pkQuestionTypeIdField;
            }
            set
            {
                this.pkQuestionTypeIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string typeDescription
        {
            get
            {
                return this.typeDescriptionField;
            }
            set
            {
                this.typeDescriptionField = value;
            }
        }
    }
}
#pragma warning restore CS1591
