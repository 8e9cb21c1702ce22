namespace ZenlaTro.Core
{
    /// <summary>
    /// Represents the various audit details page states regardless of if it's loaded.
    /// Some are the specific name of the page, while custom states are handled accordingly
    /// </summary>
    public enum AuditDetailsType
    {
        /// <summary>
        /// Values are explicit so a stored or compared number keeps its meaning if members are
        /// reordered.
        /// </summary>
        Scheduled = 1,
        ReAudits = 2,
        NonScheduled = 3,
        Validations = 4
    }
}
