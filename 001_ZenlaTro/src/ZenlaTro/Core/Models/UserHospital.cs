/*
 * Per-user row that stores the user's hospitals as JSON text; SQLite ignores the Hospitals array.
 * The Profile constructor sets both pkUserID and Id from the profile's user id.
 */
namespace ZenlaTro.Core.Models
{
    using ZenlaTro.Core.Helpers;
    using SQLite;
    using System;

    public class UserHospital : EntityBase<long>
    {
        public long pkUserID { get; set; }

        [Ignore]
        public Hospital[] Hospitals { get; set; }

        public string HospitalsJSON { get; set; }

        public UserHospital()
        { }

        public UserHospital(Profile model)
        {
            pkUserID = Convert.ToInt64(model.pkUserID);
            Id = pkUserID;
            HospitalsJSON = JsonSerializerHelper.SerializeObject(model.Hospital);
        }
    }
}
