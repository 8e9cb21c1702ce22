/*
 * XML mapping for an audit domain read from attributes; DomainsViewModel orders domains by
 * sortOrder.
 */
namespace ZenlaTro.Core.Models.Domains
{
    using System.Xml.Serialization;

    public class Domain
    {
        [XmlAttribute("pkDomainId")]
        public int pkDomainId { get; set; }
        [XmlAttribute("title")]
        public string title { get; set; }
        [XmlAttribute("description")]
        public string description { get; set; }
        [XmlAttribute("fkApplicationId")]
        public int fkApplicationId { get; set; }
        [XmlAttribute("docUrl")]
        public string docUrl { get; set; }
        [XmlAttribute("sortOrder")]
        public int sortOrder { get; set; }

        /// <summary>
        /// Computed, not serialised: DomainsViewModel sets it to 1 on its copies when audited rooms
        /// cover all of the domain's questionnaires.
        /// </summary>
        [XmlIgnore]
        public int CompletionStatus { get; set; }
    }
}
