/*
 * Holds red, amber and green threshold values for one application and ward type, read from a
 * "Thresholds" XML root.
 */
using System.Xml.Serialization;

namespace ZenlaTro.Core
{
    public class Threshold : EntityBase<string>
    {
        [XmlAttribute("fkApplicationID")] public string fkApplicationID { get; set; }
        [XmlAttribute("Red")] public string Red { get; set; }
        [XmlAttribute("Amber")] public string Amber { get; set; }
        [XmlAttribute("Green")] public string Green { get; set; }
        [XmlAttribute("fkWardTypeId")] public string fkWardTypeId { get; set; }

        public Threshold()
        {
        }

        /// <summary>
        /// Deserialization does not build Id, so call this after both fields are filled. For
        /// example, application "3" with ward type "7" gives "3_7", and two null fields give "_".
        /// </summary>
        public void SetId()
        {
            Id = string.Format("{0}_{1}", fkApplicationID, fkWardTypeId);
        }
    }

    [XmlRoot("Thresholds")]
    public class ThresholdsCollection
    {
        [XmlElement("Threshold")] public Threshold[] Threshold { get; set; }
    }
}
