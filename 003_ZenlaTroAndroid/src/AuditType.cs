/*
 * Defines the five values used to classify an audit's type.
 */
using System;

namespace ZenlaTro.Android
{
    #region Public Enum
    public enum AuditType
    {
        DueThisWeek,
        NotDueButAvailable,
        Reaudit,
        NonScheduled,
        Validation
    }

    #endregion
}
