/*
 * Maps a "FunctionalRiskCategories" XML document to an array of categories, each with its id,
 * target score, room percentage, description and frequency read from attributes.
 */
using System.Xml.Serialization;

namespace ZenlaTro.Core
{
    [XmlRoot("FunctionalRiskCategories")]
    public class FunctionalRiskCategoriesCollections
    {
        [XmlElement(
             "FunctionalRiskCategory")]
        public FunctionalRiskCategory[] FunctionalRiskCategory { get; set; }
    }

    public class FunctionalRiskCategory : EntityBase<long>
    {
        /// <summary>
        /// The id is a long here, while Ward, WardArea and EntrySlot refer to it through an int
        /// fkFunctionalRiskCategoryId.
        /// </summary>
        [XmlAttribute("pkFunctionalRiskCategoryId")] public long pkFunctionalRiskCategoryId { get; set; }
        [XmlAttribute("TargetScore")] public string TargetScore { get; set; }
        [XmlAttribute("RoomPercentage")] public int RoomPercentage { get; set; }
        [XmlAttribute("typeDescription")] public string typeDescription { get; set; }
        [XmlAttribute("frequency")] public string frequency { get; set; }
    }
}
