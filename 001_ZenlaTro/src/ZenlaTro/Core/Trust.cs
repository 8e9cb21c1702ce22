/*
 * A trust with its zones and wards as read from XML. SQLite ignores both arrays, leaving WardJSON
 * and ZoneJSON as the string columns that are stored in their place. UserTrustsCollection reads
 * user profiles under a "UserTrusts" root.
 */
using System.Xml.Serialization;
using SQLite;

namespace ZenlaTro.Core
{
    public class Trust : EntityBase<long>
    {
        [XmlAttribute("pkTrustID")] public string pkTrustID { get; set; }
        [XmlAttribute("TrustName")] public string TrustName { get; set; }
        [XmlElement("Zone")][Ignore] public Zone[] Zone { get; set; }
        [XmlElement("Ward")][Ignore] public Ward[] Ward { get; set; }
        public string WardJSON { get; set; }
        public string ZoneJSON { get; set; }
    }

    [XmlRoot("UserTrusts")]
    public class UserTrustsCollection
    {
        [XmlElement("Profile")] public Profile[] Profile { get; set; }
    }
}
