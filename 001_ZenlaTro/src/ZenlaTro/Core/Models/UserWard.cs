/*
 * Per-user row that stores the user's wards as JSON text; SQLite ignores the Wards array. The
 * Profile constructor sets both pkUserID and Id from the profile's user id.
 */
namespace ZenlaTro.Core.Models
{
    using ZenlaTro.Core.Helpers;
    using SQLite;
    using System;

    public class UserWard : EntityBase<long>
    {
        public long pkUserID { get; set; }

        [Ignore]
        public Ward[] Wards { get; set; }

        public string WardsJSON { get; set; }

        public UserWard()
        { }

        public UserWard(Profile model)
        {
            pkUserID = Convert.ToInt64(model.pkUserID);
            Id = pkUserID;
            WardsJSON = JsonSerializerHelper.SerializeObject(model.Ward);
        }
    }
}
