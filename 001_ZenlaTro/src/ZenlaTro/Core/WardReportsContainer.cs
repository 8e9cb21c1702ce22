/*
 * Pairs a ward's id, due date and audited data text with a slot number.
 */
namespace ZenlaTro.Core
{
    public class WardReportsContainer
    {
        public string DueDate { get; set; }
        public string WardId { get; set; }
        public string AuditedWardData { get; set; }
        public int SlotId { get; set; }
    }
}
