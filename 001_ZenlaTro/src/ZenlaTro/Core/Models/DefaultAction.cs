/*
 * XML mapping for default actions tied to questions. Each DefaultAction reads its five values from
 * attributes. DefaultActionsCollections reads a root named DefaultActions, and its repeated child
 * elements, also named DefaultActions, fill the array.
 */
namespace ZenlaTro.Core.Models
{
    using System.Xml.Serialization;

    public class DefaultAction
    {
        [XmlAttribute("pkDefaultActionId")]
        public int pkDefaultActionId { get; set; }

        [XmlAttribute("fkQuestionId")]
        public int fkQuestionId { get; set; }

        [XmlAttribute("actionTitle")]
        public string actionTitle { get; set; }

        [XmlAttribute("actionDescription")]
        public string actionDescription { get; set; }

        [XmlAttribute("fkActionTypeId")]
        public int fkActionTypeId { get; set; }
    }
    [XmlRoot("DefaultActions")]
    public class DefaultActionsCollections
    {
        [XmlElement("DefaultActions")]
        public DefaultAction[] DefaultActions { get; set; }
    }
}
