/*
 * WardsAuditDataType carries one ward's audit entry for a list: due date, completion flag, title,
 * audit type, slot and submission details, plus a copy of the ward made through DataManager.
 * WardsData is a flat record of strings joining ward, area, question, likelihood, severity and
 * default-action fields.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;

namespace ZenlaTro.Core
{
    public class WardsAuditDataType
    {
        public DateTime DueDate;
        public bool WardCompleted;
        public string AuditTitle;
        public Ward Ward;
        public string AuditType;
        public int SectionId { get; set; }

        public bool isInfoElement { get; set; }


        public int SlotId;
        public DateTime SubmittedForDate { get; set; }
        public string ForAudit { get; set; }
        public string fkCompletedAuditId { get; set; }


        /// <summary>
        /// Only these five values are set here. SectionId, SlotId, SubmittedForDate, ForAudit,
        /// fkCompletedAuditId and isInfoElement keep their defaults (0, DateTime.MinValue, null,
        /// false) until the caller sets them.
        /// </summary>
        public WardsAuditDataType(DateTime inputDueDate, bool inputWardCompleted, string inputAuditTitle, Ward inputWard, string inputAuditType)
        {
            DueDate = inputDueDate;
            WardCompleted = inputWardCompleted;
            AuditTitle = inputAuditTitle;

            // The ward goes through DataManager.DeepCopy instead of being stored as passed. The
            // as-cast leaves Ward null if the returned object is not a Ward.
            Ward = DataManager.Instance.DeepCopy(inputWard) as Ward;
            AuditType = inputAuditType;
        }


    }

    public class WardsData
    {
        public string fkWardTypeId { get; set; }
        public string pkWardId { get; set; }
        public string wardName { get; set; }
        public string areaName { get; set; }
        public string fkAreaTypeId { get; set; }
        public string pkWardAreaId { get; set; }
        public string roomCode { get; set; }

        public string AreaQuestion { get; set; }
        public string active { get; set; }

        public string likelihood { get; set; }
        public string severity { get; set; }

        public string ActionTitle { get; set; }
        public string dueIn { get; set; }
        public string fkActionTypeId { get; set; }
        public string pkDefaultActionId { get; set; }
    }
}
