/*
 * Builds the XML payload for a completed ward audit. The report constructor copies fields from a
 * WardReport, joins the date and time into auditDate, and turns each of five image names into
 * image data looked up by GUID through DataManager. It keeps those names in XmlIgnore fields that
 * never reach the XML. getImagesNames later returns the file names whose data actually loaded:
 * first the five signatures, then the answer images area by area.
 */
using ZenlaTro.Core.Models.Evidence;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace ZenlaTro.Core
{
    [XmlRoot("WardAudit")]
    public class WardAudit
    {
        [XmlAttribute("pkWardId")] public string pkWardId { get; set; }
        [XmlAttribute("fkSectionId")] public string fkSectionId { get; set; }
        [XmlAttribute("fkFunctionalRiskCategoryId")] public int fkFunctionalRiskCategoryId { get; set; }

        [XmlAttribute("wardType")] public string wardType { get; set; }
        [XmlAttribute("auditType")] public string auditType { get; set; }
        [XmlAttribute("questionnaireId")] public string questionnaireId { get; set; }
        [XmlAttribute("completedAuditId")] public string completedAuditId { get; set; }
        [XmlAttribute("pkUserId")] public string pkUserId { get; set; }

        [XmlAttribute("auditDate")] public string auditDate { get; set; }

        [XmlAttribute("nameSignOffUser1")] public string nameSignOffUser1 { get; set; }
        [XmlAttribute("signatureSignOffUser1")] public string signatureSignOffUser1 { get; set; }
        [XmlAttribute("nameSignOffUser2")] public string nameSignOffUser2 { get; set; }
        [XmlAttribute("signatureSignOffUser2")] public string signatureSignOffUser2 { get; set; }
        [XmlAttribute("nameSignOffUser3")] public string nameSignOffUser3 { get; set; }
        [XmlAttribute("signatureSignOffUser3")] public string signatureSignOffUser3 { get; set; }
        [XmlAttribute("namePeer")] public string namePeer { get; set; }
        [XmlAttribute("signaturePeer")] public string signaturePeer { get; set; }
        [XmlAttribute("namePublic")] public string namePublic { get; set; }
        [XmlAttribute("signaturePublic")] public string signaturePublic { get; set; }
        /// <summary>
        /// The XML attribute is "generalComments", although the property is named comments.
        /// </summary>
        [XmlAttribute("generalComments")] public string comments { get; set; }
        [XmlElement("WardArea")] public WardAreaAsnwered[] WardArea { get; set; }

        /// <summary>
        /// Every XmlIgnore field here lives only in memory and is dropped when the audit is
        /// serialized.
        /// </summary>
        [XmlIgnore]
        public int SlotId { get; set; }

        [XmlIgnore]
        public bool IsImagesInDataBase { get; set; }
        [XmlIgnore]
        public string FileNameSignOffUser1 { get; set; }
        [XmlIgnore]
        public string FileNameSignOffUser3 { get; set; }
        [XmlIgnore]
        public string FileNameSignOffUser2 { get; set; }
        [XmlIgnore]
        public string FileNameSignOffUser4 { get; set; }
        [XmlIgnore]
        public string FileNameSignOffUser5 { get; set; }

        public WardAudit()
        {
        }

        /// <summary>
        /// inputReport.ImagesNames must hold at least five entries, or the indexing below throws.
        /// Positions are fixed: 0–2 are sign-off users 1–3, 3 is the peer and 4 is the public
        /// signer. FileNameSignOffUser4 and 5 hold the peer and public names.
        /// </summary>
        public WardAudit(WardReport inputReport)
        {

            // Throws if IImageConversion has not been registered in ServiceContainer.
            IImageConversion _imageConversion = ServiceContainer.Resolve<IImageConversion>();
            fkSectionId = inputReport.fkSectionId;
            pkWardId = inputReport.kWardId;
            SlotId = inputReport.SlotId;
            wardType = inputReport.wardType;
            auditType = inputReport.auditType;
            questionnaireId = inputReport.questionnaireId;
            pkUserId = inputReport.pkUserId;
            // Date and time are joined by a single space. A null on either side counts as empty,
            // which leaves a stray leading or trailing space.
            auditDate = inputReport.AuditDate + " " + inputReport.AuditTime;
            completedAuditId = inputReport.completedWardID;
            // Filled from the report's SlotId, so this field and SlotId end up holding the same
            // number.
            fkFunctionalRiskCategoryId = inputReport.SlotId;

            nameSignOffUser1 = inputReport.NameSignOffUser1;
            signatureSignOffUser1 = GetImageData(inputReport.ImagesNames[0]);
            FileNameSignOffUser1 = inputReport.ImagesNames[0];
            nameSignOffUser2 = inputReport.NameSignOffUser2;
            signatureSignOffUser2 = GetImageData(inputReport.ImagesNames[1]);
            FileNameSignOffUser2 = inputReport.ImagesNames[1];
            nameSignOffUser3 = inputReport.NameSignOffUser3;
            signatureSignOffUser3 = GetImageData(inputReport.ImagesNames[2]);
            FileNameSignOffUser3 = inputReport.ImagesNames[2];
            namePeer = inputReport.NamePeer;
            signaturePeer = GetImageData(inputReport.ImagesNames[3]);
            FileNameSignOffUser4 = inputReport.ImagesNames[3];
            namePublic = inputReport.NamePublic;
            signaturePublic = GetImageData(inputReport.ImagesNames[4]);
            FileNameSignOffUser5 = inputReport.ImagesNames[4];
            comments = inputReport.GeneralComments;
        }

        /// <summary>
        /// Only an id that parses as a GUID and has stored evidence returns that evidence's Data,
        /// which may itself be null. A null or empty id, a non-GUID such as "abc", missing
        /// evidence, or any exception all give an empty string.
        /// </summary>
        private string GetImageData(string ImageId)
        {
            try
            {
                if (!string.IsNullOrEmpty(ImageId))
                {
                    // The initial value is only a placeholder for the out argument; TryParse
                    // overwrites it.
                    System.Guid guid = new System.Guid();
                    if (System.Guid.TryParse(ImageId, out guid))
                    {
                        var ImageEvidence = DataManager.Instance.GetImageEvidence(guid);
                        if (ImageEvidence != null)
                            return ImageEvidence.Data;
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
            }
            catch (System.Exception exp)
            {
                // The exception is logged through DataManager and swallowed, so a failed lookup
                // yields an empty signature instead of stopping the audit from being built.
                DataManager.Instance.saveErrorLog(exp.Message + exp.StackTrace);
            }
            return string.Empty;
        }

        /// <summary>
        /// A file name is added only when its data field is non-empty, so an image named in the
        /// report whose data failed to load is left out. The order is sign-off users 1, 2 and 3,
        /// then peer, then public, then answer images.
        /// </summary>
        public List<string> getImagesNames()
        {
            List<string> result = new List<string>();

            if (!string.IsNullOrEmpty(signatureSignOffUser1))
            {
                result.Add(FileNameSignOffUser1);
            }

            if (!string.IsNullOrEmpty(signatureSignOffUser2))
            {
                result.Add(FileNameSignOffUser2);
            }

            if (!string.IsNullOrEmpty(signatureSignOffUser3))
            {
                result.Add(FileNameSignOffUser3);
            }

            if (!string.IsNullOrEmpty(signaturePeer))
            {
                result.Add(FileNameSignOffUser4);
            }

            if (!string.IsNullOrEmpty(signaturePublic))
            {
                result.Add(FileNameSignOffUser5);
            }


            // WardArea must be set before this call. Iterating a null array throws, and the report
            // constructor does not fill it.
            foreach (WardAreaAsnwered asnwerdArea in WardArea)
            {
                if (asnwerdArea.Answer != null)
                {
                    foreach (Answer asnwer in asnwerdArea.Answer)
                    {
                        // Answers with no images are skipped. An image with empty data is left out
                        // even if it has a name.
                        if (asnwer.AnswerImages != null && asnwer.AnswerImages.Any())
                        {
                            foreach (AnswerImage image in asnwer.AnswerImages)
                            {
                                if (!string.IsNullOrEmpty(image.image))
                                {
                                    result.Add(image.imageName);
                                }
                            }
                        }
                    }
                }
            }


            return result;
        }

    }
}
