/*
 * Plain data shapes for trust areas: a flat row per ward area, an XML root that reads a
 * RandomAreasForTrust document into Trust elements, and a table model.
 */
using System.Xml.Serialization;
using SQLite;
using System.Collections.Generic;

namespace ZenlaTro.Core
{
	public class AreasForTrust
	{
		public string TrustName { get; set; }
		public string pkTrustID { get; set; }
		public string fkWardTypeId { get; set; }
		public string pkWardId { get; set; }
		public string wardName { get; set; }
		public string EndDate { get; set; }
		public string StartDate { get; set; }
		public string areaName { get; set; }
		public string pkWardAreaId { get; set; }
		public string wardAreaType { get; set; }

	}

	[XmlRoot("RandomAreasForTrust")]
	public class AreasForTrustCollection
	{
		[XmlElement("Trust")]
		public Trust[] Trust { get; set; }
	}

	/// <summary>
	/// Holds row titles, statuses and ward area ids in three lists. The constructor creates each
	/// list empty, so callers can add to them without null checks.
	/// </summary>
	public class AreasTableData
	{
		public List<string> lstTitle;
		public List<int> lstStatus;
		public List<string> lstWardAreasId;

		public AreasTableData()
		{
			lstTitle = new List<string>();
			lstStatus = new List<int>();
			lstWardAreasId = new List<string>();
		}
	}
}
