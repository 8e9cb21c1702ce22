/*
 * Root object for ObjectCountsHospital XML; each Hospital child element becomes one array entry.
 */
namespace ZenlaTro.Core
{
    [System.Xml.Serialization.XmlRootAttribute("ObjectCountsHospital")]
    public class CountsHospitalCollection
    {
        [System.Xml.Serialization.XmlElementAttribute("Hospital")]
        public Hospital[] Hospital { get; set; }
    }
}
