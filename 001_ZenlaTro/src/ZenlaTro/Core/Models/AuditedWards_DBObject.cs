/*
 * Holds a ward's audited data as text, with ward, domain, slot and audit type.
 */
namespace ZenlaTro.Core.Models
{
    public class AuditedWards_DBObject
    {
        public string WardId { get; set; }

        public int DomainId { get; set; }

        public int SlotId { get; set; }

        public string AuditType { get; set; }

        public string AuditedWardData { get; set; }
    }
}
