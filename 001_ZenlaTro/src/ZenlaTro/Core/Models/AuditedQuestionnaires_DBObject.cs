/*
 * Flat data holder that pairs ward, ward area and slot ids with a risk category id and the bSkiped
 * integer. It also holds audit type, area and date as text, and questionnaire data as JSON.
 */
namespace ZenlaTro.Core.Models
{
    public class AuditedQuestionnaires_DBObject
    {
        public string WardId { get; set; }

        public string WardAreaID { get; set; }

        public int SlotId { get; set; }

        public int fkWardAreaFunctionalRiskCategoryId { get; set; }

        public int bSkiped { get; set; }

        public string AmbulanceReg { get; set; }

        public string SkippedReason { get; set; }

        public string AuditType { get; set; }

        public string AreaName { get; set; }

        public string AuditDate { get; set; }
        public string QuestionareDataJSON { get; set; }
    }
}
