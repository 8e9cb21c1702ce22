#pragma warning disable CS1591

namespace Renralia.WCF.Synapse.VM
{
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InfectionControl_FieldValue", Namespace="http://schemas.datacontract.org/2004/07/Renralia.WCF.Synapse.VM")]
    public class InfectionControl_FieldValue
    {
        
        private System.DateTime DateValueField;
        
        private System.Guid FkFieldIdField;
        
        private System.Guid FkHierarchyIdField;
        
        private System.Guid FkLocationIdField;
        
        private decimal NumberValueField;
        
        private System.Guid PkFieldValueIdField;
        
        private string TextValueField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime DateValue
        {
            get
            {
                return this.DateValueField;
            }
            set
            {
                this.DateValueField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid FkFieldId
        {
            get
            {
                return this.FkFieldIdField;
            }
            set
            {
                this.FkFieldIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid FkHierarchyId
        {
            get
            {
                return this.FkHierarchyIdField;
            }
            set
            {
                this.FkHierarchyIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid FkLocationId
        {
            get
            {
                return this.FkLocationIdField;
            }
            set
            {
                this.FkLocationIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal NumberValue
        {
            get
            {
                return this.NumberValueField;
            }
            set
            {
                this.NumberValueField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid PkFieldValueId
        {
            get
            {
                return this.PkFieldValueIdField;
            }
            set
            {
                this.PkFieldValueIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TextValue
        {
            get
            {
                return this.TextValueField;
            }
            set
            {
                this.TextValueField = value;
            }
        }
    }
}
#pragma warning restore CS1591
