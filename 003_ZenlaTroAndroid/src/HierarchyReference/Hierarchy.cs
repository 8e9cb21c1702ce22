namespace ZenlaTro.Android.HierarchyReference {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("VisualStudio", "8.10.20.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="HierarchySoap", Namespace="http://tempuri.org/")]
    public class Hierarchy : System.Web.Services.Protocols.SoapHttpClientProtocol, ZenlaTro.Core.IHierarchy {
        
        private System.Threading.SendOrPostCallback GetDataCaptureCountsForTrustOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDataCaptureDetailsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetLastRandomAreasForTrustOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetRandomAreasForTrustOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTrustHierarchyOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUserHierarchyOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetWardHierarchyOperationCompleted;
        
        private int TrustID { get; set; }

        public int getTrustID() {
            return TrustID;
        }

        public void setNewURL(string url) {
            if (!String.IsNullOrEmpty(url)) {
                this.Url = url;
            }
        }

        /// <remarks/>
        public Hierarchy() {
            this.Url = "http://dev.renralia.example/ZenlaTroWebServices/ZenlaTro/Hierarchy.asmx";
        }

        public Hierarchy(string url) {
            if (!String.IsNullOrEmpty(url)) {
                this.Url = url;
            }
        }

        public Hierarchy(string url, int trustID) {
            if (!String.IsNullOrEmpty(url)) {
                this.Url = url;
            }
            TrustID = trustID;
        }

        /// <remarks/>
        public event GetDataCaptureCountsForTrustCompletedEventHandler GetDataCaptureCountsForTrustCompleted;
        
        /// <remarks/>
        public event GetDataCaptureDetailsCompletedEventHandler GetDataCaptureDetailsCompleted;
        
        /// <remarks/>
        public event GetLastRandomAreasForTrustCompletedEventHandler GetLastRandomAreasForTrustCompleted;
        
        /// <remarks/>
        public event GetRandomAreasForTrustCompletedEventHandler GetRandomAreasForTrustCompleted;
        
        /// <remarks/>
        public event GetTrustHierarchyCompletedEventHandler GetTrustHierarchyCompleted;
        
        /// <remarks/>
        public event GetUserHierarchyCompletedEventHandler GetUserHierarchyCompleted;
        
        /// <remarks/>
        public event GetWardHierarchyCompletedEventHandler GetWardHierarchyCompleted;

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetDataCaptureCountsForTrust", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ZenlaTro.Core.ArrayOfBase64Binary GetDataCaptureCountsForTrust(int trustId, int appId) {
            object[] results = this.Invoke("GetDataCaptureCountsForTrust", new object[] {
                        trustId,
                        appId});
            return ((ZenlaTro.Core.ArrayOfBase64Binary)(results[0]));
        }
        
        /// <remarks/>
        public void GetDataCaptureCountsForTrustAsync(int trustId, int appId) {
            this.GetDataCaptureCountsForTrustAsync(trustId, appId, null);
        }
        
        /// <remarks/>
        public void GetDataCaptureCountsForTrustAsync(int trustId, int appId, object userState) {
            if ((this.GetDataCaptureCountsForTrustOperationCompleted == null)) {
                this.GetDataCaptureCountsForTrustOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDataCaptureCountsForTrustOperationCompleted);
            }
            this.InvokeAsync("GetDataCaptureCountsForTrust", new object[] {
                        trustId,
                        appId}, this.GetDataCaptureCountsForTrustOperationCompleted, userState);
        }
        
        private void OnGetDataCaptureCountsForTrustOperationCompleted(object arg) {
            if ((this.GetDataCaptureCountsForTrustCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDataCaptureCountsForTrustCompleted(this, new GetDataCaptureCountsForTrustCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetDataCaptureDetails", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ZenlaTro.Core.ArrayOfBase64Binary GetDataCaptureDetails(int appId, int trustId) {
            object[] results = this.Invoke("GetDataCaptureDetails", new object[] {
                        appId,
                        trustId});
            return ((ZenlaTro.Core.ArrayOfBase64Binary)(results[0]));
        }
        
        /// <remarks/>
        public void GetDataCaptureDetailsAsync(int appId, int trustId) {
            this.GetDataCaptureDetailsAsync(appId, trustId, null);
        }
        
        /// <remarks/>
        public void GetDataCaptureDetailsAsync(int appId, int trustId, object userState) {
            if ((this.GetDataCaptureDetailsOperationCompleted == null)) {
                this.GetDataCaptureDetailsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDataCaptureDetailsOperationCompleted);
            }
            this.InvokeAsync("GetDataCaptureDetails", new object[] {
                        appId,
                        trustId}, this.GetDataCaptureDetailsOperationCompleted, userState);
        }
        
        private void OnGetDataCaptureDetailsOperationCompleted(object arg) {
            if ((this.GetDataCaptureDetailsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDataCaptureDetailsCompleted(this, new GetDataCaptureDetailsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetLastRandomAreasForTrust", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ZenlaTro.Core.ArrayOfBase64Binary GetLastRandomAreasForTrust(int trustId, int appId) {
            object[] results = this.Invoke("GetLastRandomAreasForTrust", new object[] {
                        trustId,
                        appId});
            return ((ZenlaTro.Core.ArrayOfBase64Binary)(results[0]));
        }
        
        /// <remarks/>
        public void GetLastRandomAreasForTrustAsync(int trustId, int appId) {
            this.GetLastRandomAreasForTrustAsync(trustId, appId, null);
        }
        
        /// <remarks/>
        public void GetLastRandomAreasForTrustAsync(int trustId, int appId, object userState) {
            if ((this.GetLastRandomAreasForTrustOperationCompleted == null)) {
                this.GetLastRandomAreasForTrustOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetLastRandomAreasForTrustOperationCompleted);
            }
            this.InvokeAsync("GetLastRandomAreasForTrust", new object[] {
                        trustId,
                        appId}, this.GetLastRandomAreasForTrustOperationCompleted, userState);
        }
        
        private void OnGetLastRandomAreasForTrustOperationCompleted(object arg) {
            if ((this.GetLastRandomAreasForTrustCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetLastRandomAreasForTrustCompleted(this, new GetLastRandomAreasForTrustCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetRandomAreasForTrust", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ZenlaTro.Core.ArrayOfBase64Binary GetRandomAreasForTrust(int trustId, int appId) {
            object[] results = this.Invoke("GetRandomAreasForTrust", new object[] {
                        trustId,
                        appId});
            return ((ZenlaTro.Core.ArrayOfBase64Binary)(results[0]));
        }
        
        /// <remarks/>
        public void GetRandomAreasForTrustAsync(int trustId, int appId) {
            this.GetRandomAreasForTrustAsync(trustId, appId, null);
        }
        
        /// <remarks/>
        public void GetRandomAreasForTrustAsync(int trustId, int appId, object userState) {
            if ((this.GetRandomAreasForTrustOperationCompleted == null)) {
                this.GetRandomAreasForTrustOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetRandomAreasForTrustOperationCompleted);
            }
            this.InvokeAsync("GetRandomAreasForTrust", new object[] {
                        trustId,
                        appId}, this.GetRandomAreasForTrustOperationCompleted, userState);
        }
        
        private void OnGetRandomAreasForTrustOperationCompleted(object arg) {
            if ((this.GetRandomAreasForTrustCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetRandomAreasForTrustCompleted(this, new GetRandomAreasForTrustCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetTrustHierarchy", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ZenlaTro.Core.ArrayOfBase64Binary GetTrustHierarchy(int trustId, int appId) {
            object[] results = this.Invoke("GetTrustHierarchy", new object[] {
                        trustId,
                        appId});
            return ((ZenlaTro.Core.ArrayOfBase64Binary)(results[0]));
        }
        
        /// <remarks/>
        public void GetTrustHierarchyAsync(int trustId, int appId) {
            this.GetTrustHierarchyAsync(trustId, appId, null);
        }
        
        /// <remarks/>
        public void GetTrustHierarchyAsync(int trustId, int appId, object userState) {
            if ((this.GetTrustHierarchyOperationCompleted == null)) {
                this.GetTrustHierarchyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTrustHierarchyOperationCompleted);
            }
            this.InvokeAsync("GetTrustHierarchy", new object[] {
                        trustId,
                        appId}, this.GetTrustHierarchyOperationCompleted, userState);
        }
        
        private void OnGetTrustHierarchyOperationCompleted(object arg) {
            if ((this.GetTrustHierarchyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetTrustHierarchyCompleted(this, new GetTrustHierarchyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetUserHierarchy", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ZenlaTro.Core.ArrayOfBase64Binary GetUserHierarchy(int appId) {
            object[] results = this.Invoke("GetUserHierarchy", new object[] {
                        appId});
            return ((ZenlaTro.Core.ArrayOfBase64Binary)(results[0]));
        }
        
        /// <remarks/>
        public void GetUserHierarchyAsync(int appId) {
            this.GetUserHierarchyAsync(appId, null);
        }
        
        /// <remarks/>
        public void GetUserHierarchyAsync(int appId, object userState) {
            if ((this.GetUserHierarchyOperationCompleted == null)) {
                this.GetUserHierarchyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetUserHierarchyOperationCompleted);
            }
            this.InvokeAsync("GetUserHierarchy", new object[] {
                        appId}, this.GetUserHierarchyOperationCompleted, userState);
        }
        
        private void OnGetUserHierarchyOperationCompleted(object arg) {
            if ((this.GetUserHierarchyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetUserHierarchyCompleted(this, new GetUserHierarchyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetWardHierarchy", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ZenlaTro.Core.ArrayOfBase64Binary GetWardHierarchy(int trustId, int appId) {
            object[] results = this.Invoke("GetWardHierarchy", new object[] {
                        trustId,
                        appId});
            return ((ZenlaTro.Core.ArrayOfBase64Binary)(results[0]));
        }
        
        /// <remarks/>
        public void GetWardHierarchyAsync(int trustId, int appId) {
            this.GetWardHierarchyAsync(trustId, appId, null);
        }
        
        /// <remarks/>
        public void GetWardHierarchyAsync(int trustId, int appId, object userState) {
            if ((this.GetWardHierarchyOperationCompleted == null)) {
                this.GetWardHierarchyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetWardHierarchyOperationCompleted);
            }
            this.InvokeAsync("GetWardHierarchy", new object[] {
                        trustId,
                        appId}, this.GetWardHierarchyOperationCompleted, userState);
        }
        
        private void OnGetWardHierarchyOperationCompleted(object arg) {
            if ((this.GetWardHierarchyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetWardHierarchyCompleted(this, new GetWardHierarchyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("VisualStudio", "8.10.20.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetDataCaptureCountsForTrustCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetDataCaptureCountsForTrustCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public ZenlaTro.Core.ArrayOfBase64Binary Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ZenlaTro.Core.ArrayOfBase64Binary)(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("VisualStudio", "8.10.20.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetDataCaptureDetailsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetDataCaptureDetailsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public ZenlaTro.Core.ArrayOfBase64Binary Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ZenlaTro.Core.ArrayOfBase64Binary)(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("VisualStudio", "8.10.20.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetLastRandomAreasForTrustCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetLastRandomAreasForTrustCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public ZenlaTro.Core.ArrayOfBase64Binary Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ZenlaTro.Core.ArrayOfBase64Binary)(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("VisualStudio", "8.10.20.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetRandomAreasForTrustCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetRandomAreasForTrustCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public ZenlaTro.Core.ArrayOfBase64Binary Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ZenlaTro.Core.ArrayOfBase64Binary)(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("VisualStudio", "8.10.20.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetTrustHierarchyCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetTrustHierarchyCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public ZenlaTro.Core.ArrayOfBase64Binary Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ZenlaTro.Core.ArrayOfBase64Binary)(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("VisualStudio", "8.10.20.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetUserHierarchyCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetUserHierarchyCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public ZenlaTro.Core.ArrayOfBase64Binary Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ZenlaTro.Core.ArrayOfBase64Binary)(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("VisualStudio", "8.10.20.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetWardHierarchyCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetWardHierarchyCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public ZenlaTro.Core.ArrayOfBase64Binary Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ZenlaTro.Core.ArrayOfBase64Binary)(this.results[0]));
            }
        }
    }
}
