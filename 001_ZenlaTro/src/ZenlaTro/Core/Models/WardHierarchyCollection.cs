/*
 * XML root Wards whose repeated Ward children fill WardList.
 */
namespace ZenlaTro.Core.Models
{
    using System.Xml.Serialization;

    [XmlRoot("Wards")]
    public class WardHierarchyCollection
    {
        [XmlElement("Ward")]
        public Ward[] WardList { get; set; }
    }
}
