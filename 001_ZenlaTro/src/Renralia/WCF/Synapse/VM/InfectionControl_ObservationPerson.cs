#pragma warning disable CS1591

namespace Renralia.WCF.Synapse.VM
{
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InfectionControl_ObservationPerson", Namespace="http://schemas.datacontract.org/2004/07/Renralia.WCF.Synapse.VM")]
    public class InfectionControl_ObservationPerson
    {
        
        private bool activeField;
        
        private string observationPersonField;
        
        private int pkObservationPersonIdField;
        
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
        public string observationPerson
        {
            get
            {
                return this.observationPersonField;
            }
            set
            {
                this.observationPersonField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int pkObservationPersonId
        {
            get
            {
                return this.pkObservationPersonIdField;
            }
            set
            {
                this.pkObservationPersonIdField = value;
            }
        }
    }
}
#pragma warning restore CS1591
