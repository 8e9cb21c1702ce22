/*
 * An area's display data, audit date, risk category and sort order, plus a workflow status. Status
 * is a plain field, so a new item starts as Pending (0).
 */
namespace eCAM.Core.Models {
    using ZenlaTro.Core;
    using System;

    public class AreaItem {
        public ItemStatus Status;

        public string Title { get; set; }
        public string WardAreaId { get; set; }
        public int fkWardAreaFunctionalRiskCategoryId { get; set; }
        public DateTime? LastAuditDate { get; set; }
        public string RiskCategoryName { get; set; }
        public int SortOrder { get; set; }

        public enum ItemStatus {
            Pending = 0,
            Completed = 1,
            Skipped = 2,
            Incomplete = 3
        }
    }
}
