/*
 * Hospital is both a node in the XML hierarchy, carrying its wards and per-period pending values,
 * and a SQLite row keyed by hospitalCode. Through IItemSecection it exposes its display name and
 * code for selection lists. HospitalCollection reads user profiles under a "UserHospitals" root,
 * and HospitalListCollection reads a plain "Hospitals" list.
 */
using ZenlaTro.Core.Abstract;
using SQLite;
using System.Xml.Serialization;

namespace ZenlaTro.Core
{
    public class Hospital : IItemSecection<string>
    {
        [XmlAttribute("fkZoneId")] public string fkZoneId { get; set; }
        /// <summary>
        /// Being the SQLite primary key, two hospitals with the same code cannot both be stored as
        /// separate rows.
        /// </summary>
        [XmlAttribute("hospitalCode")][PrimaryKey] public string hospitalCode { get; set; }
        /// <summary>
        /// hospitalName and HospitalName are separate XML attributes that differ only in case. Only
        /// HospitalName is stored and shown by CheckItemName, so input carrying just the lowercase
        /// form leaves the display name null.
        /// </summary>
        [XmlAttribute("hospitalName")][Ignore] public string hospitalName { get; set; }
        [XmlAttribute("HospitalName")] public string HospitalName { get; set; }
        [XmlElement("Ward")][Ignore] public Ward[] Ward { get; set; }


        [XmlAttribute("hierarchyId")] public string hierarchyId { get; set; }
        [XmlAttribute("hierarchyName")] public string hierarchyName { get; set; }
        [XmlAttribute("pendingYear")] public string pendingYear { get; set; }
        [XmlAttribute("pendingWeek")] public string pendingWeek { get; set; }
        [XmlAttribute("pendingMonth")] public string pendingMonth { get; set; }
        [XmlAttribute("pendingQuarter")] public string pendingQuarter { get; set; }
        [XmlAttribute("pendingSemi")] public string pendingSemi { get; set; }


        public string CheckItemName
        {
            get
            {
                return HospitalName;
            }
        }
        public string Id
        {
            get
            {
                return hospitalCode;
            }
        }


    }

    [XmlRoot("UserHospitals")]
    public class HospitalCollection
    {
        [XmlElement("Profile")] public Profile[] Profile { get; set; }
    }

    [XmlRoot("Hospitals")]
    public class HospitalListCollection
    {
        [XmlElement("Hospital")] public Hospital[] Hospitals { get; set; }
    }

}
