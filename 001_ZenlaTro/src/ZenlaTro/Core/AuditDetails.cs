/*
 * Maps one AuditDetails XML element onto attributes read by XmlSerializer: an integer type, end,
 * submitted and original-type values kept as raw text, a completed-audit id, and one boolean per
 * pending period from week to year.
 */
namespace ZenlaTro.Core
{
    public class AuditDetails
    {
        /// <summary>
        /// The type attribute must parse as an int, or deserialization throws.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("type")]
        public int type { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute("endDate")]
        public string endDate { get; set; }

        /// <summary>
        /// Parsed as xsd:boolean, so only true, false, 1 or 0 are accepted here, whereas row keeps
        /// the same pending attributes as unchecked strings.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("pendingWeek")]
        public bool pendingWeek { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute("pendingMonth")]
        public bool pendingMonth { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute("pendingQuarter")]
        public bool pendingQuarter { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute("pendingSemi")]
        public bool pendingSemi { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute("pendingYear")]
        public bool pendingYear { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute("fkCompletedAuditId")]
        public string fkCompletedAuditId { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute("submittedDate")]
        public string submittedDate { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute("originalAuditType")]
        public string originalAuditType { get; set; }
    }
}
