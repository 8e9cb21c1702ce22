/*
 * Maps an XML root named Questionnaire, holding repeated Questionnaire elements, to an array.
 */
using System.Xml.Serialization;

namespace ZenlaTro.Core.Models.Domain
{
    [XmlRoot("Questionnaire")]
    public class QuestionnaireCollection
    {
        [XmlElement("Questionnaire")]
        public Questionnaire[] Questionnaires { get; set; }
    }
}
