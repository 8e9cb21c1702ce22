#pragma warning disable CS1591

namespace Renralia.WCF.Synapse.VM
{
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InfectionControl_DemoUserRegistration", Namespace="http://schemas.datacontract.org/2004/07/Renralia.WCF.Synapse.VM")]
    public class InfectionControl_DemoUserRegistration
    {
        
        private string Messagek__BackingFieldField;
        
        private bool Registeredk__BackingFieldField;
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="<Message>k__BackingField", IsRequired=true)]
        public string Messagek__BackingField
        {
            get
            {
                return this.Messagek__BackingFieldField;
            }
            set
            {
                this.Messagek__BackingFieldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="<Registered>k__BackingField", IsRequired=true)]
        public bool Registeredk__BackingField
        {
            get
            {
                return this.Registeredk__BackingFieldField;
            }
            set
            {
                this.Registeredk__BackingFieldField = value;
            }
        }
    }
}
#pragma warning restore CS1591
