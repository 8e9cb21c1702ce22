/*
 * HierarchyModel is a flat trust–zone–hospital–ward record with string ids and no XML mapping.
 * HierarchyCollection reads a "Trusts" root into Trust elements, together with their nested zones
 * and wards.
 */
using System.Xml.Serialization;

namespace ZenlaTro.Core
{
    public class HierarchyModel
    {
        public string pkTrustID { get; set; }
        public string TrustName { get; set; }
        public string zoneName { get; set; }
        public string pkZoneId { get; set; }
        public string hospitalCode { get; set; }
        public string HospitalName { get; set; }
        public string wardName { get; set; }
        public string pkWardId { get; set; }
    }

    [XmlRoot("Trusts")]
    public class HierarchyCollection
    {
        [XmlElement("Trust")] public Trust[] Trust { get; set; }
    }
}
