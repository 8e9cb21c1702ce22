/*
 * An XML-mapped entry slot that ties a functional risk category and a ward type to a start and end
 * window and to the ward areas belonging to it. EntrySlotCollection is the root for reading an
 * "EntrySlots" document.
 */
using SQLite;
using System.Xml.Serialization;

namespace ZenlaTro.Core
{
    public class EntrySlot : EntityBase<long>
    {
        [XmlAttribute("pkSlotId")] public string pkSlotId { get; set; }
        [XmlAttribute("fkFunctionalRiskCategoryId")] public int fkFunctionalRiskCategoryId { get; set; }
        [XmlAttribute("entryPeriod")] public string entryPeriod { get; set; }
        [XmlAttribute("fkWardTypeId")] public string fkWardTypeId { get; set; }
        [XmlAttribute("StartDate")] public string StartDate { get; set; }
        [XmlAttribute("EndDate")] public string EndDate { get; set; }
        /// <summary>
        /// The SQLite attribute keeps the ward-area array out of the table, while XML still fills
        /// it from repeated WardArea elements.
        /// </summary>
        [IgnoreAttribute]
        [XmlElement("WardArea")] public WardArea[] WardArea { get; set; }

    }

    [XmlRoot("EntrySlots")]
    public class EntrySlotCollection
    {
        [XmlElement("EntrySlot")] public EntrySlot[] EntrySlot { get; set; }
    }

}
