/*
 * Result of one photo capture: name, base64 data, question index and category.
 */
namespace ZenlaTro.Android.Models
{
	public class MediaParams
	{
		public string ImageName { get; set; }
		public string ImageData_Base64 { get; set; }
		public int QuestionIndex { get; set; }
		public int CategoryId { get; set; }
	}
}
