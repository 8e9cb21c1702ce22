/*
 * Root for ObjectCountsZone XML; each Zone child element becomes one array entry.
 */
namespace ZenlaTro.Core
{
    [System.Xml.Serialization.XmlRootAttribute("ObjectCountsZone")]
    public class CountsZoneCollection
	{
        [System.Xml.Serialization.XmlElementAttribute("Zone")]
        public Zone[] Zone { get; set; }
    }
}
