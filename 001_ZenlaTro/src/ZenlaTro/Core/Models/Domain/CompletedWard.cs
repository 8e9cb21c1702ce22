/*
 * XML root names for a completed ward and its collection. Its five properties are private, so
 * XmlSerializer maps none of them.
 */
namespace ZenlaTro.Core.Models.Domain
{
    using System.Xml.Serialization;

    [XmlRoot("dbo.CompletedWard")]
    public class CompletedWard
    {
        int pkCompletedWardId { get; set; }
        int fkEntryPeriodID { get; set; }
        int fkwardId { get; set; }
        int fkDomainId { get; set; }
        int dkQuestionnareId { get; set; }
    }

    [XmlRoot("CompletedWard")]
    public class CompletedWardCollection
    {
    }

}
