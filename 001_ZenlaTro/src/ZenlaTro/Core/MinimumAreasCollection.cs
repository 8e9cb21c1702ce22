/*
 * Reads a Parameters XML root whose parameter children each carry a minimumRooms attribute, kept
 * as unparsed text for callers to convert.
 */
namespace ZenlaTro.Core
{
    [System.Xml.Serialization.XmlRootAttribute("Parameters")]
    public class MinimumAreasCountCollection
    {
        [System.Xml.Serialization.XmlElementAttribute("parameter")]
        public parameter[] parameter { get; set; }
    }
    public class parameter
    {
        [System.Xml.Serialization.XmlAttributeAttribute("minimumRooms")]
        public string minimumRooms { get; set; }
    }
}
