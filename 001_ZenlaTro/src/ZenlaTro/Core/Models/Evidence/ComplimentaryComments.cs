/*
 * Guid-keyed comment evidence with type, ward, area, element and slot ids. It also has an XML form
 * that keeps only the comment text and type id.
 */
namespace ZenlaTro.Core.Models.Evidence
{
    using Abstract;
    using System;
    using System.Xml.Serialization;

    public class ComplimentaryComments : EntityBase<Guid>, IItemSecection<Guid>
    {
        public string Comments { get; set; }

        public int TypeId { get; set; }

        public string TypeName { get; set; }

        public int WardId { get; set; }

        public int AreaId { get; set; }

        public int pkElementId { get; set; }

        public int SlotId { get; set; }


        /// <summary>
        /// Returns TypeName as the check item name that IItemSecection requires.
        /// </summary>
        public string CheckItemName => this.TypeName;
    }

    [XmlRoot("AdvisoryComment")]
    public class ComplimentaryCommentXML
    {
        [XmlAttribute("Comments")]
        public string Comments { get; set; }

        /// <summary>
        /// The XML attribute is named actionType although the property is TypeId.
        /// </summary>
        [XmlAttribute("actionType")]
        public int TypeId { get; set; }

        public ComplimentaryCommentXML()
        { }

        public ComplimentaryCommentXML(ComplimentaryComments item)
        {
            this.Comments = item.Comments;
            this.TypeId = item.TypeId;
        }
    }
}
