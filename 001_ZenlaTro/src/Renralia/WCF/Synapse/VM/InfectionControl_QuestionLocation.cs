#pragma warning disable CS1591

namespace Renralia.WCF.Synapse.VM
{
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InfectionControl_QuestionLocation", Namespace="http://schemas.datacontract.org/2004/07/Renralia.WCF.Synapse.VM")]
    public class InfectionControl_QuestionLocation
    {
        
        private bool activeField;
        
        private System.Guid fkLocationIdField;
        
        private System.Guid fkQuestionIdField;
        
        private int likelihoodField;
        
        private long pkAreaLocationField;
        
        private int severityField;
        
        private int weightingField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool active
        {
            get
            {
                return this.activeField;
            }
            set
            {
                this.activeField = value;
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
        public int likelihood
        {
            get
            {
                return this.likelihoodField;
            }
            set
            {
                this.likelihoodField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long pkAreaLocation
        {
            get
            {
                return this.pkAreaLocationField;
            }
            set
            {
                this.pkAreaLocationField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int severity
        {
            get
            {
                return this.severityField;
            }
            set
            {
                this.severityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int weighting
        {
            get
            {
                return this.weightingField;
            }
            set
            {
                this.weightingField = value;
            }
        }
    }
}
#pragma warning restore CS1591
