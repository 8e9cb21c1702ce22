/*
 * Root for ObjectCountsReAuditWard XML; each row child element becomes one array entry.
 */
namespace ZenlaTro.Core
{
    [System.Xml.Serialization.XmlRootAttribute("ObjectCountsReAuditWard")]
    public class ReAuditWardCollection
	{

        [System.Xml.Serialization.XmlElementAttribute("row")]
        public row[] row { get; set; }
    }
    
}
