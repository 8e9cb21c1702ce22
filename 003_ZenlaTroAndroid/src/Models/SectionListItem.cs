/*
 * Describes one section header in a sectioned list: its title, ids, order and the list position
 * where it starts.
 */
namespace ZenlaTro.Android.Models
{
	public class SectionListItem
	{
		public int FirstPosition { get; set; }
		public int SectionedPosition { get; set; }
		public string Title { get; set; }
		public int SectionOrder { get; set; }
		public bool ShowWarningText { get; set; }
		public int SectionId { get; set; }

		public SectionListItem(int firstPosition, string title, int SectionId = 0, string SectionOrder = "")
		{
			FirstPosition = firstPosition;
			Title = title;
			this.SectionId = SectionId;
			// An empty or null order becomes 0; any other text must parse as an integer, or the
			// constructor throws.
			this.SectionOrder = string.IsNullOrEmpty(SectionOrder) ? 0 : int.Parse(SectionOrder);
		}
	}
}
