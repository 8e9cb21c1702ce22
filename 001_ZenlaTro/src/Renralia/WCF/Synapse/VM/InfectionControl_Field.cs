#pragma warning disable CS1591

namespace Renralia.WCF.Synapse.VM
{
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InfectionControl_Field", Namespace="http://schemas.datacontract.org/2004/07/Renralia.WCF.Synapse.VM")]
    public class InfectionControl_Field
    {
        
        private bool ActiveField;
        
        private string CodeField;
        
        private string FieldDescriptionField;
        
        private string FieldNameField;

        private Guid FkFieldTypeIdField;

        private Guid PkFieldIdField;

        private int SortOrderField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Active
        {
            get
            {
                return this.ActiveField;
            }
            set
            {
                this.ActiveField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Code
        {
            get
            {
                return this.CodeField;
            }
            set
            {
                this.CodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FieldDescription
        {
            get
            {
                return this.FieldDescriptionField;
            }
            set
            {
                this.FieldDescriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FieldName
        {
            get
            {
                return this.FieldNameField;
            }
            set
            {
                this.FieldNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid FkFieldTypeId
        {
            get
            {
                return this.FkFieldTypeIdField;
            }
            set
            {
                this.FkFieldTypeIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid PkFieldId
        {
            get
            {
                return this.PkFieldIdField;
            }
            set
            {
                this.PkFieldIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SortOrder
        {
            get
            {
                return this.SortOrderField;
            }
            set
            {
                this.SortOrderField = value;
            }
        }
    }
}
#pragma warning restore CS1591
