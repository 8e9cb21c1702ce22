/*
 * Root for ObjectCountsWardList XML; each Ward child element is read into a row.
 */
namespace ZenlaTro.Core
{
    [System.Xml.Serialization.XmlRootAttribute("ObjectCountsWardList")]
    public class CountsWardCollection
    {
        [System.Xml.Serialization.XmlElementAttribute("Ward")]
        public row[] row { get; set; }
    }
}
