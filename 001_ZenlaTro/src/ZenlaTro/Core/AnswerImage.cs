/*
 * Holds one image attached to a checklist action. The action ID, title, group number and image
 * data become XML attributes, while the image name is kept in memory only.
 */
using System.Xml.Serialization;

namespace ZenlaTro.Core
{
	[XmlRoot("DomesticImage")]
	public class AnswerImage
	{
		public AnswerImage()
		{

		}

		public AnswerImage(string inputActionID, string inputActionTitle, string inputComments, string inputImage, string inputImageName, Answer.ActionType type)
		{
			this.pkDefaultActionId = inputActionID;
			this.actionTitle = inputActionTitle;
			this.actionType = (int)type;

			// Image and name are set together and only for non-empty image data; otherwise both
			// stay null.
			if (inputImage != null && inputImage.Length > 0)
			{
				this.image = inputImage;
				this.imageName = inputImageName;
			}
		}

		[XmlAttribute("pkDefaultActionId")]
		public string pkDefaultActionId { get; set; }
		[XmlAttribute("actionTitle")]
		public string actionTitle { get; set; }
		[XmlAttribute("image")]
		public string image { get; set; }
		[XmlAttribute("actionType")]
		public int actionType { get; set; }
		[XmlIgnore]
		public string imageName { get; set; }
	}
}
