#pragma warning disable CS1591

namespace Renralia.WCF.Synapse.VM
{
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InfectionControl_Frequency", Namespace="http://schemas.datacontract.org/2004/07/Renralia.WCF.Synapse.VM")]
    public class InfectionControl_Frequency
    {
        
        private System.Nullable<long> fkApplicationIdField;
        
        private string frequencyField;
        
        private int lengthField;
        
        private long pkFrequencyIdField;
        
        private int unitField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> fkApplicationId
        {
            get
            {
                return this.fkApplicationIdField;
            }
            set
            {
                this.fkApplicationIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string frequency
        {
            get
            {
                return this.frequencyField;
            }
            set
            {
                this.frequencyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int length
        {
            get
            {
                return this.lengthField;
            }
            set
            {
                this.lengthField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long pkFrequencyId
        {
            get
            {
                return this.pkFrequencyIdField;
            }
            set
            {
                this.pkFrequencyIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int unit
        {
            get
            {
                return this.unitField;
            }
            set
            {
                this.unitField = value;
            }
        }
    }
}
#pragma warning restore CS1591
