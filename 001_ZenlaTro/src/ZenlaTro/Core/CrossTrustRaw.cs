/*
 * Property bags that group the values one step hands to another: a ward, section, hospital or
 * zone, a due date, audit type, slot id and ward area lists. They hold no logic and every member
 * is settable; currentWardName is a public field rather than a property.
 */
using System;
using System.Collections.Generic;

namespace ZenlaTro.Core
{
	public class ActivityParams
	{
		public SignOffParams mSignOffParams { get; set; }

	}

	public class AreaParams
	{
		public Ward currentWard { get; set; }
		public DateTime dueDate { get; set; }
		public string AuditType { get; set; }
		public List<WardArea> mWardArea { get; set; }
		public AreasTableData tableData { get; set; }
	}

	public class HospitalParams
	{
		public Zone currentZone { get; set; }
		public List<string> curDates { get; set; }
		public List<Zone> mZones { get; set; }
	}

	public class RoomActivityParams
	{
		public WardArea curWardArea { get; set; }
		public string curWardID { get; set; }
		public string AuditType { get; set; }
		public DateTime dueDate { get; set; }
		public int RowIndex { get; set; }
		public int SlotId { get; set; }
	}

	public class SectionParams
	{
		public Hospital curHospital { get; set; }
		public List<string> lstSections { get; set; }
	}

	/// <summary>
	/// Also reaches ActivityParams, which wraps it as its only member.
	/// </summary>
	public class SignOffParams
	{
		public string mWardID { get; set; }
		public string mSectionID { get; set; }
		public string currentWardName;
		public DateTime mDueDate { get; set; }
		public List<WardArea> WardAreas { get; set; }
		public string WardTypeID { get; set; }
		public string QuestionnaireId { get; set; }
		public String AuditType { get; set; }
		public Ward currentWard { get; set; }
		public int SlotId { get; set; }
	}

	/// <summary>
	/// Pairs a WardReport with the ward id, due date, slot and audit type that identify it, plus
	/// its area list.
	/// </summary>
	public class WardReportParams
	{
		public bool ReadOnly { get; set; }
		public DateTime curDueDate { get; set; }
		public string curWardID { get; set; }
		public string currentWardName;
		public List<WardArea> WardAreas { get; set; }
		public WardReport mReport { get; set; }
		public string AuditType { get; set; }
		public int SlotId { get; set; }
	}

	public class WardsParams
	{
		public Hospital currentHospital { get; set; }
		public string SectionName { get; set; }
	}
}
