/*
 * Builds table rows for the user's wards in one hospital and writes the header path. getWards
 * reads cached ward counts and re-audit data and keeps rows with the given hospital code. It takes
 * the first row per ward name and keeps only wards the user holds. Each ward becomes a list of
 * seven strings, and the chosen rows are recorded in mWardsHierarchy in the same order.
 */
namespace ZenlaTro.Core.ViewModels
{
    using Models;
    using System.Collections.Generic;
    using System.Linq;

    public class WardsDetailedViewModel : BaseViewModel
    {
        public List<string> curDates;
        public List<row> mWardsHierarchy;
        public Hospital currentHospital { get; set; }

        public List<object> getWards(string hierarchyId)
        {
            // Reset on every call so that mWardsHierarchy[i] lines up with the i-th returned row.
            mWardsHierarchy = new List<row>();
            CountsWardCollection mCC = DataManager.Instance.getCountsCollectionFromCache<CountsWardCollection>();
            ReAuditHospitalCollection mReAuditHospitalCollection = DataManager.Instance.getCountsCollectionFromCache<ReAuditHospitalCollection>();
            List<Ward> UserWards = GetUserWards();
            if (UserWards == null) return new List<object>();

            // Returns an empty list when the cache holds no rows.
            if (mCC.row == null)
            {
                return new List<object>();
            }

            List<object> retList = new List<object>();

            foreach (row grp in mCC.row
                                                .ToList()
                                                .Where(x => x.hospitalCode == hierarchyId)
                                                .GroupBy(p => p.name)
                                                .Select(grp => grp.FirstOrDefault())
                                                .Where(x => UserWards.Exists(y => (y.pkWardId == x.pkWardId))))
            {
                List<string> data = new List<string>();
                data.Add(grp.name);

                // Defaults to "0". If a re-audit hospital's hierarchyName equals the ward name,
                // its pendingYear is used instead, and the last such match wins.
                string StrDuePeriod = "0";
                if ( mReAuditHospitalCollection.Hospital!=null)
                {
                    foreach (var item in mReAuditHospitalCollection.Hospital)
                    {
                        if (item.hierarchyName.Equals(grp.name))
                        {
                            StrDuePeriod = item.pendingYear;
                        }
                    }
                }
                data.Add(StrDuePeriod);
                // Missing counts show as N/A. The order is name, due period, week, month, quarter,
                // semi and year.
                data.Add(grp.pendingWeek ?? "N/A");
                data.Add(grp.pendingMonth ?? "N/A");
                data.Add(grp.pendingQuarter ?? "N/A");
                data.Add(grp.pendingSemi ?? "N/A");
                data.Add(grp.pendingYear ?? "N/A");
                retList.Add(data);
                mWardsHierarchy.Add(grp);
            }

            return retList;
        }

        public WardsDetailedViewModel() : base()
        {
        }

        /// <summary>
        /// Returns false when currentHospital is null. Otherwise it sets header slots 1 and 3 and
        /// clears slot 4.
        /// </summary>
        public bool setHeaderPath()
        {
            if (currentHospital == null) return false;

            DataManager.Instance.mCache.headerParams[1] = DataManager.Instance.mCache.BoardName;
            DataManager.Instance.mCache.headerParams[3] = currentHospital.hierarchyName;
            DataManager.Instance.mCache.headerParams[4] = "";
            return true;
        }
    }
}
