/*
 * XML root Trusts whose repeated Trust children fill a public field.
 */
namespace ZenlaTro.Core.Models
{
    using System.Xml.Serialization;

    [XmlRoot("Trusts")]
    public class TrustsCollection
    {
        [XmlElement("Trust")]
        public Trust[] Trusts;
    }
}
