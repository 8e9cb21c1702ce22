/*
 * Has the same shape as AnswerImage but without an action type: an action ID, title and image data
 * serialized as UserImage attributes.
 */
using System.Xml.Serialization;

namespace ZenlaTro.Core
{
	[XmlRoot("UserImage")]
	public class UserImage
	{
		public UserImage()
		{

		}

		public UserImage(string inputActionID, string inputActionTitle, string inputImage, string inputImageName)
		{
			this.pkDefaultActionId = inputActionID;
			this.actionTitle = inputActionTitle;

			// A null or empty image leaves both image and imageName null, and a null image
			// attribute is omitted from the XML.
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
		[XmlIgnore]
		public string imageName { get; set; }
	}
}
