namespace ZenlaTro.Android
{
    /// <summary>
    /// The sections of the wards list; the values are those of PdfSection, which tags each row's
    /// SectionId.
    /// </summary>
    public enum AuditSectionType
    {
        DUE_THIS_WEEK,
        DUE_THIS_PERIOD,
        REAUDIT_DUE,
        UN_SCHEDULED,
        VALIDATION_AUDIT
    }
}
