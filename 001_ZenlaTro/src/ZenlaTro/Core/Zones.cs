/*
 * Zone is the level between trust and hospital in the XML hierarchy, linked upward by fkTrustID
 * and holding its hospitals. It carries the same hierarchyId, hierarchyName and pending-period
 * string attributes as Hospital. ZoneCollection reads user profiles under a "UserZones" root.
 */
using System.Xml.Serialization;


namespace ZenlaTro.Core
{
    /// <summary>
    /// Unlike Trust and Ward, Zone has no EntityBase base and no SQLite attributes, so it is only
    /// read from XML here.
    /// </summary>
    public class Zone
    {
        [XmlAttribute("fkTrustID")] public string fkTrustID { get; set; }
        [XmlAttribute("pkZoneId")] public string pkZoneId { get; set; }
        [XmlAttribute("zoneName")] public string zoneName { get; set; }
        [XmlElement("Hospital")] public Hospital[] Hospital { get; set; }
        [XmlAttribute("hierarchyId")] public string hierarchyId { get; set; }
        [XmlAttribute("hierarchyName")] public string hierarchyName { get; set; }
        [XmlAttribute("pendingYear")] public string pendingYear { get; set; }
        [XmlAttribute("pendingWeek")] public string pendingWeek { get; set; }
        [XmlAttribute("pendingMonth")] public string pendingMonth { get; set; }
        [XmlAttribute("pendingQuarter")] public string pendingQuarter { get; set; }
        [XmlAttribute("pendingSemi")] public string pendingSemi { get; set; }

    }

    [XmlRoot("UserZones")]
    public class ZoneCollection
    {
        [XmlElement("Profile")] public Profile[] Profile { get; set; }
    }
}
