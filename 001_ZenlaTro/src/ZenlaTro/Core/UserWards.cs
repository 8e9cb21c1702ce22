/*
 * UserWardCollection reads user profiles under a "UserWards" root. Ward is a ward record read from
 * XML and also stored through SQLite. Its nested questionnaire, entry slot and area array stay out
 * of the table.
 */
using SQLite;
using System.Xml.Serialization;

namespace ZenlaTro.Core
{
    [XmlRoot("UserWards")]
    public class UserWardCollection
    {
        [XmlElement("Profile")] public Profile[] Profile { get; set; }
    }

    public class Ward : EntityBase<long>
    {
        [XmlAttribute("hospitalCode")] public string hospitalCode { get; set; }
        [XmlAttribute("pkWardId")] public string pkWardId { get; set; }
        /// <summary>
        /// Unlike the string ids around it this is an int, so a non-numeric attribute value makes
        /// the whole document fail to deserialize.
        /// </summary>
        [XmlAttribute("fkFunctionalRiskCategoryId")] public int fkFunctionalRiskCategoryId { get; set; }
        [XmlAttribute("wardName")] public string wardName { get; set; }
        [XmlAttribute("SectionName")] public string SectionName { get; set; }
        [XmlAttribute("fkSectionId")] public string fkSectionId { get; set; }
        [XmlAttribute("fkWardTypeId")] public string fkWardTypeId { get; set; }
        [Ignore]
        [XmlElement("Questionnaire")] public Models.Questionnaire Questionnaire { get; set; }
        [Ignore]
        [XmlElement("EntrySlot")] public EntrySlot EntrySlot { get; set; }
        [Ignore]
        [XmlElement("WardArea")] public WardArea[] WardArea { get; set; }
        /// <summary>
        /// XmlIgnore keeps this field out of XML. As a plain string column it still reaches SQLite,
        /// where the WardArea array itself is ignored.
        /// </summary>
        [XmlIgnore]
        public string WardAreaJSON { get; set; }
        [XmlAttribute("completedWardId")] public string completedWardId { get; set; }
        [XmlAttribute("outstandingYear")] public string outstandingYear { get; set; }
        [XmlAttribute("submittedDate")] public string submittedDate { get; set; }
        [XmlAttribute("wardCode")] public string wardCode { get; set; }
    }
}
