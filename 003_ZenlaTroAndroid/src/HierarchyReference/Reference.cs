#pragma warning disable 1591

namespace ZenlaTro.Android.HierarchyReference {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("VisualStudio", "8.10.20.0")]

    public delegate void GetLastRandomAreasForTrustCompletedEventHandler(object sender, GetLastRandomAreasForTrustCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("VisualStudio", "8.10.20.0")]

    public delegate void GetRandomAreasForTrustCompletedEventHandler(object sender, GetRandomAreasForTrustCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("VisualStudio", "8.10.20.0")]

    public delegate void GetDataCaptureCountsForTrustCompletedEventHandler(object sender, GetDataCaptureCountsForTrustCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("VisualStudio", "8.10.20.0")]

    public delegate void GetDataCaptureDetailsCompletedEventHandler(object sender, GetDataCaptureDetailsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("VisualStudio", "8.10.20.0")]

    public delegate void GetUserHierarchyCompletedEventHandler(object sender, GetUserHierarchyCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("VisualStudio", "8.10.20.0")]

    public delegate void GetWardHierarchyCompletedEventHandler(object sender, GetWardHierarchyCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("VisualStudio", "8.10.20.0")]

    public delegate void GetTrustHierarchyCompletedEventHandler(object sender, GetTrustHierarchyCompletedEventArgs e);
}

#pragma warning restore 1591
