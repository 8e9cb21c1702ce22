/*
 * Builds the XML-serializable record for one audited ward area from an AreaAudited. The
 * constructor copies identifiers and returns early for skipped areas. Otherwise it copies twelve
 * group scores, the audit times, and one Answer per enabled non-domain questionnaire row. Failures
 * while reading the times or building answers are reported through DataManager, logged, and
 * recorded in HasErrors rather than thrown. When HideTitles is set, RemoveTiles clears element and
 * action titles after the answers are built.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;


namespace ZenlaTro.Core
{
	[XmlRoot("WardArea")]
	public class WardAreaAsnwered
	{
		/// <summary>
		/// Needed by XmlSerializer; leaves every property null or zero and HasErrors false.
		/// </summary>
		public WardAreaAsnwered()
		{

		}

		public WardAreaAsnwered(AreaAudited inputAreaAudited, bool HideTitles)
		{
			HasErrors = false;

			pkWardAreaId = inputAreaAudited.WardAreaID;
			areaName = inputAreaAudited.AreaName;
			// bool.ToString gives "True" or "False", and lowering yields the "true" or "false"
			// form that XML booleans use.
			skipped = inputAreaAudited.bSkiped.ToString().ToLower();

			pkWardId = inputAreaAudited.WardID;
			pkSlotId = inputAreaAudited.SlotId;
			AuditType = inputAreaAudited.AuditType;
			fkWardAreaFunctionalRiskCategoryId = inputAreaAudited.fkWardAreaFunctionalRiskCategoryId;
			// A skipped area keeps only identifiers, skipped and skipReason. Scores, times and
			// Answer stay null, so no Answer elements are written.
			if (inputAreaAudited.bSkiped)
			{
				skipReason = inputAreaAudited.SkippedReason;
				return;
			}

			{

				string tmpdomesticMaxScore, tmpdomesticActualScore, tmpestatesMaxScore, tmpestatesActualScore, tmpnursingMaxScore,
					tmpnursingActualScore, tmpenvironmentalMaxScore, tmpenvironmentalActualScore, tmpportersMaxScore, tmpportersActualScore,
					tmpbedsMaxScore, tmpbedsActualScore;

				inputAreaAudited.getAreaScores(out tmpdomesticMaxScore, out tmpdomesticActualScore, out tmpestatesMaxScore, out tmpestatesActualScore, out tmpnursingMaxScore, out tmpnursingActualScore, out tmpenvironmentalMaxScore, out tmpenvironmentalActualScore, out tmpportersActualScore, out tmpportersMaxScore, out tmpbedsActualScore, out tmpbedsMaxScore);

				this.estatesActualScore = tmpestatesActualScore;
				this.estatesMaxScore = tmpestatesMaxScore;
				this.domesticActualScore = tmpdomesticActualScore;
				this.domesticMaxScore = tmpdomesticMaxScore;
				this.nursingActualScore = tmpnursingActualScore;
				this.nursingMaxScore = tmpnursingMaxScore;
				this.environmentalActualScore = tmpenvironmentalActualScore;
				this.environmentalMaxScore = tmpenvironmentalMaxScore;
				this.portersActualScore = tmpportersActualScore;
				this.portersMaxScore = tmpportersMaxScore;
				this.bedsActualScore = tmpbedsActualScore;
				this.bedsMaxScore = tmpbedsMaxScore;

			}

			if (inputAreaAudited.AmbulanceReg != null && inputAreaAudited.AmbulanceReg.Length > 0)
			{
				this.registrationNo = inputAreaAudited.AmbulanceReg;
			}

			List<Answer> outArr = new List<Answer>();

			try
			{
                // First throws when no non-domain row exists, and the catch then leaves both times
                // null. The end time is read first, so a failure there also leaves the start time
                // unset.
                auditEndTime = inputAreaAudited.WardAreaData.Where(x => !x.IsDomainData).First().auditEndTime.ToString("yyyy-MM-dd'T'HH:mm:ss");
				auditStartTime = inputAreaAudited.WardAreaData.Where(x => !x.IsDomainData).First().auditStartTime.ToString("yyyy-MM-dd'T'HH:mm:ss");
			}
			catch (Exception ex)
			{
                DataManager.Instance.ReportInsights(ex);
				DataManager.Instance.saveErrorLog(string.Format("Error at WardAreaAsnwered for AreaName={0}, Audit Type={1}, WardAreadId={2} , WardId={3}", inputAreaAudited.AreaName, inputAreaAudited.AuditType, inputAreaAudited.WardAreaID, inputAreaAudited.WardID));
				this.HasErrors = true;

			}

			try
			{
				// An exception from any Answer constructor ends the loop. Because outArr is
				// assigned below, answers built before the failure are still kept.
				foreach (RoomQuestionnaireParams rp in inputAreaAudited.WardAreaData.Where(x => !x.IsDomainData))
				{
					if (rp.bEnabledCell)
					{
						// Answer parses pkWardId and pkWardAreaId as integers, so non-numeric
						// values end up in this catch.
						outArr.Add(new Answer(rp, this.pkSlotId, this.pkWardId, this.pkWardAreaId));
					}
				}
			}
			catch (Exception ex)
			{
                DataManager.Instance.ReportInsights(ex);
				DataManager.Instance.saveErrorLog(string.Format("Error at WardAreaAsnwered for AreaName={0}, Audit Type={1}, WardAreadId={2} , WardId={3}", inputAreaAudited.AreaName, inputAreaAudited.AuditType, inputAreaAudited.WardAreaID, inputAreaAudited.WardID));
				this.HasErrors = true;
			}

			this.Answer = outArr.ToArray();
			// Runs after Answer is assigned because RemoveTiles walks this.Answer.
			if (HideTitles)
				this.RemoveTiles();
		}


		/// <summary>
		/// Sets titles to null so XmlSerializer omits those attributes; entries in AnswerImages
		/// keep their actionTitle. Errors here are logged with message and stack trace but not sent
		/// to ReportInsights.
		/// </summary>
		void RemoveTiles()
		{
			try
			{
				if (this.Answer != null)
				{
					foreach (Answer ans in this.Answer)
					{
						ans.elementTitle = null;

						if (ans.Actions != null)
						{
							foreach (AnswerAction ac in ans.Actions)
							{
								ac.actionTitle = null;
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				DataManager.Instance.saveErrorLog(ex.Message + ex.StackTrace);
			}
		}

		/// <summary>
		/// Public fields rather than properties; XmlSerializer writes both the same way.
		/// </summary>
		[XmlAttribute("estatesActualScore")]
		public string estatesActualScore;
		[XmlAttribute("estatesMaxScore")]
		public string estatesMaxScore;
		[XmlAttribute("domesticActualScore")]
		public string domesticActualScore;
		[XmlAttribute("domesticMaxScore")]
		public string domesticMaxScore;


		/// <summary>
		/// Kept out of the XML. pkWardId and pkSlotId are passed to each Answer to find its
		/// complimentary comments.
		/// </summary>
		[XmlIgnore]
		public string pkWardId { get; set; }
		[XmlIgnore]
		public int pkSlotId { get; set; }
		[XmlIgnore]
		public string AuditType { get; set; }

		[XmlAttribute("pkWardAreaId")]
		public string pkWardAreaId { get; set; }
		/// <summary>
		/// Written under the attribute name fkFunctionalRiskCategoryId, which differs from the
		/// property name.
		/// </summary>
		[XmlAttribute("fkFunctionalRiskCategoryId")]
		public int fkWardAreaFunctionalRiskCategoryId { get; set; }
		[XmlAttribute("areaName")]
		public string areaName { get; set; }
		[XmlAttribute("skipped")]
		public string skipped { get; set; }
		[XmlAttribute("skipReason")]
		public string skipReason { get; set; }
		[XmlAttribute("registrationNo")]
		public string registrationNo { get; set; }

		[XmlAttribute("nursingActualScore")]
		public string nursingActualScore { get; set; }
		[XmlAttribute("nursingMaxScore")]
		public string nursingMaxScore { get; set; }
		[XmlAttribute("environmentalActualScore")]
		public string environmentalActualScore { get; set; }
		[XmlAttribute("environmentalMaxScore")]
		public string environmentalMaxScore { get; set; }
		[XmlAttribute("portersActualScore")]
		public string portersActualScore { get; set; }
		[XmlAttribute("portersMaxScore")]
		public string portersMaxScore { get; set; }

		[XmlAttribute("bedsActualScore")]
		public string bedsActualScore { get; set; }
		[XmlAttribute("bedsMaxScore")]
		public string bedsMaxScore { get; set; }
		[XmlAttribute("auditStartTime")]
		public string auditStartTime { get; set; }
		[XmlAttribute("auditEndTime")]
		public string auditEndTime { get; set; }
		[XmlElement("Answer")]
		public Answer[] Answer { get; set; }

		/// <summary>
		/// Not serialized. It is set to true by either catch in the constructor, so callers can
		/// tell partial data from complete data.
		/// </summary>
		[XmlIgnore]
		public bool HasErrors { get; set; }
	}
}
