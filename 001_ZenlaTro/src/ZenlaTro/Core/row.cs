/*
 * Maps one XML row, or a Ward element in the ward counts list, onto string attributes covering
 * period date ranges, thresholds, ward, trust and hierarchy identity, pending flags and submission
 * details, plus any nested AuditDetails. Every attribute is kept as raw text, so XmlSerializer
 * accepts any value and converting dates, numbers and flags is left to whoever reads the row.
 * DateCollection, CountsWardCollection and ReAuditWardCollection all deserialize into this type,
 * each filling whichever attributes its XML carries and leaving the rest null.
 */
namespace ZenlaTro.Core
{
    public class row
	{
		[System.Xml.Serialization.XmlAttribute("applicationId")]
		public string applicationId { get; set; }

		/// <summary>
		/// Each period has a start and end pair stored as text in whatever format the XML supplied;
		/// nothing here checks that start comes before end.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute("quarterStartDate")]
		public string quarterStartDate { get; set; }

		[System.Xml.Serialization.XmlAttribute("quarterEndDate")]
		public string quarterEndDate { get; set; }

		[System.Xml.Serialization.XmlAttribute("yearStartDate")]
		public string yearStartDate { get; set; }

		[System.Xml.Serialization.XmlAttribute("yearEndDate")]
		public string yearEndDate { get; set; }

		[System.Xml.Serialization.XmlAttribute("semiStartDate")]
		public string semiStartDate { get; set; }

		[System.Xml.Serialization.XmlAttribute("semiEndDate")]
		public string semiEndDate { get; set; }

		[System.Xml.Serialization.XmlAttribute("monthStartDate")]
		public string monthStartDate { get; set; }

		[System.Xml.Serialization.XmlAttribute("monthEndDate")]
		public string monthEndDate { get; set; }

		[System.Xml.Serialization.XmlAttribute("weekStartDate")]
		public string weekStartDate { get; set; }

		[System.Xml.Serialization.XmlAttribute("weekEndDate")]
		public string weekEndDate { get; set; }

		/// <summary>
		/// Thresholds are text, so comparing them with scores needs a numeric parse first; an empty
		/// or missing value reaches callers as empty or null.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute("amberThreshold")]
		public string amberThreshold { get; set; }

		[System.Xml.Serialization.XmlAttribute("redThreshold")]
		public string redThreshold { get; set; }

		[System.Xml.Serialization.XmlAttribute("trustId")]
		public string trustId { get; set; }

		[System.Xml.Serialization.XmlAttribute("pkWardId")]
		public string pkWardId { get; set; }

		[System.Xml.Serialization.XmlAttribute("name")]
		public string name { get; set; }

		[System.Xml.Serialization.XmlAttribute("endDate")]
		public string endDate { get; set; }

		[System.Xml.Serialization.XmlAttribute("entryPeriod")]
		public string entryPeriod { get; set; }

		/// <summary>
		/// Unlike AuditDetails, these pending flags are strings, so text that would fail a boolean
		/// parse there still loads here unchanged.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute("pendingWeek")]
		public string pendingWeek { get; set; }

		[System.Xml.Serialization.XmlAttribute("pendingMonth")]
		public string pendingMonth { get; set; }

		[System.Xml.Serialization.XmlAttribute("pendingQuarter")]
		public string pendingQuarter { get; set; }

		[System.Xml.Serialization.XmlAttribute("pendingSemi")]
		public string pendingSemi { get; set; }

		[System.Xml.Serialization.XmlAttribute("pendingYear")]
		public string pendingYear { get; set; }

		[System.Xml.Serialization.XmlAttribute("hospitalCode")]
		public string hospitalCode { get; set; }

		[System.Xml.Serialization.XmlAttribute("hierarchyId")]
		public string hierarchyId { get; set; }

		[System.Xml.Serialization.XmlAttribute("hierarchyName")]
		public string hierarchyName { get; set; }

		[System.Xml.Serialization.XmlAttribute("submittedDate")]
		public string submittedDate { get; set; }

        [System.Xml.Serialization.XmlAttribute("outstandingYear")]
        public string outstandingYear { get; set; }

        [System.Xml.Serialization.XmlAttribute("pkCompletedWardId")]
        public string pkCompletedWardId { get; set; }

        /// <summary>
        /// One entry per nested AuditDetails element; it may be null when none are present, so
        /// check before looping.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("AuditDetails")]
		public AuditDetails[] AuditDetails { get; set; }



	}
}
