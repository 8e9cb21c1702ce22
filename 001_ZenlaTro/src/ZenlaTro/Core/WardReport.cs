/*
 * Collects one ward audit's report: auditor, date, time, role, scores, image names, sign-off
 * values, and ward, section, questionnaire and user ids. The full constructor copies its arguments
 * and pulls names and comments from fixed positions in the sign-off list. The parameterless
 * constructor leaves every property at its default.
 */
using System.Collections.Generic;

namespace ZenlaTro.Core
{
    public class WardReport
    {
        public List<string> ImagesNames { get; set; }
        public string AuditorName { get; set; }
        public string AuditDate { get; set; }
        public string AuditTime { get; set; }
        public string Role { get; set; }
        public double[] Scores { get; set; }
        public List<string> SignOffParams { get; set; }
        /// <summary>
        /// Neither constructor sets this; like noncompletionComments it keeps its default until
        /// assigned.
        /// </summary>
        public int InvironmentalScore { get; set; }
        public string NameSignOffUser1 { get; set; }
        public string NameSignOffUser2 { get; set; }
        public string NameSignOffUser3 { get; set; }
        public string NamePeer { get; set; }
        public string NamePublic { get; set; }
        public string GeneralComments { get; set; }
        public string kWardId { get; set; }
        public string fkSectionId { get; set; }
        public string wardType { get; set; }
        public string auditType { get; set; }
        public string questionnaireId { get; set; }
        public string pkUserId { get; set; }
        public string isComplete { get; set; }
        public string completedWardID { get; set; }
        public int SlotId { get; set; }
        public string noncompletionComments { get; set; }

        public WardReport()
        {
        }

        public WardReport(List<string> inputImages, string inputAuditorName, string inputAuditDate, string inputAuditTime,
                          string inputRole, double[] inputScores, List<string> inputSignOffParams, string inputWardID, string inputSectionId,
                          string inputWardType, string inputAuditType, string inputQuestionnaireID, string inputUserID, string inputIsComplete,
                          string inputCompleteWardID, int fkFunctionalRiskCategoryId)
        {
            ImagesNames = inputImages;
            AuditorName = inputAuditorName;
            AuditDate = inputAuditDate;
            AuditTime = inputAuditTime;
            Role = inputRole;
            Scores = inputScores;
            SignOffParams = inputSignOffParams;

            // inputSignOffParams must hold at least 12 entries or this throws
            // ArgumentOutOfRangeException. Entries 4 to 6 fill the three sign-off user names, 9
            // the general comments, and 10 and 11 the peer and public names. They are read once,
            // so later edits to the list do not change these properties.
            NameSignOffUser1 = inputSignOffParams[4];
            NameSignOffUser2 = inputSignOffParams[5];
            NameSignOffUser3 = inputSignOffParams[6];
            NamePeer = inputSignOffParams[10];
            NamePublic = inputSignOffParams[11];
            GeneralComments = inputSignOffParams[9];

            kWardId = inputWardID;
            fkSectionId = inputSectionId;
            wardType = inputWardType;
            auditType = inputAuditType;
            questionnaireId = inputQuestionnaireID;
            pkUserId = inputUserID;
            isComplete = inputIsComplete;
            // The functional risk category id argument is stored as SlotId.
            SlotId = fkFunctionalRiskCategoryId;
            if (inputCompleteWardID != null)
                completedWardID = inputCompleteWardID;
        }
    }
}
