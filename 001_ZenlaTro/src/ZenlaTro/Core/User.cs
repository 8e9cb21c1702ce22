/*
 * Models a "Users" XML document. Each User has a user name and a Membership holding password,
 * salt, email and a Profile. The Profile lists roles and the trusts, zones, hospitals and wards
 * tied to the user. Only User derives from EntityBase and carries SQLite attributes: its
 * Membership is ignored for storage, and the MembershipJSON string column is kept instead. Profile
 * also serves as the entry type of the UserTrusts, UserZones, UserHospitals and UserWards
 * collections.
 */
using System.Xml.Serialization;
using SQLite;

namespace ZenlaTro.Core
{
    public class Membership
    {
        [XmlAttribute("Password")] public string Password { get; set; }
        [XmlAttribute("PasswordSalt")] public string PasswordSalt { get; set; }
        [XmlAttribute("Email")] public string Email { get; set; }
        [XmlElement("Profile")] public Profile Profile { get; set; }
    }

    public class Profile
    {
        [XmlAttribute("pkUserID")] public string pkUserID { get; set; }
        [XmlAttribute("FirstName")] public string FirstName { get; set; }
        [XmlAttribute("LastName")] public string LastName { get; set; }
        [XmlElement("Role")] public Role[] Role { get; set; }
        [XmlElement("Trust")] public Trust[] Trust { get; set; }
        [XmlElement("Zone")] public Zone[] Zone { get; set; }
        [XmlElement("Hospital")] public Hospital[] Hospital { get; set; }
        [XmlElement("Ward")] public Ward[] Ward { get; set; }
    }

    public class Role
    {
        [XmlAttribute("RoleName")] public string RoleName { get; set; }
    }

    public class User : EntityBase<long>
    {
        [XmlAttribute("UserName")] public string UserName { get; set; }
        [Ignore]
        [XmlElement("Membership")] public Membership Membership { get; set; }
        public string MembershipJSON { get; set; }
    }

    [XmlRoot("Users")]
    public class UserCollection
    {
        [XmlElement("User")] public User[] User { get; set; }
    }
}
