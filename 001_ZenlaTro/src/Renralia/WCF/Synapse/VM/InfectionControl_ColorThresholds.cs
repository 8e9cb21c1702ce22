#pragma warning disable CS1591

namespace Renralia.WCF.Synapse.VM
{
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InfectionControl_ColorThresholds", Namespace="http://schemas.datacontract.org/2004/07/Renralia.WCF.Synapse.VM")]
    public class InfectionControl_ColorThresholds
    {
        
        private decimal AmberField;
        
        private System.Nullable<int> AmberActionField;
        
        private System.Nullable<decimal> GoldField;
        
        private System.Nullable<int> GoldActionField;
        
        private decimal GreenField;
        
        private System.Nullable<int> GreenActionField;
        
        private decimal RedField;
        
        private System.Nullable<int> RedActionField;
        
        private System.Guid fkHierarchyIdField;
        
        private long pkColorIDField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Amber
        {
            get
            {
                return this.AmberField;
            }
            set
            {
                this.AmberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> AmberAction
        {
            get
            {
                return this.AmberActionField;
            }
            set
            {
                this.AmberActionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> Gold
        {
            get
            {
                return this.GoldField;
            }
            set
            {
                this.GoldField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> GoldAction
        {
            get
            {
                return this.GoldActionField;
            }
            set
            {
                this.GoldActionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Green
        {
            get
            {
                return this.GreenField;
            }
            set
            {
                this.GreenField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> GreenAction
        {
            get
            {
                return this.GreenActionField;
            }
            set
            {
                this.GreenActionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Red
        {
            get
            {
                return this.RedField;
            }
            set
            {
                this.RedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> RedAction
        {
            get
            {
                return this.RedActionField;
            }
            set
            {
                this.RedActionField = value;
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
        public long pkColorID
        {
            get
            {
                return this.pkColorIDField;
            }
            set
            {
                this.pkColorIDField = value;
            }
        }
    }
}
#pragma warning restore CS1591
