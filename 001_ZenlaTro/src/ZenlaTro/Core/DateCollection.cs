/*
 * Root for ObjectCountsDate XML, gathering its row child elements into one array.
 */
namespace ZenlaTro.Core
{
    [System.Xml.Serialization.XmlRootAttribute("ObjectCountsDate")]
    public class DateCollection
	{
		[System.Xml.Serialization.XmlElementAttribute("row")]
		public row[] row { get; set; }

	}
}
