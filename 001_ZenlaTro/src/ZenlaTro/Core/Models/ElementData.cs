/*
 * Long-keyed entity holding element, version and questionnaire ids as text and element data as
 * bytes.
 */
namespace ZenlaTro.Core.Models
{
    using System.Xml.Serialization;

    public class ElementData : EntityBase<long>
    {
        public string pkElementId { get; set; }

        public string pkVersionId { get; set; }

        public string fkQuestionnaireId { get; set; }

        public byte[] CompressedElementData { get; set; }
    }
}
