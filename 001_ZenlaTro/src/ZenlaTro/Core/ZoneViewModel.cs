/*
 * Turns cached count collections into one row of pending-audit counts per accessible zone, plus a
 * set of period date ranges for column headings, and writes the welcome header. SetupData restores
 * mZones and curDates from compressed JSON. getZones and getColumnDates rebuild those same fields
 * from the cache, replacing them on each call. getZones keeps mZones aligned with the rows it
 * returns, so the zone behind row i is mZones[i]. The remaining members hand work to DataManager:
 * starting synchronisation, reading its synchronising flag, finding the user's zone in the
 * hierarchy, and deactivating a stored user profile.
 */
using System;
using System.Collections.Generic;

namespace ZenlaTro.Core
{
    public class ZoneViewModel : BaseViewModel
    {
        public List<Zone> mZones = new List<Zone>();
        public List<string> curDates = new List<string>();

        const string pattern = "yyyy-MM-dd'T'HH:mm:ss";

        /// <summary>
        /// Read from DataManager's sync helper on every access.
        /// </summary>
        public bool isSynchronising => DataManager.Instance.mSynchHelper.isSychronising;

        /// <summary>
        /// Both arrays are required: a null array, an empty decompressed string or any exception
        /// (which is logged) gives false. mZones is assigned before the dates are checked, so a
        /// false result can leave the new zones in place while curDates stays unchanged.
        /// </summary>
        public bool SetupData(byte[] mZonesCompressed, byte[] curDatesCompressed)
        {
            try
            {
                if (mZonesCompressed != null)
                {
                    //decompress byte array
                    var strmZones = DecompressByteArray(mZonesCompressed);

                    if (!string.IsNullOrEmpty(strmZones))
                    {
                        //deserialize the string
                        mZones = Helpers.JsonSerializerHelper.DeserializeObject<List<Zone>>(strmZones); ;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }

                if (curDatesCompressed != null)
                {
                    //decompress byte array
                    var strDates = DecompressByteArray(curDatesCompressed);

                    if (!string.IsNullOrEmpty(strDates))
                    {
                        //deserialize the string
                        curDates = Helpers.JsonSerializerHelper.DeserializeObject<List<string>>(strDates);
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                DataManager.Instance.saveErrorLog(ex.Message + " " + ex.StackTrace);
                return false;
            }

            return true;
        }

        public List<string> getColumnDates()
        {
            // curDates is reset first, so when the collection has no rows it stays empty while
            // null is returned.
            curDates = new List<string>();
            //rows - weeks | months | quarters etc
            DateCollection rowDates = DataManager.Instance.getCountsCollectionFromCache<DateCollection>();

            //column headings
            //dates for the date period 
            if (rowDates.row != null)
            {
                // Only the first row is read, because the method returns inside the loop. It adds
                // five ranges in a fixed order (week, month, quarter, semi, year), each formatted
                // as "dd/MM/yyyy - dd/MM/yyyy"; a bound that fails the exact parse prints as
                // DateTime.MinValue.
                foreach (row tempRow in rowDates.row)
                {
                    DateTime.TryParseExact(tempRow.weekStartDate, pattern, null, System.Globalization.DateTimeStyles.None, out DateTime weekStartD);
                    DateTime.TryParseExact(tempRow.weekEndDate, pattern, null, System.Globalization.DateTimeStyles.None, out DateTime weekEndD);
                    curDates.Add(String.Format("{0:dd/MM/yyyy}", weekStartD) + " - " + String.Format("{0:dd/MM/yyyy}", weekEndD));

                    DateTime.TryParseExact(tempRow.monthStartDate, pattern, null, System.Globalization.DateTimeStyles.None, out DateTime monthStartD);
                    DateTime.TryParseExact(tempRow.monthEndDate, pattern, null, System.Globalization.DateTimeStyles.None, out DateTime monthEndD);
                    curDates.Add(String.Format("{0:dd/MM/yyyy}", monthStartD) + " - " + String.Format("{0:dd/MM/yyyy}", monthEndD));

                    DateTime.TryParseExact(tempRow.quarterStartDate, pattern, null, System.Globalization.DateTimeStyles.None, out DateTime quarterStartD);
                    DateTime.TryParseExact(tempRow.quarterEndDate, pattern, null, System.Globalization.DateTimeStyles.None, out DateTime quarterEndD);
                    curDates.Add(String.Format("{0:dd/MM/yyyy}", quarterStartD) + " - " + String.Format("{0:dd/MM/yyyy}", quarterEndD));

                    DateTime.TryParseExact(tempRow.semiStartDate, pattern, null, System.Globalization.DateTimeStyles.None, out DateTime semiStartD);
                    DateTime.TryParseExact(tempRow.semiEndDate, pattern, null, System.Globalization.DateTimeStyles.None, out DateTime semiEndD);
                    curDates.Add(String.Format("{0:dd/MM/yyyy}", semiStartD) + " - " + String.Format("{0:dd/MM/yyyy}", semiEndD));

                    DateTime.TryParseExact(tempRow.yearStartDate, pattern, null, System.Globalization.DateTimeStyles.None, out DateTime yearStartD);
                    DateTime.TryParseExact(tempRow.yearEndDate, pattern, null, System.Globalization.DateTimeStyles.None, out DateTime yearEndD);
                    curDates.Add(String.Format("{0:dd/MM/yyyy}", yearStartD) + " - " + String.Format("{0:dd/MM/yyyy}", yearEndD));

                    return curDates;
                }
            }
            return null;
        }

        public List<object> getZones()
        {
            mZones = new List<Zone>();
            //rows - wards | hospitals | areas | zones etc
            CountsZoneCollection zoneCollection = DataManager.Instance.getCountsCollectionFromCache<CountsZoneCollection>();
            ReAuditZoneCollection reauditZoneCollection = DataManager.Instance.getCountsCollectionFromCache<ReAuditZoneCollection>();

            // A missing zone collection returns an empty row list and leaves mZones empty.
            if (zoneCollection.Zone == null)
            {
                return new List<object>();
            }

            List<object> rows = new List<object>();
            //body of report
            //tally counts etc for each ward within the hospital 
            foreach (Zone childZone in zoneCollection.Zone)
            {
                //when clicked - drills down to 'audit' (or 'available audit') page where all the wards are displayed
                if (DataManager.Instance.hasAccessTolLevel<Zone>(childZone.hierarchyId))
                {
                    // Each row holds seven strings: the zone name, its re-audit count, then the
                    // zone's pending counts for week, month, quarter, semi and year.
                    List<String> tempStr = new List<String>();
                    tempStr.Add(childZone.hierarchyName);

                    string count = "0";
                    // The re-audit count is the pendingYear of the re-audit zone with the same
                    // hierarchyName; if several match the last one wins, and if none match it
                    // stays "0".
                    if (reauditZoneCollection.Zone != null)
                    {
                        foreach (Zone z in reauditZoneCollection.Zone)
                        {
                            if (z.hierarchyName.Equals(childZone.hierarchyName))
                            {
                                count = z.pendingYear;
                            }
                        }
                    }

                    tempStr.Add(count);
                    tempStr.Add(childZone.pendingWeek);
                    tempStr.Add(childZone.pendingMonth);
                    tempStr.Add(childZone.pendingQuarter);
                    tempStr.Add(childZone.pendingSemi);
                    tempStr.Add(childZone.pendingYear);

                    rows.Add(tempStr);
                    // Added only together with its row, which keeps mZones index-aligned with the
                    // returned list.
                    mZones.Add(childZone);
                }
            }

            return rows;
        }

        public Zone getCurrentZoneFromHierarchy()
        {
            //rows - wards | hospitals | areas | zones etc
            HierarchyCollection hierarchyCol = DataManager.Instance.getUserAccessCollectionFromCache<HierarchyCollection>();
            // Returns null when there are no trusts, when no trust matches getTrustID, or when the
            // matching trust has no zone with that trust id.
            if (hierarchyCol.Trust == null)
            {
                return null;
            }

            foreach (Trust tempTrust in hierarchyCol.Trust)
            {
                //when clicked - drills down to 'audit' page where all the wards are displayed
                if (tempTrust.pkTrustID == DataManager.Instance.getTrustID())
                {
                    foreach (Zone tempZone in tempTrust.Zone)
                    {
                        // The first zone whose fkTrustID is the trust id is the current zone.
                        if (tempZone.fkTrustID == DataManager.Instance.getTrustID())
                        {
                            return tempZone;
                        }
                    }

                    // Only the first trust with the user's trust id is searched; later trusts are
                    // ignored.
                    break;
                }
            }
            return null;
        }

        public string startSynch()
        {
            return DataManager.Instance.startSynch();
        }

        public bool setHeaderPath()
        {
            // Needs a user with a membership and a non-empty first name; otherwise the header is
            // left unchanged and false is returned.
            if (DataManager.Instance.mCache.mUser == null || DataManager.Instance.mCache.mUser.Membership == null || DataManager.Instance.mCache.mUser.Membership.Profile.FirstName == null)
                return false;

            if (string.IsNullOrEmpty(DataManager.Instance.mCache.mUser.Membership.Profile.FirstName))
                return false;

            // Slot 0 becomes "Welcome, " followed by the first name, a space and the last name.
            // Slot 1 takes the board name, and slots 2 to 5 are cleared.
            DataManager.Instance.mCache.headerParams[0] = "Welcome, " + DataManager.Instance.mCache.mUser.Membership.Profile.FirstName + " " + DataManager.Instance.mCache.mUser.Membership.Profile.LastName;
            DataManager.Instance.mCache.headerParams[1] = DataManager.Instance.mCache.BoardName;
            DataManager.Instance.mCache.headerParams[2] = "";
            DataManager.Instance.mCache.headerParams[3] = "";
            DataManager.Instance.mCache.headerParams[4] = "";
            DataManager.Instance.mCache.headerParams[5] = "";

            return true;
        }

        public void DeleteProfile(string UserName)
        {
            //check we can find the user in the database
            User oUser = DataManager.Instance.mDBManager.GetItemWithIndexedProperty<User, long>(new String[] { "UserName" }, new object[] { UserName.ToLower() });

            if (oUser != null)
            {
                // The profile is deactivated rather than deleted: IsActive is cleared and the
                // record is saved back with ShouldLock set. An unknown name changes nothing.
                oUser.IsActive = false;
                DataManager.Instance.mDBManager.SaveItem<User, long>(oUser, new ItemSaveConfigs() { ShouldLock = true }, true);
            }
        }

        public override void setDrillDownPath()
        {
            // Replaces the dictionary instead of clearing it, so every drill-down level is
            // dropped; any code still holding the previous instance keeps its entries.
            DataManager.Instance.mCache.CurrentDrillDown = new Dictionary<string, string>();
        }
    }
}
