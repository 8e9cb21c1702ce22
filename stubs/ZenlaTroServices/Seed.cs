// Stand-in for the vendor's server-side data: the shape of seed.json (trusts, zones, hospitals,
// sections, wards, areas, questions, categories, thresholds, sign-off users, users, past audits).
using System.Collections.Generic;
using System.Linq;

namespace ZenlaTroServices
{
    public class Seed
    {
        public List<SeedTrust> Trusts { get; set; } = new List<SeedTrust>();
    }

    public class SeedTrust
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int[] AppIds { get; set; } = new int[0];
        public int MinimumRooms { get; set; }
        public List<SeedRiskCategory> RiskCategories { get; set; } = new List<SeedRiskCategory>();
        public List<SeedThreshold> Thresholds { get; set; } = new List<SeedThreshold>();
        public List<SeedSignOffUser> SignOffUsers { get; set; } = new List<SeedSignOffUser>();
        public List<SeedElement> Elements { get; set; } = new List<SeedElement>();
        public Dictionary<string, SeedAreaType> AreaTypes { get; set; } = new Dictionary<string, SeedAreaType>();
        public List<SeedZone> Zones { get; set; } = new List<SeedZone>();
        public List<SeedUser> Users { get; set; } = new List<SeedUser>();
        public List<SeedPastAudit> PastAudits { get; set; } = new List<SeedPastAudit>();

        public IEnumerable<(SeedZone Zone, SeedHospital Hospital, SeedSection Section, SeedWard Ward)> AllWards()
        {
            return from z in Zones
                   from h in z.Hospitals
                   from s in h.Sections
                   from w in s.Wards
                   select (z, h, s, w);
        }

        public SeedRiskCategory Category(long id)
        {
            return RiskCategories.FirstOrDefault(x => x.Id == id);
        }
    }

    public class SeedRiskCategory
    {
        public long Id { get; set; }
        public string Description { get; set; }
        public decimal Target { get; set; }
        public int RoomPercentage { get; set; }
        /// <summary>Week, Month, Quarter, Semi, Year; empty for a category audited only when chosen.</summary>
        public string Frequency { get; set; }
        /// <summary>Score limits for 1 to 5 stars.</summary>
        public string[] Stars { get; set; } = new string[5];
    }

    public class SeedThreshold
    {
        public string WardTypeId { get; set; }
        public string Red { get; set; }
        public string Amber { get; set; }
        public string Green { get; set; }
    }

    public class SeedSignOffUser
    {
        public int Index { get; set; }
        public int Required { get; set; }
        public string Header { get; set; }
    }

    public class SeedElement
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        /// <summary>The team whose score the question counts for: domestic, estates, nursing, environmental, porters or beds.</summary>
        public string Team { get; set; }
        public List<SeedAction> Actions { get; set; } = new List<SeedAction>();
    }

    public class SeedAction
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public string DueIn { get; set; }
        public string Type { get; set; }
    }

    public class SeedAreaType
    {
        public string Name { get; set; }
        public List<SeedAreaElement> Elements { get; set; } = new List<SeedAreaElement>();
    }

    public class SeedAreaElement
    {
        public string Element { get; set; }
        public string Severity { get; set; }
        public string Likelihood { get; set; }
    }

    public class SeedZone
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public List<SeedHospital> Hospitals { get; set; } = new List<SeedHospital>();
    }

    public class SeedHospital
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public List<SeedSection> Sections { get; set; } = new List<SeedSection>();
    }

    public class SeedSection
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public List<SeedWard> Wards { get; set; } = new List<SeedWard>();
    }

    public class SeedWard
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        public string WardTypeId { get; set; }
        public long RiskCategoryId { get; set; }
        /// <summary>A ward audited only when the auditor chooses to (the Non-Scheduled tab).</summary>
        public bool NonScheduled { get; set; }
        public List<SeedArea> Areas { get; set; } = new List<SeedArea>();
    }

    public class SeedArea
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string RoomCode { get; set; }
        public string Type { get; set; }
        public long RiskCategoryId { get; set; }
    }

    public class SeedUser
    {
        public string Id { get; set; }
        public string UserName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        /// <summary>Base64 salt and Base64(SHA1(salt bytes + UTF-16LE password)).</summary>
        public string PasswordSalt { get; set; }
        public string PasswordHash { get; set; }
        public string[] Roles { get; set; } = new string[0];
        /// <summary>Access to the whole trust; otherwise only to Hospitals and Wards.</summary>
        public bool TrustAccess { get; set; }
        public string[] Hospitals { get; set; } = new string[0];
        public string[] Wards { get; set; } = new string[0];
    }

    /// <summary>
    /// An audit the server already held before the first upload, dated relative to the start.
    /// </summary>
    public class SeedPastAudit
    {
        public string WardId { get; set; }
        public string AuditType { get; set; }
        public int DaysAgo { get; set; }
        public double Score { get; set; }
        public string UserId { get; set; }
        public string[] Areas { get; set; } = new string[0];
    }
}
