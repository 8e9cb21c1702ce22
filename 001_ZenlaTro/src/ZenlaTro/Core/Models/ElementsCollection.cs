namespace ZenlaTro.Core.Models
{
    using System.Xml.Serialization;

    /// <summary>
    /// XML root Elements whose repeated Element children fill the array.
    /// </summary>
    [XmlRoot("Elements")]
    public class ElementsCollection
    {
        [XmlElement("Element")]
        public Element[] Elements { get; set; }
    }
}
