/*
 * Builds the hospital-level table for one zone and keeps the shared header and drill-down state in
 * step with it. SetupData restores the zone list, column dates and current zone from compressed
 * JSON. getHospitals and getHospitalsFromDataCounts each build seven-string rows from the cached
 * counts and re-audit collections. They also rebuild mHospitalHierarchy so that entry i is the
 * hospital behind row i. setHeaderPath and setDrillDownPath write the current zone's name into the
 * DataManager cache.
 */
using System;
using System.Collections.Generic;
using ZenlaTro.Core.Helpers;
namespace ZenlaTro.Core
{
    public class HospitalViewModel : BaseViewModel
    {
        /// <summary>
        /// Read from the shared sync helper on every access, so it also reflects a synch started
        /// elsewhere.
        /// </summary>
        public bool isSynchronising  {
            get {
                return DataManager.Instance.mSynchHelper.isSychronising;
            }
        }

        public Zone currentZone {get;set;} 
        public List<Zone> mZones {get;set;}
		/// <summary>
		/// Each table-building call replaces this list, so its entry i matches row i of the list
		/// that call returns.
		/// </summary>
		public List<Hospital> mHospitalHierarchy;

		public List<string> curDates { get; set; }

		public bool HasOneZone { get; set; }

		/// <summary>
		/// The zones and dates blobs are required: a null blob, or one that decompresses to null or
		/// empty text, returns false. A null current-zone blob is accepted, and currentZone keeps
		/// its previous value. Properties are assigned as each blob is read, so a failure on a
		/// later blob leaves the earlier ones already replaced.
		/// </summary>
		public bool SetupData(byte[] mZonesCompressed, byte[] curDatesCompressed, byte[] currentZoneCompressed)
		{
			try {
				if (mZonesCompressed != null) {
					string jsonString = DecompressByteArray (mZonesCompressed);
					if (!string.IsNullOrEmpty (jsonString)) {
						mZones = JsonSerializerHelper.DeserializeObject<List<Zone>> (jsonString);
					} else {
						return false;
					}
				} else {
					return false;
				}


				if (curDatesCompressed != null) {
					string jsonString = DecompressByteArray (curDatesCompressed);
					if (!string.IsNullOrEmpty (jsonString)) {
						curDates = JsonSerializerHelper.DeserializeObject<List<string>> (jsonString);
					} else {
						return false;
					}
				} else {
					return false;
				}

				if (currentZoneCompressed != null) {
					string jsonString = DecompressByteArray (currentZoneCompressed);
					if (!string.IsNullOrEmpty (jsonString)) {
						currentZone = JsonSerializerHelper.DeserializeObject<Zone> (jsonString);
					} else {
						return false;
					}
				} else {
					if (AppConfigurations.SynchType == AppConfigurations.eCAMSyncronisation.ZoneBasedSynch) {
						if (currentZoneCompressed != null)
							return false;
					}

				}
			} catch (Exception ex) {                    
				DataManager.Instance.ReportInsights (ex);
				DataManager.Instance.saveErrorLog (ex.Message + " " + ex.StackTrace);
				return false;
			}

			return true;
		}


        /// <summary>
        /// Only the trust whose pkTrustID equals the current trust ID as a string is searched. The
        /// Hospital array of the first zone with a matching pkZoneId is returned as it is, and may
        /// be null. With no Trust array or no match, an empty array is returned.
        /// </summary>
        private Hospital[] getHospitalsFromZoneID(String ZoneID)
        {
            HierarchyCollection lCollection = DataManager.Instance.getUserAccessCollectionFromCache<HierarchyCollection>();

            if (lCollection.Trust == null)
            {
                return new List<Hospital>().ToArray();
            }

            foreach (Trust t in lCollection.Trust)
            {
                if (t.pkTrustID == DataManager.Instance.getTrustID().ToString())
                {
                    foreach (Zone z in t.Zone)
                    {
                        if (z.pkZoneId == ZoneID)
                        {
                            return z.Hospital;
                        }
                    }
                }
            }


            return new List<Hospital>().ToArray();
        }

        /// <summary>
        /// Keeps a counts hospital when any ward from GetUserWards has a hospitalCode equal to its
        /// hierarchyId. Each row holds the name, the pending re-audits, then the week, month,
        /// quarter, semi and year pending counts. With no counts hospitals the result is an empty
        /// list.
        /// </summary>
        public List<Object> getHospitalsFromDataCounts()
        {
            mHospitalHierarchy = new List<Hospital>();
            CountsHospitalCollection countsCollection = DataManager.Instance.getCountsCollectionFromCache<CountsHospitalCollection>();
            ReAuditHospitalCollection reauditsCollection = DataManager.Instance.getCountsCollectionFromCache<ReAuditHospitalCollection>();
            DataManager.Instance.getUserAccessCollectionFromCache<HospitalCollection>();
            List<Ward> userWards = GetUserWards();

            if (countsCollection.Hospital == null)
            {
                return new List<Object>();
            }

            List<Object> lTabledata = new List<Object>();
            foreach (Hospital h in countsCollection.Hospital)
            {
                if (userWards.Exists(x => x.hospitalCode == h.hierarchyId))
                {
                    List<String> data = new List<String>();
                    data.Add(h.hierarchyName);

                        // Defaults to "0". The loop scans every re-audit hospital and keeps the
                        // last one with the same hierarchyName, so two same-named entries holding
                        // "3" and then "5" give "5".
                        string tPendingreaudits = "0";
                        if (reauditsCollection.Hospital != null)
                        {
                            foreach (Hospital item in reauditsCollection.Hospital)
                            {
                                if (item.hierarchyName.Equals(h.hierarchyName))
                                    tPendingreaudits = item.pendingYear;
                            }
                        }

                    data.Add(tPendingreaudits);
                    data.Add(h.pendingWeek);
                        data.Add(h.pendingMonth);
                        data.Add(h.pendingQuarter);
                        data.Add(h.pendingSemi);
                        data.Add(h.pendingYear);
                        lTabledata.Add(data);
                        mHospitalHierarchy.Add(h);
                }
            }
            return lTabledata;
        }

        /// <summary>
        /// Builds the same seven-column rows, limited to the given zone's hospitals. A counts
        /// hospital gets a row for each zone hospital whose hospitalCode equals its hierarchyId, if
        /// the user has hospital-level access. Rows follow the counts collection order, and an
        /// empty zone or an empty counts list returns an empty list.
        /// </summary>
        public List<Object> getHospitals(String ZoneID)
        {
            mHospitalHierarchy = new List<Hospital> ();
            Hospital[] mHospital = getHospitalsFromZoneID(ZoneID);
            if (mHospital == null || mHospital.Length == 0)
            {
                return new List<Object> ();
            }
            CountsHospitalCollection countsCollection = DataManager.Instance.getCountsCollectionFromCache<CountsHospitalCollection>();
            ReAuditHospitalCollection reauditsCollection = DataManager.Instance.getCountsCollectionFromCache<ReAuditHospitalCollection>();

            if (countsCollection.Hospital == null) {
                return new List<Object> ();
            }
            List<Object> lTabledata = new List<Object> ();
            foreach (Hospital h in countsCollection.Hospital) {
                foreach (Hospital ho in mHospital) {
                        if (ho.hospitalCode == h.hierarchyId && DataManager.Instance.hasAccessTolLevel<Hospital>(h.hierarchyId))
                    {
                            List<String> data = new List<String> ();
                            data.Add (h.hierarchyName);

                            string tPendingreaudits = "0";
                            if (reauditsCollection.Hospital != null)
                            {
                                foreach (Hospital item in reauditsCollection.Hospital) {
                                    if (item.hierarchyName.Equals (h.hierarchyName))
                                        tPendingreaudits = item.pendingYear;
                                }
                            }

                            data.Add (tPendingreaudits);
                            data.Add (h.pendingWeek);
                            data.Add (h.pendingMonth);
                            data.Add (h.pendingQuarter);
                            data.Add (h.pendingSemi);
                            data.Add (h.pendingYear);
                            lTabledata.Add (data);
                            // Stores the zone hierarchy hospital ho rather than the counts entry
                            // h, still one per row.
                            mHospitalHierarchy.Add (ho);
                    }
                }
            }
            return lTabledata;
        }

        /// <summary>
        /// Puts the zone name in header slot 2 and clears slot 3. Returns false, leaving the header
        /// untouched, when there is no zone or its name is empty.
        /// </summary>
        public bool setHeaderPath()
        {
            if (currentZone == null)
            {
                return false;
            }
            if (String.IsNullOrEmpty(currentZone.hierarchyName))
            {
                return false;
            }

            DataManager.Instance.mCache.headerParams[2] = currentZone.hierarchyName;
            DataManager.Instance.mCache.headerParams[3] = "";
            return true;
        }

        /// <summary>
        /// Records the zone under "Zone", then removes the Hospital, Section, Ward, Area and Room
        /// keys so no deeper selection from an earlier drill-down remains. The removals run even
        /// when no zone name is set.
        /// </summary>
        public override void setDrillDownPath(){
			if (currentZone != null && !String.IsNullOrEmpty(currentZone.hierarchyName)) {
				if (DataManager.Instance.mCache.CurrentDrillDown.ContainsKey ("Zone")) {
					DataManager.Instance.mCache.CurrentDrillDown ["Zone"] = currentZone.hierarchyName;
				} else {
					DataManager.Instance.mCache.CurrentDrillDown.Add ("Zone", currentZone.hierarchyName);
				}
			} 

			if (DataManager.Instance.mCache.CurrentDrillDown.ContainsKey ("Hospital")) {
				DataManager.Instance.mCache.CurrentDrillDown.Remove ("Hospital");
			}

			if (DataManager.Instance.mCache.CurrentDrillDown.ContainsKey ("Section")) {
				DataManager.Instance.mCache.CurrentDrillDown.Remove ("Section");
			}

			if (DataManager.Instance.mCache.CurrentDrillDown.ContainsKey ("Ward")) {
				DataManager.Instance.mCache.CurrentDrillDown.Remove ("Ward");
			}

			if (DataManager.Instance.mCache.CurrentDrillDown.ContainsKey ("Area")) {
				DataManager.Instance.mCache.CurrentDrillDown.Remove ("Area");
			}

			if (DataManager.Instance.mCache.CurrentDrillDown.ContainsKey ("Room")) {
				DataManager.Instance.mCache.CurrentDrillDown.Remove ("Room");
			}

		}

		public string startSynch(){
			return DataManager.Instance.startSynch ();
		}
    }
}
