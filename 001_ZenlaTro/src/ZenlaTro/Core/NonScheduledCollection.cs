/*
 * Root for NonScheduledWards XML; each Ward child element becomes one entry in the Ward array.
 */
namespace ZenlaTro.Core
{
    [System.Xml.Serialization.XmlRootAttribute("NonScheduledWards")]
    public class NonScheduledCollection
	{
        [System.Xml.Serialization.XmlElementAttribute("Ward")]
        public Ward[] Ward { get; set; }

    }
    
}
