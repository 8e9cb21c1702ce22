namespace ZenlaTro.Android.SynchReference {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("VisualStudio", "8.10.7.17")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="SynchSoap", Namespace="http://tempuri.org/")]
    public class Synch : System.Web.Services.Protocols.SoapHttpClientProtocol, ZenlaTro.Core.ISynch {
        private int TrustID { get; set; }

        private System.Threading.SendOrPostCallback UploadAuditToQueueOperationCompleted;
        
        /// <remarks/>
        public Synch() {
            this.Url = "https://dev.renralia.example/DomesticDevWebServices2/ZenlaTro/Synch.asmx";
        }

        public Synch(string url) {
            if (!String.IsNullOrEmpty(url)) {
                this.Url = url;
            }
        }

        public Synch(string url, int trustID) {
            if (!String.IsNullOrEmpty(url)) {
                this.Url = url;
            }
            TrustID = trustID;
        }

        public void setNewURL(string url) {
            if (!String.IsNullOrEmpty(url)) {
                this.Url = url;
            }
        }

        public int getTrustID() {
            return TrustID;
        }

        /// <remarks/>
        public event UploadAuditToQueueCompletedEventHandler UploadAuditToQueueCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UploadAuditToQueue", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string[] UploadAuditToQueue(int applicationId, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] audit, string fileName) {
            object[] results = this.Invoke("UploadAuditToQueue", new object[] {
                        applicationId,
                        audit,
                        fileName});
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public void UploadAuditToQueueAsync(int applicationId, byte[] audit, string fileName) {
            this.UploadAuditToQueueAsync(applicationId, audit, fileName, null);
        }
        
        /// <remarks/>
        public void UploadAuditToQueueAsync(int applicationId, byte[] audit, string fileName, object userState) {
            if ((this.UploadAuditToQueueOperationCompleted == null)) {
                this.UploadAuditToQueueOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadAuditToQueueOperationCompleted);
            }
            this.InvokeAsync("UploadAuditToQueue", new object[] {
                        applicationId,
                        audit,
                        fileName}, this.UploadAuditToQueueOperationCompleted, userState);
        }
        
        private void OnUploadAuditToQueueOperationCompleted(object arg) {
            if ((this.UploadAuditToQueueCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadAuditToQueueCompleted(this, new UploadAuditToQueueCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("VisualStudio", "8.10.7.17")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class UploadAuditToQueueCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal UploadAuditToQueueCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[0]));
            }
        }
    }
}
