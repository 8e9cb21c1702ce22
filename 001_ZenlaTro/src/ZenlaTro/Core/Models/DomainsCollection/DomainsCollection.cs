/*
 * Root Domain element whose repeated Domain children fill the array; DomainsViewModel reads it
 * from cache.
 */
namespace ZenlaTro.Core.Models.DomainsCollection
{
    using ZenlaTro.Core.Models.Domains;

    using System.Xml.Serialization;
    [XmlRoot("Domain")]
    public class DomainsCollection
    {
        [XmlElement("Domain")]
        public Domain[] Domains { get; set; }
    }
}
