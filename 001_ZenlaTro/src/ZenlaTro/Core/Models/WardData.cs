/*
 * Long-keyed ward entity with a pkWardId XML attribute and ward data as bytes.
 */
namespace ZenlaTro.Core.Models
{
    using System.Xml.Serialization;

    [XmlRoot("Ward")]
    public class WardData : EntityBase<long>
    {
        [XmlAttribute("pkWardId")]
        public string pkWardId { get; set; }

        public byte[] CompressedWardData { get; set; }
    }
}
