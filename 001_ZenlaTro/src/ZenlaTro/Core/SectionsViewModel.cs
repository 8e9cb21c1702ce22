/*
 * Holds the selected hospital and its section names, both decoded from compressed JSON, and
 * publishes them to the shared header and drill-down cache. SetupData must succeed first, since
 * setDrillDownPath reads curHospital without checking it.
 */
using System;
using System.Collections.Generic;
using ZenlaTro.Core.Helpers;

namespace ZenlaTro.Core
{
	public class SectionsViewModel : BaseViewModel
	{
		public Hospital curHospital { get; set; }
		public List<string> lstSections { get; set; }

		public SectionsViewModel()
		{

		}

		/// <summary>
		/// Both inputs are required, and the hospital is decoded first. A null input or empty
		/// decompressed text for either one returns false. Exceptions are reported to insights and
		/// the error log, and also return false.
		/// </summary>
		public bool SetupData(byte[] CurrentHospitalCompressed, byte[] SectionNamesCompressed)
		{
			try
			{
				if (CurrentHospitalCompressed != null)
				{
					string curJson = DecompressByteArray(CurrentHospitalCompressed);
					if (!string.IsNullOrEmpty(curJson))
					{
						curHospital = JsonSerializerHelper.DeserializeObject<Hospital>(curJson);
					}
					else
						return false;
				}
				else
					return false;

				if (SectionNamesCompressed != null)
				{
					string curJson = DecompressByteArray(SectionNamesCompressed);
					if (!string.IsNullOrEmpty(curJson))
					{
						lstSections = JsonSerializerHelper.DeserializeObject<List<string>>(curJson);
					}
					else
						return false;
				}
				else
					return false;
			}
			catch (Exception e)
			{
                DataManager.Instance.ReportInsights(e);
                DataManager.Instance.saveErrorLog(e.Message + " " + e.StackTrace);
				return false;
			}

			return true;
		}
		
		/// <summary>
		/// Fills header slots 1 and 3 with the board and hospital names and blanks slot 4. It
		/// returns false without touching the header when no hospital is loaded.
		/// </summary>
		public bool setHeaderPath()
		{
			if (curHospital == null)
				return false;

			DataManager.Instance.mCache.headerParams[1] = DataManager.Instance.mCache.BoardName;
			DataManager.Instance.mCache.headerParams[3] = curHospital.HospitalName;
			DataManager.Instance.mCache.headerParams[4] = "";
			return true;
		}

		/// <summary>
		/// Sets the "Hospital" level and removes the deeper Section, Ward, Area and Room keys, so
		/// selections below the hospital do not carry over from an earlier path.
		/// </summary>
		public override void setDrillDownPath()
		{
			if (DataManager.Instance.mCache.CurrentDrillDown.ContainsKey("Hospital"))
				DataManager.Instance.mCache.CurrentDrillDown["Hospital"] = curHospital.HospitalName;
			else
				DataManager.Instance.mCache.CurrentDrillDown.Add("Hospital", curHospital.HospitalName);

			if (DataManager.Instance.mCache.CurrentDrillDown.ContainsKey("Section")) 
				DataManager.Instance.mCache.CurrentDrillDown.Remove("Section");

			if (DataManager.Instance.mCache.CurrentDrillDown.ContainsKey("Ward")) 
				DataManager.Instance.mCache.CurrentDrillDown.Remove("Ward");

			if (DataManager.Instance.mCache.CurrentDrillDown.ContainsKey("Area")) 
				DataManager.Instance.mCache.CurrentDrillDown.Remove("Area");

			if (DataManager.Instance.mCache.CurrentDrillDown.ContainsKey("Room")) 
				DataManager.Instance.mCache.CurrentDrillDown.Remove("Room");
		}
	}
}
