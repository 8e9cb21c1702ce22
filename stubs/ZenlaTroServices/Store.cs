// Stand-in for the vendor's server-side store and business rules: the seed data plus the audits
// uploaded so far, from which every Hierarchy answer is computed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Xml.Linq;

namespace ZenlaTroServices
{
    public class AuditRecord
    {
        public long Id { get; set; }
        public int TrustId { get; set; }
        public int AppId { get; set; }
        public string FileName { get; set; }
        public string WardId { get; set; }
        public string AuditType { get; set; }
        public int SlotId { get; set; }
        public string AuditDate { get; set; }
        public string UserId { get; set; }
        public DateTime Received { get; set; }
        public double? Score { get; set; }
        public List<string> Areas { get; set; } = new List<string>();
        public bool Seeded { get; set; }
    }

    public class Registration
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string UserName { get; set; }
        public string PasswordSalt { get; set; }
        public string PasswordHash { get; set; }
        public string DemoType { get; set; }
        public DateTime Registered { get; set; }
    }

    public class Store
    {
        public const string DateFormat = "yyyy-MM-dd'T'HH:mm:ss";
        static readonly string[] Teams = { "domestic", "estates", "nursing", "environmental", "porters", "beds" };
        static readonly string[] AuditTypes = { "audit", "reaudit", "nonScheduled", "validation" };
        static readonly string[] PeriodNames = { "Week", "Month", "Quarter", "Semi", "Year" };
        static readonly JsonSerializerOptions JsonOptions = new JsonSerializerOptions { PropertyNameCaseInsensitive = true, WriteIndented = true };

        readonly object gate = new object();
        readonly string dataDir;
        readonly Seed seed;
        readonly List<AuditRecord> audits = new List<AuditRecord>();
        readonly List<Registration> registrations = new List<Registration>();
        int busyAnswers;

        public Store(string seedPath, string dataDir, int busyAnswers)
        {
            this.dataDir = dataDir;
            this.busyAnswers = busyAnswers;
            seed = JsonSerializer.Deserialize<Seed>(File.ReadAllText(seedPath), JsonOptions);
            Directory.CreateDirectory(Path.Combine(dataDir, "audits"));

            // The seed's past audits are dated from today, so the due and re-audit states they
            // give hold whenever the server starts.
            long seededId = 1;
            foreach (var trust in seed.Trusts)
            {
                foreach (var past in trust.PastAudits)
                {
                    var ward = trust.AllWards().First(x => x.Ward.Id == past.WardId).Ward;
                    var when = DateTime.Today.AddDays(-past.DaysAgo).AddHours(10);
                    audits.Add(new AuditRecord
                    {
                        Id = seededId++, TrustId = trust.Id, WardId = past.WardId, AuditType = past.AuditType,
                        SlotId = (int)ward.RiskCategoryId, AuditDate = when.ToString("dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture),
                        UserId = past.UserId, Received = when, Score = past.Score, Areas = past.Areas.ToList(), Seeded = true,
                        FileName = past.AuditType + past.WardId
                    });
                }
            }

            var index = Path.Combine(dataDir, "audits.json");
            if (File.Exists(index))
                audits.AddRange(JsonSerializer.Deserialize<List<AuditRecord>>(File.ReadAllText(index), JsonOptions));
            var regs = Path.Combine(dataDir, "registrations.json");
            if (File.Exists(regs))
                registrations.AddRange(JsonSerializer.Deserialize<List<Registration>>(File.ReadAllText(regs), JsonOptions));
        }

        public IReadOnlyList<AuditRecord> StoredAudits()
        {
            lock (gate)
                return audits.Where(x => !x.Seeded).ToList();
        }

        /// <summary>
        /// The next count uploads are answered as a deadlock victim, as a loaded server answers.
        /// </summary>
        public void AddBusyAnswers(int count)
        {
            lock (gate)
                busyAnswers = Math.Max(0, busyAnswers + count);
        }

        SeedTrust Trust(int trustId, int appId)
        {
            return seed.Trusts.FirstOrDefault(x => x.Id == trustId && x.AppIds.Contains(appId));
        }

        #region compression

        public static byte[] Compress(XElement element)
        {
            var bytes = Encoding.UTF8.GetBytes(element.ToString(SaveOptions.DisableFormatting));
            using (var output = new MemoryStream())
            {
                using (var gzip = new GZipStream(output, CompressionMode.Compress))
                    gzip.Write(bytes, 0, bytes.Length);
                return output.ToArray();
            }
        }

        static string Decompress(byte[] data)
        {
            using (var input = new GZipStream(new MemoryStream(data), CompressionMode.Decompress))
            using (var reader = new StreamReader(input, Encoding.UTF8))
                return reader.ReadToEnd();
        }

        static byte[][] Pack(IEnumerable<XElement> documents)
        {
            return documents.Select(Compress).ToArray();
        }

        #endregion

        #region periods and ward states

        static (DateTime Start, DateTime End) Period(string frequency, DateTime now)
        {
            var d = now.Date;
            DateTime start;
            switch ((frequency ?? "").ToLowerInvariant())
            {
                case "week":
                    start = d.AddDays(-(((int)d.DayOfWeek + 6) % 7));
                    return (start, start.AddDays(6));
                case "month":
                    start = new DateTime(d.Year, d.Month, 1);
                    return (start, start.AddMonths(1).AddDays(-1));
                case "quarter":
                    start = new DateTime(d.Year, (d.Month - 1) / 3 * 3 + 1, 1);
                    return (start, start.AddMonths(3).AddDays(-1));
                case "semi":
                    start = new DateTime(d.Year, d.Month <= 6 ? 1 : 7, 1);
                    return (start, start.AddMonths(6).AddDays(-1));
                default:
                    start = new DateTime(d.Year, 1, 1);
                    return (start, start.AddYears(1).AddDays(-1));
            }
        }

        class WardState
        {
            public SeedZone Zone;
            public SeedHospital Hospital;
            public SeedSection Section;
            public SeedWard Ward;
            public SeedRiskCategory Category;
            public bool Scheduled;
            public DateTime Due;
            public bool Done;
            public bool[] Pending = new bool[5];
            public AuditRecord FailedAudit;
            public AuditRecord AuditToValidate;
            public AuditRecord LastAudit;
        }

        List<WardState> WardStates(SeedTrust trust, DateTime now)
        {
            var result = new List<WardState>();
            var trustAudits = audits.Where(x => x.TrustId == trust.Id).OrderBy(x => x.Received).ToList();
            foreach (var (zone, hospital, section, ward) in trust.AllWards())
            {
                var state = new WardState { Zone = zone, Hospital = hospital, Section = section, Ward = ward, Category = trust.Category(ward.RiskCategoryId) };
                var wardAudits = trustAudits.Where(x => x.WardId == ward.Id).ToList();
                state.Scheduled = !ward.NonScheduled && state.Category != null && !string.IsNullOrEmpty(state.Category.Frequency);
                if (state.Scheduled)
                {
                    var period = Period(state.Category.Frequency, now);
                    state.Due = period.End;
                    state.Done = wardAudits.Any(x => x.AuditType == "audit" && x.Received >= period.Start);
                    for (int i = 0; i < PeriodNames.Length; i++)
                        state.Pending[i] = !state.Done && state.Due <= Period(PeriodNames[i], now).End;
                }

                // A ward whose latest audit or re-audit scored under its category's target is due a
                // re-audit; a passing re-audit clears it.
                var latest = wardAudits.LastOrDefault(x => x.AuditType == "audit" || x.AuditType == "reaudit");
                if (latest != null && latest.Score.HasValue && state.Category != null && latest.Score.Value < (double)state.Category.Target)
                    state.FailedAudit = latest;

                // A scheduled audit of the last 14 days waits for a validation until one arrives.
                var lastAudit = wardAudits.LastOrDefault(x => x.AuditType == "audit");
                if (lastAudit != null && lastAudit.Received >= now.Date.AddDays(-14)
                    && !wardAudits.Any(x => x.AuditType == "validation" && x.Received >= lastAudit.Received))
                    state.AuditToValidate = lastAudit;

                state.LastAudit = wardAudits.LastOrDefault(x => x.AuditType != "validation" && x.Areas.Any());
                result.Add(state);
            }
            return result;
        }

        Dictionary<string, DateTime> AreaLastAudit(SeedTrust trust)
        {
            var last = new Dictionary<string, DateTime>();
            foreach (var audit in audits.Where(x => x.TrustId == trust.Id))
                foreach (var area in audit.Areas)
                    if (!last.TryGetValue(area, out var when) || when < audit.Received)
                        last[area] = audit.Received;
            return last;
        }

        #endregion

        #region Hierarchy answers

        public byte[][] UserHierarchy(int appId)
        {
            lock (gate)
            {
                var trusts = seed.Trusts.Where(x => x.AppIds.Contains(appId)).ToList();
                if (!trusts.Any())
                    return new byte[0][];

                var users = new XElement("Users");
                var userTrusts = new XElement("UserTrusts");
                var userHospitals = new XElement("UserHospitals");
                var userWards = new XElement("UserWards");
                foreach (var trust in trusts)
                {
                    foreach (var user in trust.Users)
                    {
                        var profile = new XElement("Profile", new XAttribute("pkUserID", user.Id), new XAttribute("FirstName", user.FirstName), new XAttribute("LastName", user.LastName),
                            user.Roles.Select(r => new XElement("Role", new XAttribute("RoleName", r))));
                        users.Add(new XElement("User", new XAttribute("UserName", user.UserName),
                            new XElement("Membership", new XAttribute("Password", user.PasswordHash), new XAttribute("PasswordSalt", user.PasswordSalt), new XAttribute("Email", user.Email ?? ""), profile)));

                        var wards = trust.AllWards().Where(x => user.TrustAccess || user.Hospitals.Contains(x.Hospital.Code) || user.Wards.Contains(x.Ward.Id)).ToList();
                        if (user.TrustAccess)
                            userTrusts.Add(new XElement("Profile", new XAttribute("pkUserID", user.Id),
                                new XElement("Trust", new XAttribute("pkTrustID", trust.Id), new XAttribute("TrustName", trust.Name))));
                        userHospitals.Add(new XElement("Profile", new XAttribute("pkUserID", user.Id),
                            trust.Zones.SelectMany(z => z.Hospitals.Where(h => user.TrustAccess || user.Hospitals.Contains(h.Code)).Select(h => HospitalElement(z, h, false)))));
                        userWards.Add(new XElement("Profile", new XAttribute("pkUserID", user.Id),
                            wards.Select(x => WardElement(x.Hospital, x.Section, x.Ward))));
                    }
                }
                return Pack(new[] { users, userTrusts, userHospitals, userWards });
            }
        }

        public byte[][] TrustHierarchy(int trustId, int appId)
        {
            lock (gate)
            {
                var trust = Trust(trustId, appId);
                if (trust == null)
                    return new byte[0][];
                return Pack(new[] { new XElement("Trusts", new XElement("Trust", new XAttribute("pkTrustID", trust.Id), new XAttribute("TrustName", trust.Name),
                    trust.Zones.Select(z => new XElement("Zone", new XAttribute("fkTrustID", trust.Id), new XAttribute("pkZoneId", z.Id), new XAttribute("zoneName", z.Name),
                        new XAttribute("hierarchyId", z.Id), new XAttribute("hierarchyName", z.Name),
                        z.Hospitals.Select(h => HospitalElement(z, h, true)))))) });
            }
        }

        public byte[][] WardHierarchy(int trustId, int appId)
        {
            lock (gate)
            {
                var trust = Trust(trustId, appId);
                if (trust == null)
                    return new byte[0][];
                return Pack(trust.AllWards().Select(x =>
                {
                    var ward = WardElement(x.Hospital, x.Section, x.Ward);
                    ward.Add(x.Ward.Areas.Select((a, i) => AreaElement(trust, a, i + 1, null,
                        trust.AreaTypes.TryGetValue(a.Type ?? "", out var type) ? type.Elements.Select((e, j) => new XElement("AreaElement",
                            new XAttribute("pkAreaElementId", a.Id + "_" + (j + 1)), new XAttribute("Severity", e.Severity), new XAttribute("Likelihood", e.Likelihood), new XAttribute("Active", "1"),
                            ElementElement(trust.Elements.First(q => q.Id == e.Element), false))) : null)));
                    return ward;
                }));
            }
        }

        public byte[][] DataCaptureDetails(int appId, int trustId)
        {
            lock (gate)
            {
                var trust = Trust(trustId, appId);
                if (trust == null)
                    return new byte[0][];
                var now = DateTime.Now;
                return Pack(new[]
                {
                    new XElement("EntrySlots", trust.RiskCategories.Select(c => EntrySlotElement(c, null, now))),
                    new XElement("FunctionalRiskCategories", trust.RiskCategories.Select(c => new XElement("FunctionalRiskCategory",
                        new XAttribute("pkFunctionalRiskCategoryId", c.Id), new XAttribute("TargetScore", c.Target.ToString(CultureInfo.InvariantCulture)),
                        new XAttribute("RoomPercentage", c.RoomPercentage), new XAttribute("typeDescription", c.Description), new XAttribute("frequency", c.Frequency ?? "")))),
                    new XElement("StarRatingThresholds", trust.RiskCategories.Select(c => new XElement("StarRatingThreshold",
                        new XAttribute("fkFunctionalRiskCategoryId", c.Id),
                        Enumerable.Range(0, 5).Select(i => new XAttribute("StarThreshold_" + (i + 1), c.Stars[i]))))),
                    new XElement("Thresholds", trust.Thresholds.Select(t => new XElement("Threshold", new XAttribute("fkApplicationID", appId),
                        new XAttribute("Red", t.Red), new XAttribute("Amber", t.Amber), new XAttribute("Green", t.Green), new XAttribute("fkWardTypeId", t.WardTypeId)))),
                    new XElement("Elements", trust.Elements.Select(e => ElementElement(e, true))),
                    new XElement("SignOffUsers", trust.SignOffUsers.Select(u => new XElement("User",
                        new XAttribute("UserIndex", u.Index), new XAttribute("Required", u.Required), new XAttribute("Header", u.Header)))),
                });
            }
        }

        public byte[][] DataCaptureCounts(int trustId, int appId)
        {
            lock (gate)
            {
                var trust = Trust(trustId, appId);
                if (trust == null)
                    return new byte[0][];
                var now = DateTime.Now;
                var states = WardStates(trust, now);

                var dates = new XElement("row", new XAttribute("applicationId", appId), new XAttribute("trustId", trust.Id));
                foreach (var name in new[] { "week", "month", "quarter", "semi", "year" })
                {
                    var period = Period(name, now);
                    dates.Add(new XAttribute(name + "StartDate", period.Start.ToString(DateFormat)), new XAttribute(name + "EndDate", period.End.AddDays(1).AddSeconds(-1).ToString(DateFormat)));
                }

                Func<string, string, string, IEnumerable<WardState>, XElement> pendingCounts = (element, id, name, wards) =>
                {
                    var e = new XElement(element, new XAttribute("hierarchyId", id), new XAttribute("hierarchyName", name));
                    for (int i = 0; i < PeriodNames.Length; i++)
                        e.Add(new XAttribute("pending" + PeriodNames[i], wards.Count(w => w.Pending[i])));
                    return e;
                };
                Func<string, string, string, IEnumerable<WardState>, XElement> reAuditCounts = (element, id, name, wards) =>
                    new XElement(element, new XAttribute("hierarchyId", id), new XAttribute("hierarchyName", name), new XAttribute("pendingYear", wards.Count(w => w.FailedAudit != null)));

                var wardList = new XElement("ObjectCountsWardList");
                foreach (var s in states)
                {
                    var row = new XElement("Ward", new XAttribute("pkWardId", s.Ward.Id), new XAttribute("name", s.Ward.Name), new XAttribute("hospitalCode", s.Hospital.Code),
                        new XAttribute("hierarchyId", s.Ward.Id), new XAttribute("hierarchyName", s.Ward.Name));
                    if (s.Scheduled)
                    {
                        var details = new XElement("AuditDetails", new XAttribute("type", 1), new XAttribute("endDate", s.Due.ToString(DateFormat)));
                        for (int i = 0; i < PeriodNames.Length; i++)
                            details.Add(new XAttribute("pending" + PeriodNames[i], s.Pending[i] ? "true" : "false"));
                        row.Add(details);
                    }
                    if (s.FailedAudit != null)
                        row.Add(new XElement("AuditDetails", new XAttribute("type", 2), new XAttribute("endDate", s.FailedAudit.Received.Date.AddDays(7).ToString(DateFormat)),
                            new XAttribute("pendingYear", "true"), new XAttribute("fkCompletedAuditId", s.FailedAudit.Id),
                            new XAttribute("submittedDate", s.FailedAudit.Received.ToString(DateFormat)), new XAttribute("originalAuditType", s.FailedAudit.AuditType)));
                    if (s.Ward.NonScheduled)
                        row.Add(new XElement("AuditDetails", new XAttribute("type", 3), new XAttribute("endDate", now.Date.ToString(DateFormat))));
                    if (s.AuditToValidate != null)
                        row.Add(new XElement("AuditDetails", new XAttribute("type", 4), new XAttribute("fkCompletedAuditId", s.AuditToValidate.Id),
                            new XAttribute("submittedDate", s.AuditToValidate.Received.ToString(DateFormat)), new XAttribute("originalAuditType", s.AuditToValidate.AuditType)));
                    if (row.HasElements)
                        wardList.Add(row);
                }

                return Pack(new[]
                {
                    new XElement("ObjectCountsDate", dates),
                    new XElement("ObjectCountsReAuditZone", trust.Zones.Select(z => reAuditCounts("Zone", z.Id, z.Name, states.Where(s => s.Zone == z)))),
                    new XElement("ObjectCountsReAuditHospital", trust.Zones.SelectMany(z => z.Hospitals).Select(h => reAuditCounts("Hospital", h.Code, h.Name, states.Where(s => s.Hospital == h)))),
                    new XElement("ObjectCountsZone", trust.Zones.Select(z => pendingCounts("Zone", z.Id, z.Name, states.Where(s => s.Zone == z)))),
                    new XElement("ObjectCountsHospital", trust.Zones.SelectMany(z => z.Hospitals).Select(h => pendingCounts("Hospital", h.Code, h.Name, states.Where(s => s.Hospital == h)))),
                    wardList,
                    new XElement("Parameters", new XElement("parameter", new XAttribute("minimumRooms", trust.MinimumRooms))),
                });
            }
        }

        /// <summary>
        /// One Ward document per ward with its entry slot and the areas to audit, the least
        /// recently audited first.
        /// </summary>
        public byte[][] RandomAreas(int trustId, int appId)
        {
            lock (gate)
            {
                var trust = Trust(trustId, appId);
                if (trust == null)
                    return new byte[0][];
                var now = DateTime.Now;
                var lastAudited = AreaLastAudit(trust);
                return Pack(trust.AllWards().Select(x =>
                {
                    var areas = x.Ward.Areas.Select((a, i) => (Area: a, Order: i + 1, Last: lastAudited.TryGetValue(a.Id, out var when) ? when : (DateTime?)null))
                        .OrderBy(a => a.Last ?? DateTime.MinValue).ThenBy(a => a.Order);
                    return AreasWard(trust, x.Ward, now, areas.Select(a => AreaElement(trust, a.Area, a.Order, a.Last, null)));
                }));
            }
        }

        /// <summary>
        /// One Ward document per ward that has been audited, with the areas of its last audit: the
        /// areas a re-audit or a validation goes over.
        /// </summary>
        public byte[][] LastRandomAreas(int trustId, int appId)
        {
            lock (gate)
            {
                var trust = Trust(trustId, appId);
                if (trust == null)
                    return new byte[0][];
                var now = DateTime.Now;
                return Pack(WardStates(trust, now).Where(s => s.LastAudit != null).Select(s =>
                    AreasWard(trust, s.Ward, now, s.Ward.Areas.Select((a, i) => (Area: a, Order: i + 1)).Where(a => s.LastAudit.Areas.Contains(a.Area.Id))
                        .Select(a => AreaElement(trust, a.Area, a.Order, s.LastAudit.Received, null)))));
            }
        }

        XElement AreasWard(SeedTrust trust, SeedWard ward, DateTime now, IEnumerable<XElement> areas)
        {
            // pkWardId comes first and wardName straight after it: the app cuts the ward id out of
            // the text between them.
            return new XElement("Ward", new XAttribute("pkWardId", ward.Id), new XAttribute("wardName", ward.Name), new XAttribute("fkWardTypeId", ward.WardTypeId),
                new XAttribute("pkTrustID", trust.Id), new XAttribute("fkFunctionalRiskCategoryId", ward.RiskCategoryId),
                EntrySlotElement(trust.Category(ward.RiskCategoryId), ward, now, areas));
        }

        static XElement EntrySlotElement(SeedRiskCategory category, SeedWard ward, DateTime now, IEnumerable<XElement> areas = null)
        {
            var period = Period(category?.Frequency, now);
            var slot = new XElement("EntrySlot", new XAttribute("pkSlotId", category?.Id ?? 0), new XAttribute("fkFunctionalRiskCategoryId", category?.Id ?? 0),
                new XAttribute("entryPeriod", ISOWeek.GetWeekOfYear(now)), new XAttribute("StartDate", period.Start.ToString(DateFormat)), new XAttribute("EndDate", period.End.ToString(DateFormat)));
            if (ward != null)
                slot.Add(new XAttribute("fkWardTypeId", ward.WardTypeId));
            slot.Add(areas);
            return slot;
        }

        static XElement HospitalElement(SeedZone zone, SeedHospital hospital, bool withWards)
        {
            var e = new XElement("Hospital", new XAttribute("fkZoneId", zone.Id), new XAttribute("hospitalCode", hospital.Code), new XAttribute("hospitalName", hospital.Name),
                new XAttribute("HospitalName", hospital.Name), new XAttribute("hierarchyId", hospital.Code), new XAttribute("hierarchyName", hospital.Name));
            if (withWards)
                e.Add(hospital.Sections.SelectMany(s => s.Wards.Select(w => WardElement(hospital, s, w))));
            return e;
        }

        static XElement WardElement(SeedHospital hospital, SeedSection section, SeedWard ward)
        {
            return new XElement("Ward", new XAttribute("pkWardId", ward.Id), new XAttribute("wardName", ward.Name), new XAttribute("hospitalCode", hospital.Code),
                new XAttribute("fkFunctionalRiskCategoryId", ward.RiskCategoryId), new XAttribute("SectionName", section.Name), new XAttribute("fkSectionId", section.Id),
                new XAttribute("fkWardTypeId", ward.WardTypeId), new XAttribute("wardCode", ward.Code ?? ward.Id));
        }

        static XElement AreaElement(SeedTrust trust, SeedArea area, int order, DateTime? lastAudit, IEnumerable<XElement> questions)
        {
            trust.AreaTypes.TryGetValue(area.Type ?? "", out var type);
            var e = new XElement("WardArea", new XAttribute("pkWardAreaId", area.Id), new XAttribute("fkFunctionalRiskCategoryId", area.RiskCategoryId),
                new XAttribute("areaName", area.Name), new XAttribute("wardAreaType", type?.Name ?? ""), new XAttribute("roomCode", area.RoomCode ?? ""),
                new XAttribute("SortOrder", order), new XAttribute("fkAreaTypeId", area.Type ?? ""));
            if (lastAudit.HasValue)
                e.Add(new XAttribute("LastAuditDate", lastAudit.Value.ToString(DateFormat)));
            e.Add(questions);
            return e;
        }

        static XElement ElementElement(SeedElement element, bool withActions)
        {
            var e = new XElement("Element", new XAttribute("pkElementId", element.Id), new XAttribute("pkVersionId", "1"), new XAttribute("ElementTitle", element.Title),
                new XAttribute("ElementDescription", element.Description ?? ""), new XAttribute("fkQuestionnaireId", "1"),
                Teams.Select(t => new XAttribute("is" + char.ToUpperInvariant(t[0]) + t.Substring(1), t == element.Team ? "1" : "0")));
            if (withActions)
                e.Add(element.Actions.Select(a => new XElement("Action", new XAttribute("pkDefaultActionId", a.Id), new XAttribute("ActionTitle", a.Title),
                    new XAttribute("dueIn", a.DueIn), new XAttribute("fkActionTypeId", a.Type))));
            return e;
        }

        #endregion

        #region Synch

        static string[] Answer(bool accepted, string message, string code)
        {
            return new[] { accepted ? "true" : "false", message, code };
        }

        /// <summary>
        /// Accepts one compressed WardAudit. Answers "false" with a reason and code for a payload
        /// that is not a GZip WardAudit of a known ward, or that repeats an audit already held or
        /// no longer due; "1205" (deadlock victim) when the store is busy.
        /// </summary>
        public string[] Upload(int appId, byte[] audit, string fileName)
        {
            var trust = seed.Trusts.FirstOrDefault(x => x.AppIds.Contains(appId));
            if (trust == null)
                return Answer(false, "Application " + appId + " is not served here", "404");

            const string deadlock = "Transaction was deadlocked on lock resources with another process and has been chosen as the deadlock victim. Rerun the transaction.";
            if (!Monitor.TryEnter(gate, TimeSpan.FromSeconds(5)))
                return Answer(false, deadlock, "1205");
            try
            {
                if (busyAnswers > 0)
                {
                    busyAnswers--;
                    return Answer(false, deadlock, "1205");
                }

                XElement root;
                string xml;
                try
                {
                    xml = Decompress(audit ?? new byte[0]);
                    root = XElement.Parse(xml);
                }
                catch (Exception e)
                {
                    return Answer(false, "The audit is not a GZip-compressed XML document: " + e.Message, "400");
                }
                if (root.Name.LocalName != "WardAudit")
                    return Answer(false, "The audit's root element is " + root.Name.LocalName + ", not WardAudit", "400");

                var wardId = (string)root.Attribute("pkWardId");
                var auditType = (string)root.Attribute("auditType");
                var ward = trust.AllWards().FirstOrDefault(x => x.Ward.Id == wardId);
                if (ward.Ward == null)
                    return Answer(false, "Ward " + wardId + " is not in trust " + trust.Id, "404");
                if (!AuditTypes.Contains(auditType))
                    return Answer(false, "Unknown audit type " + auditType, "400");
                if (fileName != auditType + wardId)
                    return Answer(false, "File name " + fileName + " does not name a " + auditType + " of ward " + wardId, "400");

                int.TryParse((string)root.Attribute("fkFunctionalRiskCategoryId"), out var slotId);
                var auditDate = (string)root.Attribute("auditDate");
                var same = audits.FirstOrDefault(x => x.TrustId == trust.Id && !x.Seeded && x.WardId == wardId && x.AuditType == auditType && x.SlotId == slotId && x.AuditDate == auditDate);
                if (same != null)
                    return Answer(false, "Duplicate of audit " + same.Id + " (" + auditType + " of ward " + wardId + " on " + auditDate + ")", "409");

                var state = WardStates(trust, DateTime.Now).First(x => x.Ward.Id == wardId);
                if (auditType == "audit" && (!state.Scheduled || state.Done))
                    return Answer(false, "Ward " + wardId + " has no scheduled audit due in this period", "409");
                if (auditType == "reaudit" && state.FailedAudit == null)
                    return Answer(false, "Ward " + wardId + " has no re-audit due", "409");
                if (auditType == "validation" && state.AuditToValidate == null)
                    return Answer(false, "Ward " + wardId + " has no audit waiting for validation", "409");
                if (auditType == "nonScheduled" && !ward.Ward.NonScheduled)
                    return Answer(false, "Ward " + wardId + " is not a non-scheduled ward", "409");

                var areas = root.Elements("WardArea").ToList();
                double actual = 0, max = 0;
                foreach (var area in areas.Where(a => (string)a.Attribute("skipped") != "true"))
                {
                    foreach (var team in Teams)
                    {
                        actual += Number(area, team + "ActualScore");
                        max += Number(area, team + "MaxScore");
                    }
                }

                var record = new AuditRecord
                {
                    Id = audits.Select(x => x.Id).DefaultIfEmpty(0).Append(1000).Max() + 1, TrustId = trust.Id, AppId = appId, FileName = fileName,
                    WardId = wardId, AuditType = auditType, SlotId = slotId, AuditDate = auditDate, UserId = (string)root.Attribute("pkUserId"),
                    Received = DateTime.Now, Score = max > 0 ? Math.Round(actual * 100 / max, 2) : (double?)null,
                    Areas = areas.Where(a => (string)a.Attribute("skipped") != "true").Select(a => (string)a.Attribute("pkWardAreaId")).Where(a => a != null).ToList()
                };
                File.WriteAllText(Path.Combine(dataDir, "audits", record.Id + ".xml"), xml);
                audits.Add(record);
                File.WriteAllText(Path.Combine(dataDir, "audits.json"), JsonSerializer.Serialize(audits.Where(x => !x.Seeded).ToList(), JsonOptions));
                return Answer(true, "Audit " + record.Id + " (" + auditType + " of ward " + wardId + ") queued" + (record.Score.HasValue ? ", score " + record.Score.Value.ToString(CultureInfo.InvariantCulture) + "%" : ""), "0");
            }
            finally
            {
                Monitor.Exit(gate);
            }
        }

        static double Number(XElement element, string attribute)
        {
            return double.TryParse((string)element.Attribute(attribute), NumberStyles.Float, CultureInfo.InvariantCulture, out var value) ? value : 0;
        }

        #endregion

        #region InfectionControl

        public static string HashPassword(string password, string salt)
        {
            var saltBytes = Convert.FromBase64String(salt);
            var passwordBytes = Encoding.Unicode.GetBytes(password);
            return Convert.ToBase64String(SHA1.HashData(saltBytes.Concat(passwordBytes).ToArray()));
        }

        public DemoUserRegistration Register(string firstName, string lastName, string email, string username, string password, DemoType demoType)
        {
            lock (gate)
            {
                var name = (username ?? "").Trim();
                if (name.Length == 0 || string.IsNullOrEmpty(password))
                    return new DemoUserRegistration { Registered = false, Message = "A username and a password are required." };
                if (seed.Trusts.SelectMany(x => x.Users).Any(x => string.Equals(x.UserName, name, StringComparison.OrdinalIgnoreCase))
                    || registrations.Any(x => string.Equals(x.UserName, name, StringComparison.OrdinalIgnoreCase)))
                    return new DemoUserRegistration { Registered = false, Message = "The username '" + name + "' is already registered." };

                var salt = Convert.ToBase64String(RandomNumberGenerator.GetBytes(16));
                registrations.Add(new Registration
                {
                    FirstName = firstName, LastName = lastName, Email = email, UserName = name, PasswordSalt = salt,
                    PasswordHash = HashPassword(password, salt), DemoType = demoType.ToString(), Registered = DateTime.Now
                });
                File.WriteAllText(Path.Combine(dataDir, "registrations.json"), JsonSerializer.Serialize(registrations, JsonOptions));
                return new DemoUserRegistration { Registered = true, Message = "User '" + name + "' registered for the " + demoType + " demo." };
            }
        }

        #endregion
    }
}
