/*
 * Reads star-rating thresholds from a StarRatingThresholds XML document: one element per
 * functional risk category, each with five threshold values kept as unparsed strings.
 */
using System.Xml.Serialization;

namespace ZenlaTro.Core
{
    public class StarRatingThreshold : EntityBase<long>
    {
        [XmlAttribute("fkFunctionalRiskCategoryId")]
        public long fkFunctionalRiskCategoryId { get; set; }
        [XmlAttribute("StarThreshold_1")]
        public string StarThreshold_1 { get; set; }
        [XmlAttribute("StarThreshold_2")]
        public string StarThreshold_2 { get; set; }
        [XmlAttribute("StarThreshold_3")]
        public string StarThreshold_3 { get; set; }
        [XmlAttribute("StarThreshold_4")]
        public string StarThreshold_4 { get; set; }
        [XmlAttribute("StarThreshold_5")]
        public string StarThreshold_5 { get; set; }
        /// <summary>
        /// Until this is called, Id is not tied to fkFunctionalRiskCategoryId.
        /// </summary>
        public void SetId()
        {
            Id = fkFunctionalRiskCategoryId;
        }
    }

    [XmlRoot("StarRatingThresholds")]
    public class StarRatingThresholdCollections
    {
        /// <summary>
        /// A public field rather than a property; each StarRatingThreshold element becomes one
        /// array entry.
        /// </summary>
        [XmlElement("StarRatingThreshold")]
        public StarRatingThreshold[] StarRatingThresholds;
    }
}
