/*
 * XML element FailedRoom with a ward area id and a failed flag as attributes.
 */
namespace ZenlaTro.Core.Models
{
    using System.Xml.Serialization;

    [XmlRoot("FailedRoom")]
    public class FailedRoom
    {
        [XmlAttribute("WardAreaId")]
        public string WardAreaId { get; set; }

        [XmlAttribute("Failed")]
        public bool Failed { get; set; }
    }
}
