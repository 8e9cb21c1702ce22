namespace Renralia.WCF.Synapse.VM {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InfectionControl_Attachment", Namespace="http://schemas.datacontract.org/2004/07/Renralia.WCF.Synapse.VM")]
    public class InfectionControl_Attachment : object {
        private System.DateTime DateAttachedField;
        
        private string ExtensionField;
        
        private byte[] FileBlobField;
        
        private long fkApplicationIdField;
        
        private long fkAttachedByField;
        
        private int fkAttachmentFileTypeIdField;
        
        private int fkAttachmentTypeIdField;
        
        private System.Guid fkLocationIdField;
        
        private System.Guid fkQuestionIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime DateAttached {
            get {
                return this.DateAttachedField;
            }
            set {
                this.DateAttachedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Extension {
            get {
                return this.ExtensionField;
            }
            set {
                this.ExtensionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] FileBlob {
            get {
                return this.FileBlobField;
            }
            set {
                this.FileBlobField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long fkApplicationId {
            get {
                return this.fkApplicationIdField;
            }
            set {
                this.fkApplicationIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long fkAttachedBy {
            get {
                return this.fkAttachedByField;
            }
            set {
                this.fkAttachedByField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int fkAttachmentFileTypeId {
            get {
                return this.fkAttachmentFileTypeIdField;
            }
            set {
                this.fkAttachmentFileTypeIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int fkAttachmentTypeId {
            get {
                return this.fkAttachmentTypeIdField;
            }
            set {
                this.fkAttachmentTypeIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid fkLocationId {
            get {
                return this.fkLocationIdField;
            }
            set {
                this.fkLocationIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid fkQuestionId {
            get {
                return this.fkQuestionIdField;
            }
            set {
                this.fkQuestionIdField = value;
            }
        }
    }
}
