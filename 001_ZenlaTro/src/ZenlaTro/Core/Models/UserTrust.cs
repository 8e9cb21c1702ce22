/*
 * Per-user row that stores the user's trusts as JSON text; SQLite ignores the Trusts array. The
 * Profile constructor sets both pkUserID and Id from the profile's user id.
 */
namespace ZenlaTro.Core.Models
{
    using ZenlaTro.Core.Helpers;
    using SQLite;
    using System;

    public class UserTrust : EntityBase<long>
    {
        public long pkUserID { get; set; }

        [Ignore]
        public Trust[] Trusts { get; set; }

        public string TrustJSON { get; set; }

        public UserTrust()
        { }

        public UserTrust(Profile model)
        {
            pkUserID = Convert.ToInt64(model.pkUserID);
            Id = pkUserID;
            TrustJSON = JsonSerializerHelper.SerializeObject(model.Trust);
        }
    }
}
