#pragma warning disable 1591

namespace ZenlaTro.Android.SynchReference {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("VisualStudio", "8.10.7.17")]

    public delegate void UploadAuditToQueueCompletedEventHandler(object sender, UploadAuditToQueueCompletedEventArgs e);
}

#pragma warning restore 1591
