using System;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics;
using Newtonsoft.Json;

namespace ZenlaTro.Core
{
    /// <summary>
    /// Offline SQLite storage for raw service payloads, audited areas, ward reports, image evidence
    /// and debug logs.
    /// </summary>
    public interface IDatabaseManager
    {
        // Functions
        void saveDataByType(Byte[] input, DBConstants.SOAP_REQ inputType, string index = null);
        /// <summary>
        /// Failed re-audits are kept as a string, unlike saveDataByType, which stores bytes.
        /// </summary>
        void saveDataFailedReaudit(string input, string index);
        /// <summary>
        /// Clears every row of the given request type, so saving fresh data of that type is usually
        /// paired with this call.
        /// </summary>
        void deleteTableByType(DBConstants.SOAP_REQ inputType);
        List<RawData> getDataByType(DBConstants.SOAP_REQ inputType);
        List<RawData> getWardByID(string wardID);
        Models.FailedWard getFailedWardByWardID(string WardID);
        int getWardsRowCount();
        void checkDatabaseForUpdate();
        /// <summary>
        /// Rebuilds the database indexes.
        /// </summary>
        void Reindex();
        void DeleteTableData<T>();


        /// <summary>
        /// Areas are keyed by ward area, audit type and SlotId, so the same area can hold separate
        /// results per slot.
        /// </summary>
        bool saveAuditedArea(AreaAudited input);
        List<AreaAudited> getAuditedAreaForWardID(string WardID, string AuditType, int SlotId);
        AreaAudited getAuditedRoomForWardAreaID(string WardAreaID, string AuditType, int SlotId);
        /// <summary>
        /// Returns the reason an area was skipped in the given slot.
        /// </summary>
        string getSkippedReasonForWardAreaID(string inputWardArea, int SlotId);
        int getNumberOfAuditedAreasForWardID(string WardID, string AuditType, int SlotId);
        List<AreaAudited> getAllAuditedAreas();

        // Item Incomplete Areas
        Models.AreaAuditedIncomplete[] GetAreaAuditedIncompleteItems();

        /// <summary>
        /// Incomplete items are stored apart from finished AreaAudited rows so partly done audits
        /// can be resumed.
        /// </summary>
        bool SaveAreaAuditedIncompleteItem(Models.AreaAuditedIncomplete Item);

        bool DeleteIncompleteAuditWithId(string Id);


        /// <summary>
        /// A report is keyed by ward, audit type and SlotId; DomainId defaults to 0 when not given.
        /// </summary>
        bool saveWardReport(string curWardID, string AuditType, int SlotId, string curReport, int DomainId = 0);
        WardReport getWardReportByIDandDate(string WardID, string AuditType, int SlotId);
        List<string> getWardReportsByWardID(string WardID, string AuditType, int SlotId);
        List<WardReport> getAllAuditedWards();
        /// <summary>
        /// Pass the same DomainId used when saving; the default of 0 only matches reports saved
        /// with that default.
        /// </summary>
        void deleteWardsByIDandAuditType(string WardID, string AuditType, int SlotId, int DomainId = 0);

        /// <summary>
        /// Deletes one questionnaire within a ward, audit type, slot and domain.
        /// </summary>
        void deleteQuestionnare(string WardID, string QuestionnaireId, string AuditType, int SlotId, int DomainId);

        void deleteAllFailedReaudits();

        /// <summary>
        /// Ward ids of the audits waiting to be synchronised.
        /// </summary>
        List<SyncData> getAllAuditedWardID();
        List<SyncData> getAllAuditedWardAreaID();

        // Debug Failed
        bool saveFailedAudit(string Date, string XML);

        /// <summary>
        /// Failed audits are kept as a date string and their XML for debugging.
        /// </summary>
        List<DBMetaData> getFailedAudits();

        void deleteAllFailedAudits();

        // Debug Error Log
        void saveErrorLog(string Date, string Error);

        /// <summary>
        /// Error logs share the DBMetaData shape with failed audits.
        /// </summary>
        List<DBMetaData> getErrorLogs();

        void deleteAllErrorLogs();

        /// <summary>
        /// Saves the ward items and checks if they're not null, and removes existing items if and only if the incoming array has content. Returns true if op success
        /// </summary>
        /// <param name="Items"></param>
        /// <returns></returns>
        bool SaveHospitalItems(Hospital[] Items);

        /// <summary>
        /// Gets all of the current <see cref="Hospital"/> objects from DB
        /// </summary>
        /// <returns></returns>
        Hospital[] GetHospitalItems();

        /// <summary>
        /// Gets all of the current <see cref="Models.Evidence.ImageEvidence"/> objects from DB, can return null if none.
        /// </summary>
        /// <returns></returns>
        System.Collections.Generic.IEnumerable<Models.Evidence.ImageEvidence> GetImageEvidenceItems();

        /// <summary>
        /// Saves all of the current <see cref="IEnumerable{Models.Evidence.ImageEvidence}"/> objects from DB
        /// </summary>
        /// <returns></returns>
        bool SaveImageEvindeceItems(System.Collections.Generic.IEnumerable<Models.Evidence.ImageEvidence> Items);

        /// <summary>
        /// Deletes the evidence item with the selected id
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        bool DeleteEvidenceWithId(Guid Id);

        /// <summary>
        /// Gets the specific <see cref="Models.Evidence.ImageEvidence"/> object with the given Id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        Models.Evidence.ImageEvidence GetImageEvidence(Guid id);
    }
}
