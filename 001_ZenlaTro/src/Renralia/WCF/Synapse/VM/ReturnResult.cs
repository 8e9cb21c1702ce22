namespace Renralia.WCF.Synapse.VM {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReturnResult", Namespace="http://schemas.datacontract.org/2004/07/Renralia.WCF.Synapse.VM")]
    public class ReturnResult : object {
        private bool AlreadyExistsField;
        
        private int LastLineField;
        
        private int ResultEntryPeriodIdField;
        
        private string ResultInfoField;
        
        private string ResultMsgField;
        
        private bool ResultOKField;
        
        private System.Guid ResultRootHierarchyIdField;
        
        private System.Guid ResultfkLocationIdField;
        
        private System.DateTime ResultsubmittedDateField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool AlreadyExists {
            get {
                return this.AlreadyExistsField;
            }
            set {
                this.AlreadyExistsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int LastLine {
            get {
                return this.LastLineField;
            }
            set {
                this.LastLineField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ResultEntryPeriodId {
            get {
                return this.ResultEntryPeriodIdField;
            }
            set {
                this.ResultEntryPeriodIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ResultInfo {
            get {
                return this.ResultInfoField;
            }
            set {
                this.ResultInfoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ResultMsg {
            get {
                return this.ResultMsgField;
            }
            set {
                this.ResultMsgField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ResultOK {
            get {
                return this.ResultOKField;
            }
            set {
                this.ResultOKField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid ResultRootHierarchyId {
            get {
                return this.ResultRootHierarchyIdField;
            }
            set {
                this.ResultRootHierarchyIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid ResultfkLocationId {
            get {
                return this.ResultfkLocationIdField;
            }
            set {
                this.ResultfkLocationIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ResultsubmittedDate {
            get {
                return this.ResultsubmittedDateField;
            }
            set {
                this.ResultsubmittedDateField = value;
            }
        }
    }
}
