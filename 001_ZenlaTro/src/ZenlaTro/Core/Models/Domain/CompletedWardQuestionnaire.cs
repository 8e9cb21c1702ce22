/*
 * XML mapping for questionnaires a ward has completed. DomainsViewModel counts these records per
 * domain, ward and entry period.
 */
namespace ZenlaTro.Core.Models.Domain
{
    using System;
    using System.Xml.Serialization;

    public class CompletedWardQuestionnaire
    {
        [XmlAttribute("fkEntryPeriodID")]
        public int fkEntryPeriodID { get; set; }
        [XmlAttribute("fkwardId")]
        public int fkwardId { get; set; }
        [XmlAttribute("fkQuestionnaireid")]
        public int fkQuestionnaireid { get; set; }
        [XmlAttribute("fkSubmittedBy")]
        public int fkSubmittedBy { get; set; }
        /// <summary>
        /// XmlSerializer parses this attribute as an xs:dateTime value, so a malformed date makes
        /// deserialisation throw.
        /// </summary>
        [XmlAttribute("submittedDate")]
        public DateTime submittedDate { get; set; }
        [XmlAttribute("auditTypeId")]
        public int auditTypeId { get; set; }
    }
            [XmlRoot("CompletedWardQuestionnaire")]
    public class CompletedWardQuestionnaireCollection
    {
        /// <summary>
        /// Repeated child elements named dbo.CompletedWardQuestionnaire under the root fill this
        /// array.
        /// </summary>
        [XmlElement("dbo.CompletedWardQuestionnaire")]
        public CompletedWardQuestionnaire[] CompletedWardQuestionnaire { get; set; }
    }
}
