/*
 * Turns one questionnaire element's parameters into an Answer object whose properties map to XML
 * attributes and child elements. The constructor first formats six group scores as strings. Then,
 * for each group whose section is expanded, it overrides the score with "0", copies the group
 * comment and adds one AnswerAction per checked checkbox. Image evidence is loaded once from
 * DataManager and matched by GUID, and a group's images attach only to its last checked checkbox,
 * found by indexOfLastFailedCheckbox. Complimentary comments are read from the database by slot,
 * element, area and ward. Actions and AnswerImages are assigned as arrays at the end.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using ZenlaTro.Core.Models.Evidence;
using Newtonsoft.Json;
using ZenlaTro.Core;
using Newtonsoft.Json.Serialization;

namespace ZenlaTro.Core
{
    [XmlRoot("Answer")]
	public class Answer
	{
		/// <summary>
		/// Cast to int for the actionType XML attribute. Values run from 1 in declaration order, so
		/// Estate is 2 and Beds is 6, and reordering or inserting members changes the numbers
		/// written out.
		/// </summary>
		public enum ActionType
		{
			Domestic = 1,
			Estate,
			Nursing,
			Enviromentsal,
			Porters,
			Beds
		}

		/// <summary>
		/// Needed by XmlSerializer for deserialization. Only the other constructor fills Actions
		/// and AnswerImages, so here they stay null until deserialization sets them.
		/// </summary>
		public Answer()
		{

		}

		public Answer(RoomQuestionnaireParams curParams, int SlotId, string pkWardId, string pkWardAreaId)
		{
			IImageConversion converter = (IImageConversion)ServiceContainer.Resolve(typeof(IImageConversion));

			if (curParams.bEnabledCell)
			{
				this.active = "1";
			}
			else
			{
				this.active = "0";
			}

			this.actionsCompleted = curParams.IsActionsCompleted ? "1" : "0";


			this.pkElementId = curParams.pkElementId;
			this.pkVersionId = curParams.VersionID;
			this.elementTitle = curParams.strTitle;
			// Every group's actual score is read with the same true argument and formatted by
			// double.ToString, which follows the current culture's number format.
			double domesticScore = curParams.getDomesticActualScore(true);
			double estatesScore = curParams.getEstatesActualScore(true);
			double nursingScore = curParams.getNursingActualScore(true);
			double environmentalScore = curParams.getEnvironmentalActualScore(true);
			double portersScore = curParams.getPortersActualScore(true);
			double bedsScore = curParams.getBedsActualScore(true);


			double weight = curParams.getElementWeight();

			this.elementWeight = weight.ToString();

			this.domestic = domesticScore.ToString();

			// A flag value of 1 replaces the score with the sentinel "-999", and any other value
			// keeps the number. The expanded-section blocks below run later and overwrite this, so
			// a group that is both flagged and expanded ends as "0". The same applies to every
			// group.
			if (curParams.IsDomestic == 1)
			{
				this.domestic = "-999";
			}

			this.estates = estatesScore.ToString();

			if (curParams.IsEstates == 1)
			{
				this.estates = "-999";
			}

			this.nursing = nursingScore.ToString();

			if (curParams.IsNursing == 1)
			{
				this.nursing = "-999";
			}

			this.environmental = environmentalScore.ToString();

			if (curParams.IsEnvironmental == 1)
			{
				this.environmental = "-999";
			}

			this.porters = portersScore.ToString();

			if (curParams.IsPorters == 1)
			{
				this.porters = "-999";
			}

			this.beds = bedsScore.ToString();

			if (curParams.IsBeds == 1)
			{
				this.beds = "-999";
			}




			// Fetched once and shared by every group's image lookup below. Each lookup uses
			// SingleOrDefault, which throws if two evidence items share an Id.
			IEnumerable<ImageEvidence> outArr = DataManager.Instance.GetImageEvidenceItems();

			List<AnswerAction> ActionList = new List<AnswerAction>();
			List<AnswerImage> AnswerImageList = new List<AnswerImage>();

			// int.Parse throws FormatException on a non-numeric ward or area ID, and no Answer is
			// produced. Inside WardAreaAsnwered this is caught by its answer loop.
			int WardId = int.Parse(pkWardId);
			int AreaId = int.Parse(pkWardAreaId);
			// The query runs lazily, and both Any and the foreach below enumerate it. pkElementId
			// is parsed inside the lambda only for rows whose SlotId matches, so a non-numeric
			// pkElementId throws only once such a row exists.
			var ComplementryComments = DataManager.Instance.mDBManager.GetItems<ComplimentaryComments, Guid>().Where(x => x.SlotId == SlotId && x.pkElementId == int.Parse(pkElementId) && x.AreaId == AreaId && x.WardId == WardId);
			// When no rows match, ComplimentaryComments stays null and XmlSerializer writes no
			// AdvisoryComment elements.
			if (ComplementryComments.Any())
			{
				List<ComplimentaryCommentXML> ListComments = new List<ComplimentaryCommentXML>();
				foreach (var item in ComplementryComments)
				{
					ListComments.Add(new ComplimentaryCommentXML(item));
				}


				this.ComplimentaryComments = ListComments.ToArray();
			}

			// Each true entry in btnCheckBoxes becomes a failed item. pkDefaultActionId and
			// CheckBoxesNames are read at the same position, so both must be at least as long as
			// btnCheckBoxes or indexing throws.
			if (curParams.bDomesticExpanted)
			{
				// The group comment attribute is set only for a non-empty comment; otherwise it
				// stays null and is left out of the XML.
				if (!String.IsNullOrEmpty(curParams.strDomesticComments))
				{
					domesticComments = curParams.strDomesticComments;
				}

                //No domestic score - I can't see the point in introducing a new level here when that may be the job of the manager response.
				domestic = "0";

				int i = 0;
				// Example: checkboxes [false, true, false, true] give 3, so the domestic images
				// are attached once, under the fourth checkbox's action ID and name.
				int indexOfLastFailedItem = indexOfLastFailedCheckbox(curParams.mDomesticData.btnCheckBoxes);
				foreach (bool boolItem in curParams.mDomesticData.btnCheckBoxes)
				{
					if (boolItem)
					{
						ActionList.Add(new AnswerAction(curParams.mDomesticData.pkDefaultActionId[i], curParams.mDomesticData.CheckBoxesNames[i], null, null, ActionType.Domestic));

						// Images are added only while processing the last checked item. If no
						// checkbox is checked the outer branch never runs, so the fallback index 0
						// adds nothing.
						if (indexOfLastFailedItem == i && curParams.imgDomestic != null && curParams.imgDomestic.Any())
						{
							foreach (string item in curParams.imgDomestic)
							{
								Guid tmpGuid = new Guid();
								// Strings that are not GUIDs, IDs with no matching evidence and
								// evidence with empty Data are skipped without error.
								if (Guid.TryParse(item, out tmpGuid))
								{
									var matchedImage = outArr.SingleOrDefault(x => x.Id == tmpGuid);

									if (matchedImage != null && !String.IsNullOrEmpty(matchedImage.Data))
									{
										// The evidence Data is passed as the image, and the image
										// name is empty. The comments argument is null here and in
										// every other group.
										AnswerImage item2 = new AnswerImage(curParams.mDomesticData.pkDefaultActionId[i], curParams.mDomesticData.CheckBoxesNames[i], null, matchedImage.Data, "", ActionType.Domestic);
										AnswerImageList.Add(item2);
									}
								}
							}
						}

					}

					i++;
				}
			}

			// Estates differs from the other groups in two ways: no group comment attribute is
			// set, and the first estates comment is appended to every failed action title. An empty
			// strEstatesComments gives an empty comment.
			if (curParams.bEstatesExpanted)
			{
				//No estates score - I can't see the point in introducing a new level here when that may be the job of the manager response.
				estates = "0";

				int i = 0;
				int indexOfLastFailedItem = indexOfLastFailedCheckbox(curParams.mEstatesData.btnCheckBoxes);
				foreach (bool boolItem in curParams.mEstatesData.btnCheckBoxes)
				{

					if (boolItem)
					{
						// This yields the same value for every checked item. When the comments
						// collection is empty, ?? turns null into an empty string, and
						// AnswerAction then leaves the title unchanged.
						string tmpstrComments = curParams.strEstatesComments.FirstOrDefault() ?? String.Empty;

						ActionList.Add(new AnswerAction(curParams.mEstatesData.pkDefaultActionId[i], curParams.mEstatesData.CheckBoxesNames[i], tmpstrComments, null, ActionType.Estate));

						if (indexOfLastFailedItem == i && curParams.imgEstates != null && curParams.imgEstates.Any())
						{
							foreach (string item in curParams.imgEstates)
							{
								Guid tmpGuid = new Guid();
								if (Guid.TryParse(item, out tmpGuid))
								{
									var matchedImage = outArr.SingleOrDefault(x => x.Id == tmpGuid);

									if (matchedImage != null && !String.IsNullOrEmpty(matchedImage.Data))
									{
										AnswerImage item2 = new AnswerImage(curParams.mEstatesData.pkDefaultActionId[i], curParams.mEstatesData.CheckBoxesNames[i], null, matchedImage.Data, "", ActionType.Estate);
										AnswerImageList.Add(item2);
									}
								}
							}
						}

					}

					i++;
				}
			}

			// Nursing, environmental, porters and beds repeat the domestic steps with their own
			// data, image list and ActionType, so a change to one block usually needs the same
			// change in the others.
			if (curParams.bNursingExpanted)
			{
				if (!String.IsNullOrEmpty(curParams.strNursingComments))
				{
					nursingComments = curParams.strNursingComments;
				}

				//No nursing score - I can't see the point in introducing a new level here when that may be the job of the manager response.
				nursing = "0";

				int i = 0;
				int indexOfLastFailedItem = indexOfLastFailedCheckbox(curParams.mNursingData.btnCheckBoxes);
				foreach (bool boolItem in curParams.mNursingData.btnCheckBoxes)
				{

					if (boolItem)
					{
						ActionList.Add(new AnswerAction(curParams.mNursingData.pkDefaultActionId[i], curParams.mNursingData.CheckBoxesNames[i], null, null, ActionType.Nursing));

						if (indexOfLastFailedItem == i && curParams.imgNursing != null && curParams.imgNursing.Any())
						{
							foreach (string item in curParams.imgNursing)
							{
								Guid tmpGuid = new Guid();
								if (Guid.TryParse(item, out tmpGuid))
								{
									var matchedImage = outArr.SingleOrDefault(x => x.Id == tmpGuid);

									if (matchedImage != null && !String.IsNullOrEmpty(matchedImage.Data))
									{
										AnswerImage item2 = new AnswerImage(curParams.mNursingData.pkDefaultActionId[i], curParams.mNursingData.CheckBoxesNames[i], null, matchedImage.Data, "", ActionType.Nursing);
										AnswerImageList.Add(item2);
									}
								}
							}
						}
					}
					i++;
				}
			}

			if (curParams.bEnvironmentalExpanted)
			{
				if (!String.IsNullOrEmpty(curParams.strEnvironmentalComments))
				{
					environmentalComments = curParams.strEnvironmentalComments;
				}

				//No E&E score - I can't see the point in introducing a new level here when that may be the job of the manager response.
				environmental = "0";

				int i = 0;
				int indexOfLastFailedItem = indexOfLastFailedCheckbox(curParams.mEnvironmentalData.btnCheckBoxes);
				foreach (bool boolItem in curParams.mEnvironmentalData.btnCheckBoxes)
				{

					if (boolItem)
					{
						// Enviromentsal is the enum member as spelled and serializes as 4.
						ActionList.Add(new AnswerAction(curParams.mEnvironmentalData.pkDefaultActionId[i], curParams.mEnvironmentalData.CheckBoxesNames[i], null, null, ActionType.Enviromentsal));

						if (indexOfLastFailedItem == i && curParams.imgEnvironmental != null && curParams.imgEnvironmental.Any())
						{
							foreach (string item in curParams.imgEnvironmental)
							{
								Guid tmpGuid = new Guid();
								if (Guid.TryParse(item, out tmpGuid))
								{
									var matchedImage = outArr.SingleOrDefault(x => x.Id == tmpGuid);

									if (matchedImage != null && !String.IsNullOrEmpty(matchedImage.Data))
									{
										AnswerImage item2 = new AnswerImage(curParams.mEnvironmentalData.pkDefaultActionId[i], curParams.mEnvironmentalData.CheckBoxesNames[i], null, matchedImage.Data, "", ActionType.Enviromentsal);
										AnswerImageList.Add(item2);
									}
								}
							}
						}
					}
					i++;
				}
			}

			if (curParams.bPortersExpanted)
			{
				if (!String.IsNullOrEmpty(curParams.strPortersComments))
				{
					portersComments = curParams.strPortersComments;
				}

				//No porters score - I can't see the point in introducing a new level here when that may be the job of the manager response.
				porters = "0";

				int i = 0;
				int indexOfLastFailedItem = indexOfLastFailedCheckbox(curParams.mPortersData.btnCheckBoxes);
				foreach (bool boolItem in curParams.mPortersData.btnCheckBoxes)
				{

					if (boolItem)
					{
						ActionList.Add(new AnswerAction(curParams.mPortersData.pkDefaultActionId[i], curParams.mPortersData.CheckBoxesNames[i], null, null, ActionType.Porters));

						if (indexOfLastFailedItem == i && curParams.imgPorters != null && curParams.imgPorters.Any())
						{
							foreach (string item in curParams.imgPorters)
							{
								Guid tmpGuid = new Guid();
								if (Guid.TryParse(item, out tmpGuid))
								{
									var matchedImage = outArr.SingleOrDefault(x => x.Id == tmpGuid);

									if (matchedImage != null && !String.IsNullOrEmpty(matchedImage.Data))
									{
										AnswerImage item2 = new AnswerImage(curParams.mPortersData.pkDefaultActionId[i], curParams.mPortersData.CheckBoxesNames[i], null, matchedImage.Data, "", ActionType.Porters);
										AnswerImageList.Add(item2);
									}
								}
							}
						}
					}
					i++;
				}
			}

			if (curParams.bBedsExpanted)
			{
				if (!String.IsNullOrEmpty(curParams.strBedsComments))
				{
					bedsComments = curParams.strBedsComments;

				}

				//No beds score - I can't see the point in introducing a new level here when that may be the job of the manager response.
				beds = "0";

				int i = 0;
				int indexOfLastFailedItem = indexOfLastFailedCheckbox(curParams.mBedsData.btnCheckBoxes);
				foreach (bool boolItem in curParams.mBedsData.btnCheckBoxes)
				{

					if (boolItem)
					{
						ActionList.Add(new AnswerAction(curParams.mBedsData.pkDefaultActionId[i], curParams.mBedsData.CheckBoxesNames[i], null, null, ActionType.Beds));
						if (indexOfLastFailedItem == i && curParams.imgBeds != null && curParams.imgBeds.Any())
						{
							foreach (string item in curParams.imgBeds)
							{
								Guid tmpGuid = new Guid();
								if (Guid.TryParse(item, out tmpGuid))
								{
									var matchedImage = outArr.SingleOrDefault(x => x.Id == tmpGuid);

									if (matchedImage != null && !String.IsNullOrEmpty(matchedImage.Data))
									{
										AnswerImage item2 = new AnswerImage(curParams.mBedsData.pkDefaultActionId[i], curParams.mBedsData.CheckBoxesNames[i], null, matchedImage.Data, "", ActionType.Beds);
										AnswerImageList.Add(item2);
									}
								}
							}
						}
					}
					i++;
				}
			}

			// After this constructor both arrays are non-null, though possibly empty. Actions
			// follow group order (domestic, estates, nursing, environmental, porters, beds) and
			// checkbox order within each group.
			AnswerImages = AnswerImageList.ToArray();
			Actions = ActionList.ToArray();
		}

		/// <summary>
		/// Returns the highest index holding true. An empty list, or one with no true entries, also
		/// returns 0, the same result as when only the first entry is true.
		/// </summary>
		int indexOfLastFailedCheckbox(List<Boolean> input)
		{
			int indexOfLastFailedItem = 0;
			for (int i = 0; i < input.Count; i++)
			{
				if (input[i])
				{
					indexOfLastFailedItem = i;
				}
			}
			return indexOfLastFailedItem;
		}

		/// <summary>
		/// Null comment attributes are omitted by XmlSerializer. The constructor sets domestic,
		/// nursing, environmental, porters and beds comments, but never estatesComments.
		/// </summary>
		[XmlAttribute("domesticComments")]
		public string domesticComments { get; set; }
		[XmlAttribute("estatesComments")]
		public string estatesComments { get; set; }
		[XmlAttribute("nursingComments")]
		public string nursingComments { get; set; }
		[XmlAttribute("environmentalComments")]
		public string environmentalComments { get; set; }
		[XmlAttribute("portersComments")]
		public string portersComments { get; set; }
		[XmlAttribute("bedsComments")]
		public string bedsComments { get; set; }

		[XmlAttribute("active")]
		public string active { get; set; }

        [XmlAttribute("actionsCompleted")]
        public string actionsCompleted { get; set; }

        [XmlAttribute("pkElementId")]
		public string pkElementId { get; set; }
		[XmlAttribute("pkVersionId")]
		public string pkVersionId { get; set; }
		[XmlAttribute("elementTitle")]
		public string elementTitle { get; set; }
		[XmlAttribute("elementWeight")]
		public string elementWeight { get; set; }
		/// <summary>
		/// Each score attribute holds the formatted actual score, "-999" for a flagged group, or
		/// "0" for an expanded one.
		/// </summary>
		[XmlAttribute("domestic")]
		public string domestic { get; set; }
		[XmlAttribute("estates")]
		public string estates { get; set; }
		[XmlAttribute("nursing")]
		public string nursing { get; set; }
		[XmlAttribute("environmental")]
		public string environmental { get; set; }
		[XmlAttribute("porters")]
		public string porters { get; set; }
		[XmlAttribute("beds")]
		public string beds { get; set; }
		/// <summary>
		/// XmlElement on an array writes each item as a sibling Action element directly inside
		/// Answer, with no wrapping element.
		/// </summary>
		[XmlElement("Action")]
		public AnswerAction[] Actions { get; set; }

		/// <summary>
		/// Each item is written as an Image element. This element name, not AnswerImage's XmlRoot,
		/// decides the tag when nested here.
		/// </summary>
		[XmlElement("Image")]
		public AnswerImage[] AnswerImages { get; set; }


		//This might be the only element here that has REALLY NEW data. Others are just old data in a slightly different format;
		[XmlElement("AdvisoryComment")]
		public ComplimentaryCommentXML[] ComplimentaryComments { get; set; }


	}
}
