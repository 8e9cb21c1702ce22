/*
 * Root for ObjectCountsReAuditZone XML; each Zone child element becomes one array entry.
 */
namespace ZenlaTro.Core
{
    [System.Xml.Serialization.XmlRootAttribute("ObjectCountsReAuditZone")]
    public class ReAuditZoneCollection
	{
        [System.Xml.Serialization.XmlElementAttribute("Zone")]
        public Zone[] Zone { get; set; }
    }

}
