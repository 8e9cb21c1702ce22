/*
 * Sign-off details for an audit: user id, names of each signing party, general comments, image
 * paths, whether the images are in the database, and submission time.
 */
namespace ZenlaTro.Core.Models
{
    using System.Collections.Generic;

    public class SignOffData
    {
        public int pkUserId { get; set; }
        public string ServiceUserName { get; set; }
        public string CleaningServiceProv { get; set; }
        public string ManagmentRepresentative { get; set; }
        public string PeerReview { get; set; }
        public string PublicInvolvment { get; set; }
        public string GeneralComments { get; set; }
        public List<string> ImagesPaths { get; set; }
        public bool IsImagesInDataBase { get; set; }
        public System.DateTime SubmitedDate { get; set; }
    }
}
