#pragma warning disable CS1591

namespace Renralia.WCF.Synapse.VM
{
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InfectionControl_Location", Namespace="http://schemas.datacontract.org/2004/07/Renralia.WCF.Synapse.VM")]
    public class InfectionControl_Location
    {
        
        private bool ArchivedField;
        
        private string ObjectNameField;
        
        private System.Guid fkLocationParentField;
        
        private string fkObjectCodeField;
        
        private string objectTableNameField;
        
        private System.Guid pkLocationIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Archived
        {
            get
            {
                return this.ArchivedField;
            }
            set
            {
                this.ArchivedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ObjectName
        {
            get
            {
                return this.ObjectNameField;
            }
            set
            {
                this.ObjectNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid fkLocationParent
        {
            get
            {
                return this.fkLocationParentField;
            }
            set
            {
                this.fkLocationParentField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string fkObjectCode
        {
            get
            {
                return this.fkObjectCodeField;
            }
            set
            {
                this.fkObjectCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string objectTableName
        {
            get
            {
                return this.objectTableNameField;
            }
            set
            {
                this.objectTableNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid pkLocationId
        {
            get
            {
                return this.pkLocationIdField;
            }
            set
            {
                this.pkLocationIdField = value;
            }
        }
    }
}
#pragma warning restore CS1591
