namespace ZenlaTro.Android
{
    /// <summary>
    /// The report section of a ward row, stored in WardsAuditDataType.SectionId and read back as an
    /// AuditSectionType.
    /// </summary>
    public enum PdfSection
    {
        CurrentlyScheduled = (int)AuditSectionType.DUE_THIS_WEEK,
        NotScheduled = (int)AuditSectionType.DUE_THIS_PERIOD,
        ReaduitScheduled = (int)AuditSectionType.REAUDIT_DUE,
        NonSchedulableAudits = (int)AuditSectionType.UN_SCHEDULED,
        Validation = (int)AuditSectionType.VALIDATION_AUDIT
    }
}
