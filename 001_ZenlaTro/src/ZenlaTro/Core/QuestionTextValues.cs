/*
 * Collects, for one question, a text list and an action-id list for each of six staff groups
 * (domestic, estates, nursing, environmental, porters, beds), two height values per group, the
 * question's identity and per-group flags, and references to its room scores and questionnaire
 * parameters. The constructor creates all twelve lists empty so callers can add to them straight
 * away. Dispose sets the strings and lists to null but leaves the integers, HasAdvisoryComments,
 * RoomScores and _QuestionParams as they are.
 */
using System.Collections.Generic;

namespace ZenlaTro.Core
{
    public class QuestionTextValues : System.IDisposable
    {
        /// <summary>
        /// Nothing here ties a group's two lists together, so any code that reads them by a shared
        /// index must add to both in step.
        /// </summary>
        public List<string> lstDomesticTextValues;
        public List<string> lstDomesticActionIDValues;
        public List<string> lstEstatesTextValues;
        public List<string> lstEstatesActionIDValues;
        public List<string> lstNursingTextValues;
        public List<string> lstNursingActionIDValues;
        public List<string> lstEnvironmentalTextValues;
        public List<string> lstEnvironmentalActionIDValues;
        public List<string> lstPortersTextValues;
        public List<string> lstPortersActionIDValues;
        public List<string> lstBedsTextValues;
        public List<string> lstBedsActionIDValues;

        /// <summary>
        /// Heights are plain integers that stay 0 until a caller sets them; no link to list sizes
        /// is enforced here.
        /// </summary>
        public int DomesticHeight { get; set; }
        public int DomesticTableHeight { get; set; }

        public int EstatesHeight { get; set; }
        public int EstatesTableHeight { get; set; }

        public int NursingHeight { get; set; }
        public int NursingTableHeight { get; set; }

        public int EnvironmentalHeight { get; set; }
        public int EnvironmentalTableHeight { get; set; }

        public int PortersHeight { get; set; }
        public int PortersTableHeight { get; set; }

        public int BedsHeight { get; set; }
        public int BedsTableHeight { get; set; }

        public string QuestionName { get; set; }
        public string QuestionDescription { get; set; }
        public string pkElementId { get; set; }
        public string VersionID { get; set; }
        public int Active { get; set; }
        /// <summary>
        /// These flags are ints, whereas Element's matching properties return the strings "0" or
        /// "1".
        /// </summary>
        public int IsDomestic { get; set; }
        public int IsEstates { get; set; }
        public int IsNursing { get; set; }
        public int IsEnvironmental { get; set; }
        public int IsPorters { get; set; }
        public int IsBeds { get; set; }
        public bool HasAdvisoryComments { get; set; }
        public RoomScoresParams RoomScores { get; set; }
        public RoomQuestionnaireParams _QuestionParams { get; set; }

        /// <summary>
        /// All twelve lists start empty rather than null, so Add works without checks until Dispose
        /// runs.
        /// </summary>
        public QuestionTextValues()
        {
            lstDomesticTextValues = new List<string>();
            lstDomesticActionIDValues = new List<string>();

            lstEstatesTextValues = new List<string>();
            lstEstatesActionIDValues = new List<string>();

            lstNursingTextValues = new List<string>();
            lstNursingActionIDValues = new List<string>();

            lstEnvironmentalTextValues = new List<string>();
            lstEnvironmentalActionIDValues = new List<string>();

            lstPortersTextValues = new List<string>();
            lstPortersActionIDValues = new List<string>();

            lstBedsTextValues = new List<string>();
            lstBedsActionIDValues = new List<string>();
        }

        /// <summary>
        /// After this, adding to any list throws NullReferenceException; RoomScores and
        /// _QuestionParams are neither disposed nor cleared.
        /// </summary>
        public void Dispose()
        {
            VersionID = pkElementId = QuestionDescription = QuestionName = null;
            lstDomesticTextValues = null;
            lstDomesticActionIDValues = null;

            lstEstatesTextValues = null;
            lstEstatesActionIDValues = null;

            lstNursingTextValues = null;
            lstNursingActionIDValues = null;

            lstEnvironmentalTextValues = null;
            lstEnvironmentalActionIDValues = null;

            lstPortersTextValues = null;
            lstPortersActionIDValues = null;

            lstBedsTextValues = null;
            lstBedsActionIDValues = null;
        }
    }
}
