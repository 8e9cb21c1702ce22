/*
 * XML mapping for a ward element with an id, a name and repeated FailedRoom children. Data is
 * excluded from serialisation.
 */
namespace ZenlaTro.Core.Models
{
    using System.Xml.Serialization;

    [XmlRoot(ElementName = "Ward")]
    public class FailedWard
    {
        [XmlAttribute("pkWardId")]
        public string pkWardId { get; set; }

        [XmlAttribute("WardName")]
        public string WardName { get; set; }

        [XmlElement("FailedRoom")]
        public FailedRoom[] failedRooms { get; set; }

        [XmlIgnore]
        public string Data { get; set; }

    }
}
