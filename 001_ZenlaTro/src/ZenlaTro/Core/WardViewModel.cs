/*
 * Sorts the wards of one hospital into five audit lists for the ward selection screen: due this
 * week, re-audit due, not due but available, non-scheduled, and validation. SetupData must run
 * first, because it restores currentHospital from a compressed JSON byte array that getWards and
 * setDrillDownPath read. getWards then reads the date and ward-count collections from
 * DataManager's cache. It uses the week bounds to decide whether a scheduled audit is due this
 * week, and asks DataManager whether each ward already has a report of the matching kind.
 * setHeaderPath and setDrillDownPath write the hospital, and the section when there is one, into
 * the shared header and drill-down state held in DataManager's cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace ZenlaTro.Core
{
    public class WardViewModel : BaseViewModel
    {
        /// <summary>
        /// Used only by addAuditToList, to choose whether a row matches the ward by pkWardId
        /// (Available) or by hierarchyId (ReAudit).
        /// </summary>
        private enum AuditType
        {
            ReAudit,
            Available
        }

        public List<WardsAuditDataType> DueThisWeek;
        public List<WardsAuditDataType> ReAuditDue;
        public List<WardsAuditDataType> NotDueButAvailable;
        public List<WardsAuditDataType> NonScheduled;
        public List<WardsAuditDataType> Validation;
        /// <summary>
        /// Ward ids already placed in a list by addAuditToList; getWards resets it to an empty list
        /// on each call.
        /// </summary>
        List<String> uniqueWardIDs;
        /// <summary>
        /// Exact format for week bounds and submitted dates; the DateTime.TryParse calls on audit
        /// end dates use the current culture instead.
        /// </summary>
        const string pattern = "yyyy-MM-dd'T'HH:mm:ss";
        /// <summary>
        /// Inclusive bounds of the current week, set by getWards and compared with scheduled end
        /// dates; they keep their previous values when the date collection has no rows.
        /// </summary>
        DateTime weekStartDate;
        DateTime weekEndDate;

        public Hospital currentHospital { get; set; }
        public string SectionName { get; set; }
        /// <summary>
        /// Evaluated on every read by calling getValidationRoles.
        /// </summary>
        public bool hasValidationRoles => getValidationRoles();

        /// <summary>
        /// Returns false when the array is null, when it decompresses to an empty string, or when
        /// decompression or deserialization throws (the exception is logged); only a true result
        /// means currentHospital was set from this array.
        /// </summary>
        public bool SetupData(byte[] CurrentHospitalCompressed)
        {
            try
            {
                if (CurrentHospitalCompressed != null)
                {
                    //decompress byte array
                    var strCurrentHospital = DecompressByteArray(CurrentHospitalCompressed);

                    if (!string.IsNullOrEmpty(strCurrentHospital))
                    {
                        //deserialize the string
                        currentHospital = Helpers.JsonSerializerHelper.DeserializeObject<Hospital>(strCurrentHospital);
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

        public void getWards()
        {
            // All five lists and uniqueWardIDs are replaced on every call, so repeated calls do
            // not pile up entries.
            DueThisWeek = new List<WardsAuditDataType>();
            ReAuditDue = new List<WardsAuditDataType>();
            NotDueButAvailable = new List<WardsAuditDataType>();
            NonScheduled = new List<WardsAuditDataType>();
            Validation = new List<WardsAuditDataType>();

            uniqueWardIDs = new List<string>();

            DateCollection curDates = DataManager.Instance.getCountsCollectionFromCache<DateCollection>();
            //Overall counts
            CountsWardCollection CountsWardCollection = DataManager.Instance.getCountsCollectionFromCache<CountsWardCollection>();

            if (curDates.row != null)
            {
                foreach (row rowDate in curDates.row)
                {
                    // Every row overwrites both bounds, so the last row's week is the one used; a
                    // string that fails the exact parse leaves DateTime.MinValue.
                    DateTime.TryParseExact(rowDate.weekStartDate, pattern, null, System.Globalization.DateTimeStyles.None, out weekStartDate);
                    DateTime.TryParseExact(rowDate.weekEndDate, pattern, null, System.Globalization.DateTimeStyles.None, out weekEndDate);
                }
            }

            // Only count rows whose pkWardId belongs to the current hospital are processed.
            foreach (row rowWard in CountsWardCollection.row.Where(x=> currentHospital.Ward.Any(z => z.pkWardId == x.pkWardId)))
            {
                var EntrySlot = DataManager.Instance.GetWardEntrySlot(rowWard.pkWardId, false);
                var functionalCategoryId = EntrySlot.fkFunctionalRiskCategoryId;
                // SingleOrDefault throws if the hospital lists the same ward id twice. The entry
                // slot is stored on the hospital's own Ward object, so anything holding
                // currentHospital sees it.
                var ward = currentHospital.Ward.SingleOrDefault(x => x.pkWardId == rowWard.pkWardId);
                ward.EntrySlot = EntrySlot;
                
                // Wards the user cannot access at ward level add nothing to any list.
                if (DataManager.Instance.hasAccessTolLevel<Ward>(ward.pkWardId))
                {
                    foreach (AuditDetails auditDetails in rowWard.AuditDetails)
                    {
                        // Each audit detail goes into at most one list, and types outside the four
                        // handled cases are ignored. bComplete is declared in the Scheduled
                        // section but is in scope for the whole switch block, and every section
                        // assigns it before use.
                        switch ((AuditDetailsType)auditDetails.type)
                        {
                            case AuditDetailsType.Scheduled:
                                DateTime endDate;
                                // An end date that fails to parse becomes DateTime.MinValue;
                                // unless the week bounds are MinValue as well, that date falls
                                // outside the week and is handled by the pendingYear branch.
                                DateTime.TryParse(auditDetails.endDate, out endDate);
                                var bComplete = false;
                                // Both bounds are inclusive. Example: with a week running from the
                                // 1st to the 7th at midnight, an end date on the 7th at midnight
                                // is due this week, but one on the 7th at noon is not.
                                if (endDate >= weekStartDate && endDate <= weekEndDate)
                                {
                                    // A scheduled audit inside this week is listed only while
                                    // pendingWeek is true; outside the week it is listed as
                                    // available only while pendingYear is true.
                                    if (auditDetails.pendingWeek)
                                    {
                                        bComplete = DataManager.Instance.getWardReportsByWardID(rowWard.pkWardId, "audit", functionalCategoryId);
                                        DueThisWeek.Add(new WardsAuditDataType(endDate, bComplete, ward.wardName, ward, "audit"));
                                    }
                                }
                                else
                                {
                                    if (auditDetails.pendingYear)
                                    {
                                        bComplete = DataManager.Instance.getWardReportsByWardID(rowWard.pkWardId, "audit", functionalCategoryId);
                                        NotDueButAvailable.Add(new WardsAuditDataType(endDate, bComplete, ward.wardName, ward, "audit"));
                                    }
                                }
                                break;
                            case AuditDetailsType.NonScheduled:
                                bComplete = DataManager.Instance.getWardReportsByWardID(rowWard.pkWardId, "nonScheduled", functionalCategoryId);
                                DateTime.TryParse(auditDetails.endDate, out DateTime nssubmittedDate);
                                NonScheduled.Add(new WardsAuditDataType(nssubmittedDate, bComplete, ward.wardName, ward, "nonScheduled"));
                                break;
                            case AuditDetailsType.ReAudits:
                                // When the HideReaudits flag is set, continue moves on to the next
                                // audit detail, so no re-audit reaches the list.
                                if (DBConstants.AppFlags.Contains(DBConstants.eCAMAppFlags.HideReaudits))
                                {
                                    continue;
                                }
                                bComplete = DataManager.Instance.getWardReportsByWardID(rowWard.pkWardId, "reaudit", functionalCategoryId);
                                // Only the first re-audit per ward is kept; later ones for the
                                // same ward are skipped, after bComplete has already been queried
                                // for them.
                                if (ReAuditDue.SingleOrDefault(x => x.Ward.pkWardId == rowWard.pkWardId) != null)
                                {
                                    continue;
                                }
                                
                                DateTime.TryParse(auditDetails.endDate, out DateTime raendDate);

                                WardsAuditDataType warddatatype = new WardsAuditDataType(raendDate, bComplete, ward.wardName, ward, "reaudit");
                                
                                // SubmittedForDate is set only when submittedDate parses;
                                // otherwise it keeps its initial value.
                                if (DateTime.TryParse(auditDetails.submittedDate, out DateTime rasubmittedDate)) 
                                    warddatatype.SubmittedForDate = rasubmittedDate;
                                warddatatype.ForAudit = auditDetails.originalAuditType;
                                warddatatype.fkCompletedAuditId = auditDetails.fkCompletedAuditId;
                                ReAuditDue.Add(warddatatype);
                                uniqueWardIDs.Remove(rowWard.pkWardId);
                                break;
                            case AuditDetailsType.Validations:
                                bComplete = DataManager.Instance.getWardReportsByWardID(rowWard.pkWardId, "validation", functionalCategoryId);
                                // Validation entries carry new DateTime(), which is
                                // DateTime.MinValue, as their date; the submitted date goes into
                                // SubmittedForDate when it parses.
                                WardsAuditDataType warddatatype2 = new WardsAuditDataType(new DateTime(), bComplete, ward.wardName, ward, "validation");
                                if (DateTime.TryParse(auditDetails.submittedDate, out DateTime submittedDate)) warddatatype2.SubmittedForDate = submittedDate;
                                warddatatype2.fkCompletedAuditId = auditDetails.fkCompletedAuditId;
                                Validation.Add(warddatatype2);
                                break;
                        }
                    }
                }
            }


            // sort the lists alphabetically
            DueThisWeek.Sort((a, b) => a.AuditTitle.CompareTo(b.AuditTitle));
            // Like the DueThisWeek sort above, this compares AuditTitle with culture-sensitive
            // string.CompareTo; List.Sort is not stable, so entries with equal titles can come out
            // in any order.
            ReAuditDue.Sort((a, b) => a.AuditTitle.CompareTo(b.AuditTitle));
            NotDueButAvailable.Sort((a, b) => a.AuditTitle.CompareTo(b.AuditTitle));
            NonScheduled.Sort((a, b) => a.AuditTitle.CompareTo(b.AuditTitle));
            Validation.Sort((a, b) => a.AuditTitle.CompareTo(b.AuditTitle));
        }

        // Deprecated
        void addAuditToNonScheduledList(Ward[] WardArray, Ward curWard)
        {
            // Matches array entries whose wardCode equals the current ward's pkWardId and adds one
            // non-scheduled entry for each match, dated by submittedDate parsed with the exact
            // pattern; wards without an EntrySlot are skipped.
            foreach (Ward tempWard in WardArray)
            {
                if (tempWard.wardCode == curWard.pkWardId)
                {
                    if (curWard.EntrySlot != null)
                    {
                        var functioanalCategoryId = curWard.EntrySlot.fkFunctionalRiskCategoryId;
                        var completed = DataManager.Instance.getWardReportsByWardID(curWard.pkWardId, "nonScheduled", functioanalCategoryId);
                        DateTime.TryParseExact(tempWard.submittedDate, pattern, null, System.Globalization.DateTimeStyles.None, out DateTime date);
                        NonScheduled.Add(new WardsAuditDataType(date, completed, curWard.wardName, curWard, "nonScheduled"));
                    }
                }
            }
        }

        // Deprecated
        void addAuditToList(row[] RowArray, Ward curWard, AuditType Type)
        {
            // A null array adds nothing. Each matching row needs the ward to have an EntrySlot; if
            // it has none, or if reading it throws (the exception is logged), the row is skipped.
            if (RowArray == null)
            {
                return;
            }

            foreach (row tempWard in RowArray)
            {
                if ((Type == AuditType.Available && curWard.pkWardId == tempWard.pkWardId) || (Type == AuditType.ReAudit && curWard.pkWardId == tempWard.hierarchyId))
                {
                    int functionalRiskId = 0;

                    try
                    {
                        if (curWard.EntrySlot == null)
                            continue;

                        functionalRiskId = curWard.EntrySlot.fkFunctionalRiskCategoryId;
                    }
                    catch (Exception ex)
                    {
                        DataManager.Instance.saveErrorLog(ex.Message + " " + ex.StackTrace);
                        continue;
                    }

                    // For ReAudit, the assignment copies hierarchyId into the row's pkWardId and
                    // uses that value as the key, so the later report lookups that pass
                    // tempWard.pkWardId query with the hierarchy id for these rows.
                    string strWardID = (Type == AuditType.Available) ?
                        curWard.pkWardId : tempWard.pkWardId = tempWard.hierarchyId;


                    //should eliminate the duplicate wards that are added from the counts[] where the count actually has
                    //an available audit with a lower ward id than a reaudit due
                    if (!uniqueWardIDs.Exists(x => x == strWardID))
                    {
                        uniqueWardIDs.Add(strWardID);

                        DateTime.TryParse(tempWard.endDate, out DateTime endDate);

                        bool bComplete = false;
                        // Text for the "(Due ...)" suffix; with a custom format string, '/' stands
                        // for the current culture's date separator.
                        var strendDate = String.Format("{0:dd/MM/yyyy}", endDate);
                        if (Type == AuditType.Available)
                        {
                            if (endDate >= weekStartDate && endDate <= weekEndDate)
                            {
                                // pendingWeek and pendingYear are strings here, and both null and
                                // "0" mean nothing is pending.
                                if (tempWard.pendingWeek != null && tempWard.pendingWeek != "0")
                                {
                                    bComplete = DataManager.Instance.getWardReportsByWardID(tempWard.pkWardId, "audit", functionalRiskId);
                                    DueThisWeek.Add(new WardsAuditDataType(endDate, bComplete, curWard.wardName, curWard, "audit"));
                                }
                            }
                            else
                            {
                                if (tempWard.pendingYear != null && tempWard.pendingYear != "0")
                                {
                                    bComplete = DataManager.Instance.getWardReportsByWardID(tempWard.pkWardId, "audit", functionalRiskId);
                                    NotDueButAvailable.Add(new WardsAuditDataType(endDate, bComplete, curWard.wardName + "  (Due " + strendDate + ")", curWard, "audit"));
                                }
                            }
                        }
                        else if (Type == AuditType.ReAudit)
                        {
                            bComplete = DataManager.Instance.getWardReportsByWardID(tempWard.pkWardId, "reaudit", functionalRiskId);
                            if (ReAuditDue.SingleOrDefault(x => x.Ward.pkWardId == strWardID) != null)
                            {
                                continue;
                            }
                            ReAuditDue.Add(new WardsAuditDataType(endDate, bComplete, curWard.wardName + "  (Due " + strendDate + ")", curWard, "reaudit"));
                            // Removing the id after a re-audit is added lets a later row for the
                            // same ward pass the uniqueWardIDs check again; the ReAuditDue lookup
                            // above still blocks a second re-audit for that ward.
                            uniqueWardIDs.Remove(strWardID);
                        }

                        //can get counts for validation using a ward whose functional risk category has changed
                        //so get most up to date ward to perform the count on (not used for anything else)
                        var slot = DataManager.Instance.GetWardEntrySlot(curWard.pkWardId, true);
                        var validationWard = DataManager.Instance.DeepCopy(curWard) as Ward;
                        validationWard.EntrySlot = slot;

                        // The completion check still uses functionalRiskId from the ward's current
                        // EntrySlot; the refreshed slot is only carried by the copied Ward stored
                        // in the entry.
                        bComplete = DataManager.Instance.getWardReportsByWardID(tempWard.pkWardId, "validation", functionalRiskId);
                        Validation.Add(new WardsAuditDataType(endDate, bComplete, validationWard.wardName, validationWard, "validation"));
                    }
                }
            }
        }

        public bool setHeaderPath()
        {
            if (currentHospital == null)
                return false;

            DataManager.Instance.mCache.headerParams[1] = DataManager.Instance.mCache.BoardName;
            if (SectionName != null)
            {
                // With a section, the slot reads as the hospital followed by the section; for
                // example, HospitalName "North" and SectionName "Theatres" give "North >
                // Theatres". Slot 4 is cleared, and slots 0, 2 and 5 onward are left as they were.
                DataManager.Instance.mCache.headerParams[3] = currentHospital.HospitalName + " > " + SectionName;
            }
            else
            {
                DataManager.Instance.mCache.headerParams[3] = currentHospital.HospitalName;
            }
            DataManager.Instance.mCache.headerParams[4] = "";

            return true;
        }

        public override void setDrillDownPath()
        {
            // Sets or replaces the Section and Hospital levels, removing Section when SectionName
            // is null, and removes the Ward, Area and Room levels, so the shared drill-down ends
            // at this hospital. currentHospital must be set, since its HospitalName is read on
            // every path.
            if (SectionName != null)
            {
                if (DataManager.Instance.mCache.CurrentDrillDown.ContainsKey("Section"))
                {
                    DataManager.Instance.mCache.CurrentDrillDown["Section"] = SectionName;
                }
                else
                {
                    DataManager.Instance.mCache.CurrentDrillDown.Add("Section", SectionName);
                }
            }
            else
            {
                if (DataManager.Instance.mCache.CurrentDrillDown.ContainsKey("Section"))
                {
                    DataManager.Instance.mCache.CurrentDrillDown.Remove("Section");
                }
            }

            if (DataManager.Instance.mCache.CurrentDrillDown.ContainsKey("Hospital"))
            {
                DataManager.Instance.mCache.CurrentDrillDown["Hospital"] = currentHospital.HospitalName;
            }
            else
            {
                DataManager.Instance.mCache.CurrentDrillDown.Add("Hospital", currentHospital.HospitalName);
            }

            if (DataManager.Instance.mCache.CurrentDrillDown.ContainsKey("Ward"))
            {
                DataManager.Instance.mCache.CurrentDrillDown.Remove("Ward");
            }

            if (DataManager.Instance.mCache.CurrentDrillDown.ContainsKey("Area"))
            {
                DataManager.Instance.mCache.CurrentDrillDown.Remove("Area");
            }

            if (DataManager.Instance.mCache.CurrentDrillDown.ContainsKey("Room"))
            {
                DataManager.Instance.mCache.CurrentDrillDown.Remove("Room");
            }
        }
    }
}
