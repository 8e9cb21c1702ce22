/*
 * Root for ObjectCountsReAuditHospital XML; each Hospital child element becomes one array entry.
 */
namespace ZenlaTro.Core
{
    [System.Xml.Serialization.XmlRootAttribute("ObjectCountsReAuditHospital")]
    public class ReAuditHospitalCollection
	{
        [System.Xml.Serialization.XmlElementAttribute("Hospital")]
        public Hospital[] Hospital { get; set; }
    }
}
