/*
 * Decodes a compressed ward area into view-model state, then turns each of its elements into a
 * display row of action lists and precomputed heights. It also reads and deletes advisory comment
 * records and saves or restores incomplete audit cell data as JSON. Most methods share the same
 * state: curWardArea, the numeric string curWardID, and a slot taken from curWard's entry slot
 * when curWard is set, otherwise from SlotId. SetupData must succeed before any other call,
 * because most methods dereference curWardArea and parse its pkWardAreaId without checking.
 */
using ZenlaTro.Core.Helpers;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Linq;
using ZenlaTro.Core.Models.Evidence;
using Newtonsoft.Json;

namespace ZenlaTro.Core
{
    public class RoomQuestionnaireViewModel : BaseViewModel
    {
        /// <summary>
        /// Filled by LoadQuestionnaireValuesToList. Each non-null item is disposed in Dispose.
        /// </summary>
        public List<QuestionTextValues> lstQuestions;
        /// <summary>
        /// Fixed base height for a section. GetQuestionnaireValues adds it to that section's table
        /// height; every section uses 80.
        /// </summary>
        private const int facilitiesCellBase = 80;
        private const int estatesCellBase = 80;
        private const int nursingCellBase = 80;
        private const int environmentalCellBase = 80;
        private const int portersCellBase = 80;
        private const int bedsCellBase = 80;
        private const string pattern = "yyyy-MM-dd'T'HH:mm:ss";
        /// <summary>
        /// Set by SetupData from the decompressed JSON and disposed in Dispose.
        /// </summary>
        public WardArea curWardArea { get; set; }
        public Ward curWard { get; set; }
        public string curWardID { get; set; }
        public int curAreaIndex { get; set; }
        public DateTime dueDate { get; set; }
        public string AuditType { get; set; }
        /// <summary>
        /// Slot used to match advisory comments and incomplete audits only when curWard is null.
        /// </summary>
        public int SlotId { get; set; }
        public int DomainId { get; set; }
        public bool IsAuditSavedNoSubmited { get; set; }

        /// <summary>
        /// Returns false when the input is null, when it decompresses to null or empty text, or
        /// when any exception occurs. An exception is reported to insights and also written to the
        /// error log. It returns true once deserialization completes without throwing.
        /// </summary>
        public bool SetupData(byte[] curWardAreaCompressed)
        {
            try
            {
                if (curWardAreaCompressed != null)
                {
                    string curJson = DecompressByteArray(curWardAreaCompressed);
                    if (!string.IsNullOrEmpty(curJson))
                    {
                        curWardArea = JsonSerializerHelper.DeserializeObject<WardArea>(curJson);
                    }
                    else
                        return false;
                }
                else
                    return false;
            }
            catch (System.Exception e)
            {
                DataManager.Instance.ReportInsights(e);
                DataManager.Instance.saveErrorLog(e.Message + " " + e.StackTrace);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Clears the two strings, disposes the area and each non-null question, then drops the
        /// references so later calls see null.
        /// </summary>
        public override void Dispose()
        {
            curWardID = AuditType = null;
            if (curWardArea != null)
                curWardArea.Dispose();
            curWardArea = null;

            if (lstQuestions != null)
            {
                foreach (QuestionTextValues item in lstQuestions)
                {
                    if (item != null)
                        item.Dispose();
                }
            }
            lstQuestions = null;
        }

        /// <summary>
        /// Builds one QuestionTextValues per AreaElement in order. Each row's HasAdvisoryComments
        /// comes from a separate store query through GetComplimentaryComments. A non-numeric
        /// pkElementId throws out of this method, since the parse is not guarded.
        /// </summary>
        public List<QuestionTextValues> GetQuestionnaireValues()
        {
            var lstQuestionnaire = new List<QuestionTextValues>();
            foreach (AreaElement curItem in curWardArea.AreaElements)
            {
                var newQuestionItem = new QuestionTextValues();
                newQuestionItem.QuestionName = curItem.Element.ElementTitle;
                newQuestionItem.QuestionDescription = curItem.Element.ElementDescription;
                newQuestionItem.Active = Convert.ToInt32(curItem.Active);
                newQuestionItem.HasAdvisoryComments = (GetComplimentaryComments(int.Parse(curItem.Element.pkElementId)).Any());
                int curDomestic = Convert.ToInt32(curItem.Element.IsDomestic);
                int curEstate = Convert.ToInt32(curItem.Element.IsEstates);
                int curNursing = Convert.ToInt32(curItem.Element.IsNursing);
                int curEnvironment = Convert.ToInt32(curItem.Element.IsEnvironmental);
                int curPorters = Convert.ToInt32(curItem.Element.IsPorters);
                int curBeds = Convert.ToInt32(curItem.Element.IsBeds);
                newQuestionItem.IsDomestic = curDomestic;
                newQuestionItem.IsEstates = curEstate;
                newQuestionItem.IsNursing = curNursing;
                newQuestionItem.IsEnvironmental = curEnvironment;
                newQuestionItem.IsPorters = curPorters;
                newQuestionItem.IsBeds = curBeds;
                newQuestionItem.pkElementId = curItem.Element.pkElementId;
                newQuestionItem.VersionID = curItem.Element.pkVersionId;
                newQuestionItem.RoomScores = new RoomScoresParams(curItem.Likelihood, curItem.Severity);

                // Action type IDs "1" to "6" route each action into one of six text and ID list
                // pairs. Any other type ID is ignored. Title and ID are added together, so each
                // pair stays index-aligned.
                foreach (var curAction in curItem.Element.Action)
                {
                    if (curAction.fkActionTypeId.Equals("1"))
                    {
                        newQuestionItem.lstDomesticTextValues.Add(curAction.ActionTitle);
                        newQuestionItem.lstDomesticActionIDValues.Add(curAction.pkDefaultActionId);
                    }
                    else if (curAction.fkActionTypeId.Equals("2"))
                    {
                        newQuestionItem.lstEstatesTextValues.Add(curAction.ActionTitle);
                        newQuestionItem.lstEstatesActionIDValues.Add(curAction.pkDefaultActionId);
                    }
                    else if (curAction.fkActionTypeId.Equals("3"))
                    {
                        newQuestionItem.lstNursingTextValues.Add(curAction.ActionTitle);
                        newQuestionItem.lstNursingActionIDValues.Add(curAction.pkDefaultActionId);
                    }
                    else if (curAction.fkActionTypeId.Equals("4"))
                    {
                        newQuestionItem.lstEnvironmentalTextValues.Add(curAction.ActionTitle);
                        newQuestionItem.lstEnvironmentalActionIDValues.Add(curAction.pkDefaultActionId);
                    }
                    else if (curAction.fkActionTypeId.Equals("5"))
                    {
                        newQuestionItem.lstPortersTextValues.Add(curAction.ActionTitle);
                        newQuestionItem.lstPortersActionIDValues.Add(curAction.pkDefaultActionId);
                    }
                    else if (curAction.fkActionTypeId.Equals("6"))
                    {
                        newQuestionItem.lstBedsTextValues.Add(curAction.ActionTitle);
                        newQuestionItem.lstBedsActionIDValues.Add(curAction.pkDefaultActionId);
                    }
                }

                // Rows needed to lay the actions out three per row.
                int domesticRowCount = getRowCount(newQuestionItem.lstDomesticTextValues.Count, 3);
                int estateRowCount = getRowCount(newQuestionItem.lstEstatesTextValues.Count, 3);
                int nursingRowCount = getRowCount(newQuestionItem.lstNursingTextValues.Count, 3);
                int environmentalRowCount = getRowCount(newQuestionItem.lstEnvironmentalTextValues.Count, 3);
                int portersRowCount = getRowCount(newQuestionItem.lstPortersTextValues.Count, 3);
                int bedsRowCount = getRowCount(newQuestionItem.lstBedsTextValues.Count, 3);

                // Every section except estates gets at least two rows, even when it has no
                // actions. estateRowCount gets no minimum here.
                if (domesticRowCount < 2)
                    domesticRowCount = 2;
                if (nursingRowCount < 2)
                    nursingRowCount = 2;
                if (environmentalRowCount < 2)
                    environmentalRowCount = 2;
                if (bedsRowCount < 2)
                    bedsRowCount = 2;
                if (portersRowCount < 2)
                    portersRowCount = 2;

                // Each row is 60 high. For example, 4 domestic actions give 2 rows and a height of
                // 120. Estates is recomputed with two columns and no minimum, so 0 estates actions
                // give 0 and 3 give 2 rows, which is 120.
                newQuestionItem.DomesticTableHeight = domesticRowCount * 60;
                newQuestionItem.EstatesTableHeight = getRowCount(newQuestionItem.lstEstatesTextValues.Count, 2) * 60;
                newQuestionItem.NursingTableHeight = nursingRowCount * 60;
                newQuestionItem.EnvironmentalTableHeight = environmentalRowCount * 60;
                newQuestionItem.PortersTableHeight = portersRowCount * 60;
                newQuestionItem.BedsTableHeight = bedsRowCount * 60;

                // Adds the base to each table height. For example, the 4-action domestic case
                // gives 80 + 120 = 200, and an empty estates section gives 80.
                newQuestionItem.DomesticHeight = facilitiesCellBase + newQuestionItem.DomesticTableHeight;
                newQuestionItem.EstatesHeight = estatesCellBase + newQuestionItem.EstatesTableHeight;
                newQuestionItem.NursingHeight = nursingCellBase + newQuestionItem.NursingTableHeight;
                newQuestionItem.EnvironmentalHeight = environmentalCellBase + newQuestionItem.EnvironmentalTableHeight;
                newQuestionItem.PortersHeight = portersCellBase + newQuestionItem.PortersTableHeight;
                newQuestionItem.BedsHeight = bedsCellBase + newQuestionItem.BedsTableHeight;
                lstQuestionnaire.Add(newQuestionItem);
            }

            return lstQuestionnaire;
        }

        /// <summary>
        /// Replaces lstQuestions without disposing the previous items.
        /// </summary>
        public void LoadQuestionnaireValuesToList()
        {
            lstQuestions = GetQuestionnaireValues();
        }

        /// <summary>
        /// Counts full rows of size columns, plus one for a trailing partial row, which is ceiling
        /// division. For example, 7 items in 3 columns close rows at items 3 and 6, and 1 item is
        /// left at the end, giving 3. A count of 0 returns 0.
        /// </summary>
        int getRowCount(int TotalCount, int columns)
        {
            int tempCount = 0, rowCount = 0;
            for (int i = 0; i < TotalCount; i++)
            {
                tempCount = tempCount + 1;
                if (tempCount == columns)
                {
                    rowCount = rowCount + 1;
                    tempCount = 0;
                }

                // Checked only on the last item, so a leftover partial row is counted once.
                if (i == TotalCount - 1 && tempCount > 0 && tempCount < columns)
                    rowCount = rowCount + 1;
            }

            return rowCount;
        }

        /// <summary>
        /// Sets the header path.
        /// </summary>
        public void setHeaderPath()
        {
            // Header slot 5 shows "roomCode - areaName". curWardArea must be set, since it is not
            // checked here.
            DataManager.Instance.mCache.headerParams[5] = curWardArea.roomCode + " - " + curWardArea.areaName;
        }

        /// <summary>
        /// Stores the room label under the "Room" key, overwriting or adding it. With no area
        /// loaded, the drill-down is left unchanged.
        /// </summary>
        public override void setDrillDownPath()
        {
            if (curWardArea == null)
                return;

            if (DataManager.Instance.mCache.CurrentDrillDown.ContainsKey("Room"))
                DataManager.Instance.mCache.CurrentDrillDown["Room"] = curWardArea.roomCode + " - " + curWardArea.areaName;
            else
                DataManager.Instance.mCache.CurrentDrillDown.Add("Room", curWardArea.roomCode + " - " + curWardArea.areaName);
        }

        public IEnumerable<ImageEvidence> GetImageEvidence()
        {
            return DataManager.Instance.GetImageEvidenceItems();
        }

        public void SaveEvidenceImage(ImageEvidence theImage)
        {
            // Wraps the single image in an array for the batch save.
            DataManager.Instance.SaveImageEvindeceItems(new ImageEvidence[] { theImage });
        }

        public void DeleteEvidenceWithId(Guid Id)
        {
            DataManager.Instance.DeleteEvidenceWithId(Id);
        }

        public void SaveComplimentaryComments(ComplimentaryComments item)
        {
            // The item is saved with locking requested.
            var configs = new ItemSaveConfigs() { ShouldLock = true };
            DataManager.Instance.mDBManager.SaveItem<ComplimentaryComments, Guid>(item, configs, true);
        }

        /// <summary>
        /// Deletes every advisory comment for one element in the current slot, ward and area. Parse
        /// or lookup failures are only written to the error log and are not rethrown.
        /// </summary>
        public void ClearAdvisoryCommentsForQestion(string pkElementId)
        {
            int TheSlotId;
            try
            {
                // Same slot rule as the other methods: curWard's entry slot category when a ward
                // is set, otherwise SlotId.
                TheSlotId = (curWard != null) ? curWard.EntrySlot.fkFunctionalRiskCategoryId : this.SlotId;

                // The IDs are parsed inside the predicate, so invalid ward, area or element
                // strings fail only when the query runs.
                var theComments = DataManager.Instance.mDBManager.GetItemsWhere<ComplimentaryComments, Guid>(x => x.SlotId == TheSlotId && x.WardId == int.Parse(curWardID) && x.AreaId == int.Parse(curWardArea.pkWardAreaId) && x.pkElementId == int.Parse(pkElementId));

                if (theComments != null && theComments.Any())
                {
                    DataManager.Instance.mDBManager.DeleteItems<ComplimentaryComments, Guid>(theComments);
                }
            }
            catch (Exception e)
            {
                DataManager.Instance.saveErrorLog(e.Message + e.StackTrace);
            }


        }

        /// <summary>
        /// Deletes all advisory comments for the current slot, ward and area across every element.
        /// Unlike the per-question version, exceptions propagate to the caller.
        /// </summary>
        public void ClearAdvisoryCommentsForArea()
        {
            int TheSlotId = (curWard != null) ? curWard.EntrySlot.fkFunctionalRiskCategoryId : this.SlotId;

            var theComments = DataManager.Instance.mDBManager.GetItemsWhere<ComplimentaryComments, Guid>(x => x.SlotId == TheSlotId && x.WardId == int.Parse(curWardID) && x.AreaId == int.Parse(curWardArea.pkWardAreaId));

            if (theComments != null && theComments.Any())
            {
                DataManager.Instance.mDBManager.DeleteItems<ComplimentaryComments, Guid>(theComments);
            }

        }

        public void DeleteComplimentaryComments(Guid Id)
        {
            DataManager.Instance.mDBManager.Delete<ComplimentaryComments>(Id);
        }

        /// <summary>
        /// Fetches the full comment set and filters it with a deferred Where, so matching happens
        /// when the result is enumerated. Ward and area IDs are parsed at call time, so bad IDs
        /// throw immediately.
        /// </summary>
        public IEnumerable<ComplimentaryComments> GetComplimentaryComments(int pkElementId)
        {
            int TheSlotId = (curWard != null) ? curWard.EntrySlot.fkFunctionalRiskCategoryId : this.SlotId;
            int WardId = int.Parse(curWardID);
            int AreaId = int.Parse(curWardArea.pkWardAreaId);

            return DataManager.Instance.mDBManager.GetItems<ComplimentaryComments, Guid>().Where(x => x.WardId == WardId && x.AreaId == AreaId && x.SlotId == TheSlotId && x.pkElementId == pkElementId);
        }


        /// <summary>
        /// Serializes the given cell data, or the cached mCellsData when none is passed. It stores
        /// the JSON with the slot, ward area, ward, domain and audit type, and returns the
        /// manager's save result.
        /// </summary>
        public bool SaveAuditIncomplete(System.Collections.Generic.List<RoomQuestionnaireParams> cellsData = null)
        {
            DataManager theManager = DataManager.Instance;


            string json = (cellsData == null) ? JsonConvert.SerializeObject(theManager.mCache.mCellsData) : JsonConvert.SerializeObject(cellsData);

            if (string.IsNullOrEmpty(json))
                return false;

            // The slot chosen here must match the one used by LoadCellDataFromIncompleteAudit, or
            // the saved record will not be found later.
            int TheSlotId = (curWard != null) ? curWard.EntrySlot.fkFunctionalRiskCategoryId : this.SlotId;

            int TheWardAreaId = int.Parse(curWardArea.pkWardAreaId);

            int TheWardId = int.Parse(curWardID);

            var theAreaAuditedIncomplete = new Models.AreaAuditedIncomplete()
            {
                SlotId = TheSlotId,
                WardAreaID = TheWardAreaId,
                WardID = TheWardId,
                DomainId = this.DomainId,
                AuditType = this.AuditType,
                QuestionnaireParamsJSON = json
            };

            var result = theManager.SaveAreaAuditedIncompleteItem(theAreaAuditedIncomplete);

            return result;
        }

        /// <summary>
        /// Restores cell data saved by SaveAuditIncomplete for the same ward, audit type, slot and
        /// area. SingleOrDefault throws if more than one stored record matches.
        /// </summary>
        public System.Collections.Generic.List<RoomQuestionnaireParams> LoadCellDataFromIncompleteAudit()
        {
            int TheWardId = int.Parse(curWardID);
            int TheWardAreaId = int.Parse(curWardArea.pkWardAreaId);
            int TheSlotId = (curWard != null) ? curWard.EntrySlot.fkFunctionalRiskCategoryId : this.SlotId;

            var aAreaAuditedIncomplete = DataManager.Instance.GetAreaAuditedIncompleteItems().SingleOrDefault(x => x.WardID == TheWardId && x.AuditType == AuditType && x.SlotId == TheSlotId && x.WardAreaID == TheWardAreaId);
            if (aAreaAuditedIncomplete != null)
            {
                var JsonDeserialized = JsonConvert.DeserializeObject<System.Collections.Generic.List<RoomQuestionnaireParams>>(aAreaAuditedIncomplete.QuestionnaireParamsJSON);
                // Replacing the cache means a later SaveAuditIncomplete with no argument writes
                // this restored data back.
                DataManager.Instance.mCache.mCellsData = JsonDeserialized;

                return JsonDeserialized;
            }

            // When no record matches, it returns a new empty list and leaves the cached cell data
            // untouched.
            return new System.Collections.Generic.List<RoomQuestionnaireParams>();
        }
    }
}
