/*
 * XML mapping for one questionnaire. It carries ward, slot and entry period ids, sign-off names
 * and signatures, and general comments as attributes, with the answered ward area as a child
 * element. LoadSignatureImages fills the five signature attributes from image files.
 * QuestionsCollection maps a Question root whose Question children are Element items.
 */
namespace ZenlaTro.Core.Models
{
    using ZenlaTro.Core.ViewModels;

    using System.Collections.Generic;
    using System.Xml.Serialization;

    public class Questionnaire
    {
        /// <summary>
        /// DomainsViewModel compares this id, as text, with an audited room's WardAreaID, and also
        /// with the fkQuestionnaireid of completed records.
        /// </summary>
        [XmlAttribute("pkQuestionnaireId")]
        public int pkQuestionnaireId { get; set; }

        [XmlAttribute("fkDomainId")]
        public int fkDomainId { get; set; }

        [XmlAttribute("code")]
        public string code { get; set; }

        [XmlAttribute("title")]
        public string title { get; set; }

        [XmlAttribute("description")]
        public string description { get; set; }

        [XmlAttribute("sortOrder")]
        public int sortOrder { get; set; }

        [XmlAttribute("minObservations")]
        public int minObservations { get; set; }

        [XmlAttribute("showAllElementsPerformed")]
        public int showAllElementsPerformed { get; set; }

        [XmlAttribute("fkEntryPeriodId")]
        public int fkEntryPeriodId { get; set; }

        [XmlAttribute("pkSlotId")]
        public int pkSlotId { get; set; }

        [XmlAttribute("fkWardId")]
        public string fkWardId { get; set; }

        [XmlAttribute("fkSubmittedBy")]
        public int fkSubmittedBy { get; set; }

        [XmlAttribute("auditDate")]
        public string auditDate { get; set; }

        [XmlElement("WardArea")]
        public WardAreaAsnwered WardArea { get; set; }

        [XmlAttribute("nameService")]
        public string nameService { get; set; }

        [XmlAttribute("signatureService")]
        public string signatureService { get; set; }

        [XmlAttribute("nameMgmnt")]
        public string nameMgmnt { get; set; }

        [XmlAttribute("signatureMgmnt")]
        public string signatureMgmnt { get; set; }

        [XmlAttribute("nameCleaning")]
        public string nameCleaning { get; set; }

        [XmlAttribute("signatureCleaning")]
        public string signatureCleaning { get; set; }

        [XmlAttribute("namePeer")]
        public string namePeer { get; set; }

        [XmlAttribute("signaturePeer")]
        public string signaturePeer { get; set; }

        [XmlAttribute("namePublic")]
        public string namePublic { get; set; }

        [XmlAttribute("signaturePublic")]
        public string signaturePublic { get; set; }

        /// <summary>
        /// The property is named comments but serialises as generalComments.
        /// </summary>
        [XmlAttribute("generalComments")]
        public string comments { get; set; }

        /// <summary>
        /// Not serialised by XmlSerializer.
        /// </summary>
        [XmlIgnore]
        public int CompletionStatus { get; set; }


        /// <summary>
        /// Expects at least five names in the order service, cleaning, management, peer and public,
        /// which is not the order of the attributes above; a shorter list throws
        /// ArgumentOutOfRangeException. Each non-empty name gets .jpg appended and is converted by
        /// the resolved IImageConversion, while a null or empty name leaves an empty string.
        /// Example: with ["sig1", "", ...], signatureService comes from sig1.jpg and
        /// signatureCleaning is empty.
        /// </summary>
        internal void LoadSignatureImages(List<string> ImagesNames)
        {
            // The explicit cast throws InvalidCastException if the container returns an object of
            // another type.
            IImageConversion ImageHellper = (IImageConversion)ServiceContainer.Resolve(typeof(IImageConversion));
            this.signatureService = !string.IsNullOrEmpty(ImagesNames[0]) ? ImageHellper.ToByteArray($"{ImagesNames[0]}.jpg") : "";
            this.signatureCleaning = !string.IsNullOrEmpty(ImagesNames[1]) ? ImageHellper.ToByteArray($"{ImagesNames[1]}.jpg") : "";
            this.signatureMgmnt = !string.IsNullOrEmpty(ImagesNames[2]) ? ImageHellper.ToByteArray($"{ImagesNames[2]}.jpg") : "";
            this.signaturePeer = !string.IsNullOrEmpty(ImagesNames[3]) ? ImageHellper.ToByteArray($"{ImagesNames[3]}.jpg") : "";
            this.signaturePublic = !string.IsNullOrEmpty(ImagesNames[4]) ? ImageHellper.ToByteArray($"{ImagesNames[4]}.jpg") : "";
        }
    }

    [XmlRoot("Question")]
    public class QuestionsCollection
    {
        [XmlElement("Question")]
        public Element[] Questions { get; set; }
    }
}
