/*
 * Represents one failed checklist item, written as an Action XML element with its default action
 * ID, title, and group number taken from Answer.ActionType cast to int.
 */
using System;
using System.Xml.Serialization;

namespace ZenlaTro.Core
{
	[XmlRoot("Action")]
	public class AnswerAction
	{
		public AnswerAction()
		{

		}

		public AnswerAction(string inputActionID, string inputActionTitle, string inputComments, string inputImage, Answer.ActionType type)
		{
			this.pkDefaultActionId = inputActionID;
			this.actionTitle = inputActionTitle;
			this.actionType = (int)type;

			// Comments are appended with no separator, so title "Floor" with comments "dirty"
			// gives "Floordirty".
			if (inputComments != null && inputComments.Length > 0)
			{
				actionTitle += inputComments;
			}

			if (inputImage != null && inputImage.Length > 0)
			{
				image = inputImage;
			}
		}

		[XmlAttribute("pkDefaultActionId")]
		public string pkDefaultActionId { get; set; }

		[XmlAttribute("actionTitle")]
		public string actionTitle { get; set; }

		[XmlAttribute("actionType")]
		public int actionType { get; set; }

		[XmlAttribute("image")]
		public string image { get; set; }
	}
}
