#pragma warning disable CS1591

namespace Renralia.WCF.Synapse.VM
{
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InfectionControl_LocUserRole", Namespace="http://schemas.datacontract.org/2004/07/Renralia.WCF.Synapse.VM")]
    public class InfectionControl_LocUserRole
    {
        
        private string FirstNameField;
        
        private string FullRoleNameField;
        
        private string LastNameField;
        
        private string LocationNameField;
        
        private long ResponsibleUserIdField;

        private string RoleNameField;

        private Guid RootHierarchyIdField;

        private string RootHierarchyNameField;

        private long fkApplicationIdField;

        private Guid pkLocationIdField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FirstName
        {
            get
            {
                return this.FirstNameField;
            }
            set
            {
                this.FirstNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FullRoleName
        {
            get
            {
                return this.FullRoleNameField;
            }
            set
            {
                this.FullRoleNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LastName
        {
            get
            {
                return this.LastNameField;
            }
            set
            {
                this.LastNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LocationName
        {
            get
            {
                return this.LocationNameField;
            }
            set
            {
                this.LocationNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long ResponsibleUserId
        {
            get
            {
                return this.ResponsibleUserIdField;
            }
            set
            {
                this.ResponsibleUserIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RoleName
        {
            get
            {
                return this.RoleNameField;
            }
            set
            {
                this.RoleNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid RootHierarchyId
        {
            get
            {
                return this.RootHierarchyIdField;
            }
            set
            {
                this.RootHierarchyIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RootHierarchyName
        {
            get
            {
                return this.RootHierarchyNameField;
            }
            set
            {
                this.RootHierarchyNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long fkApplicationId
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
