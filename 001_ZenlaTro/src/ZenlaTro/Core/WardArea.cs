/*
 * An area within a ward as read from XML, with its elements, sort order, area type and the date it
 * was last audited. LastAuditDate is the typed value, and LastAuditDateXml is its attribute form,
 * converted in RoundtripKind so the DateTimeKind survives a write and read back. Dispose clears
 * the string fields and disposes every AreaElement, so the object should not be used afterwards.
 */
using System;
using System.Xml.Serialization;

namespace ZenlaTro.Core
{
    public class WardArea : IDisposable
    {
        [XmlAttribute("pkWardAreaId")] public string pkWardAreaId { get; set; }
        /// <summary>
        /// The property name differs from the XML attribute "fkFunctionalRiskCategoryId", so code
        /// must use the property name while documents use the attribute name.
        /// </summary>
        [XmlAttribute("fkFunctionalRiskCategoryId")] public int fkWardAreaFunctionalRiskCategoryId { get; set; }
        [XmlAttribute("areaName")] public string areaName { get; set; }
        [XmlAttribute("wardAreaType")] public string wardAreaType { get; set; }
        [XmlAttribute("roomCode")] public string roomCode { get; set; }
        [XmlAttribute("SortOrder")] public int SortOrder { get; set; }
        [XmlAttribute("fkAreaTypeId")] public string fkAreaTypeId { get; set; }
        [XmlIgnore] public DateTime? LastAuditDate { get; set; }
        /// <summary>
        /// XmlSerializer takes no nullable attribute, so LastAuditDate travels through this one. It
        /// must parse as an XML date when present, or the whole payload fails to deserialize.
        /// </summary>
        [XmlAttribute("LastAuditDate")] public string LastAuditDateXml
        {
            get { return LastAuditDate.HasValue ? System.Xml.XmlConvert.ToString(LastAuditDate.Value, System.Xml.XmlDateTimeSerializationMode.RoundtripKind) : null; }
            // A missing or empty attribute gives a null date. A value ending in "Z" comes back
            // with Kind Utc.
            set { LastAuditDate = string.IsNullOrEmpty(value) ? (DateTime?)null : System.Xml.XmlConvert.ToDateTime(value, System.Xml.XmlDateTimeSerializationMode.RoundtripKind); }
        }
        [XmlElement("AreaElement")] public AreaElement[] AreaElements { get; set; }

        /// <summary>
        /// Written as a child element rather than an attribute, unlike its neighbours. When the
        /// element is absent it stays 0.
        /// </summary>
        [XmlElement] public int pkDMTFrequencyWardsId { get; set; }

    public void Dispose()
        {
            pkWardAreaId = null;
            areaName = null;
            wardAreaType = null;
            roomCode = null;
            fkAreaTypeId = null;
            // SortOrder, LastAuditDate and pkDMTFrequencyWardsId keep their values.
            fkWardAreaFunctionalRiskCategoryId = 0;

            if (AreaElements != null)
            {
                foreach (AreaElement ae in AreaElements)
                {
                    ae.Dispose();
                }
                AreaElements = null;
            }
        }
    }
}
