/*
 * Records one audited area of a ward for a slot and audit type, and totals its question scores.
 * Room answers arrive as JSON in QuestionareDataJSON and become RoomQuestionnaireParams on the
 * first read of WardAreaData; getAreaScores then sums six total and actual category pairs across
 * those rooms.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ZenlaTro.Core
{
	public class AreaAudited
    {
		private List<RoomQuestionnaireParams> _WardAreaData;

		/// <summary>
		/// Deserializes lazily and caches the list. Empty JSON gives null. If parsing fails, the
		/// error is logged and null is returned, so the next read tries again.
		/// </summary>
		public List<RoomQuestionnaireParams> WardAreaData {
			get {
				if (_WardAreaData == null && !string.IsNullOrEmpty(QuestionareDataJSON))
				{
					try
					{
						_WardAreaData = JsonConvert.DeserializeObject<List<RoomQuestionnaireParams>>(QuestionareDataJSON);
					}
					catch (Exception ex)
					{
						DataManager.Instance.saveErrorLog(ex.Message + " " + ex.StackTrace);
						DataManager.Instance.ReportInsights(ex);
					}
				}
				return _WardAreaData;
			}

		}
		public int SlotId { get; set; }
        public string WardAreaDataJSON { get; set; }

		public string AreaName { get; set; }

        public string WardAreaID { get; set; }

		public int fkWardAreaFunctionalRiskCategoryId { get; set; }

		public string WardID { get; set; }

		public string QuestionareDataJSON { get; set; }

		public string AmbulanceReg { get; set; }
		public string SkippedReason { get; set; }
		public string DueDate { get; set; }
		public string AuditType { get; set; }

        public bool bSkiped { get; set; }
		public bool IsIncomplete { get; set; }

		public string AuditDate { get; set; }

		public AreaAudited()
		{

		}
        /// <summary>
        /// Copies inputs unchanged apart from DueDate. QuestionareDataJSON, IsIncomplete and
        /// AuditDate are left unset, so WardAreaData stays null until the JSON is assigned.
        /// </summary>
        public AreaAudited(string WardAreaDataJSON, int SlotId, string inputWardId, string inputWardAreaID, bool inputSkipped, string inputAmbulance, 
            string inputSkippedReason, DateTime inputDueDate, string inputAreaName, string inputAuditType)
        {
           
			this.WardAreaDataJSON = WardAreaDataJSON;
			this.SlotId = SlotId;
			WardAreaID = inputWardAreaID;
			WardID = inputWardId;
			bSkiped = inputSkipped;
			AmbulanceReg = inputAmbulance;
			SkippedReason = inputSkippedReason;
			// Formats the date as eight digits with no separators: day, then month, then
			// four-digit year.
			DueDate = string.Format("{0:ddMMyyyy}", inputDueDate);
			AreaName = inputAreaName;
			AuditType = inputAuditType;
		
        }

		/// <summary>
		/// Sums each category's total and actual across all rooms and returns the sums as
		/// current-culture strings. For example, two rooms with domestic totals 10 and 5 give
		/// DomesticTotal "15".
		/// </summary>
		public void getAreaScores(out string DomesticTotal, out string DomesticActual,
			out string EstatesTotal, out string EstatesActual,
			out string NursingTotal, out string NursingActual,
			out string EnvironmentalTotal, out string EnvironmentalActual,
			out string PortersTotal, out string PortersActual,
			out string BedsTotal, out string BedsActual
			)
		{
			double pDomesticTotal = 0;
			double pDomesticActual = 0;
			double pEstatesTotal = 0;
			double pEstatesActual = 0;
			double pNursingTotal = 0;
			double pNursingActual = 0;
			double pEnvironmentalTotal = 0;
			double pEnvironmentalActual = 0;
			double pPortersTotal = 0;
			double pPortersActual = 0;
			double pBedsTotal = 0;
			double pBedsActual = 0;

			// If WardAreaData is null, the loop throws, the catch swallows it and every output is
			// "0". An exception part-way through keeps the sums gathered so far.
			try
			{
				foreach (RoomQuestionnaireParams cur in WardAreaData)
				{
					pDomesticActual += cur.getDomesticActualScore();
					pDomesticTotal += cur.getDomesticTotalScore();
					pEstatesTotal += cur.getEstatesTotalScore();
					pEstatesActual += cur.getEstatesActualScore();
					pNursingTotal += cur.getNursingTotalScore();
					pNursingActual += cur.getNursingActualScore();
					pEnvironmentalTotal += cur.getEnvironmentalTotalScore();
					pEnvironmentalActual += cur.getEnvironmentalActualScore();
					pPortersTotal += cur.getPortersTotalScore();
					pPortersActual += cur.getPortersActualScore();
					pBedsTotal += cur.getBedsTotalScore();
					pBedsActual += cur.getBedsActualScore();
				}
			}
			catch (Exception ex)
			{
			}

			DomesticTotal = pDomesticTotal.ToString();
			DomesticActual = pDomesticActual.ToString();
			EstatesTotal = pEstatesTotal.ToString();
			EstatesActual = pEstatesActual.ToString();
			NursingTotal = pNursingTotal.ToString();
			NursingActual = pNursingActual.ToString();
			EnvironmentalTotal = pEnvironmentalTotal.ToString();
			EnvironmentalActual = pEnvironmentalActual.ToString();
			PortersTotal = pPortersTotal.ToString();
			PortersActual = pPortersActual.ToString();
			BedsTotal = pBedsTotal.ToString();
			BedsActual = pBedsActual.ToString();
		}
    }
}
