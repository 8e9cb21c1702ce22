/*
 * Persists, through SQLite attributes, one incompletely audited area with its questionnaire
 * parameters kept as JSON text. Five columns, slot, ward area, ward, domain and audit type, make
 * up a single unique composite index in that order. The string primary key is built from the same
 * five values, so a second row with the same combination is rejected.
 */
namespace ZenlaTro.Core.Models
{
    using SQLite;

    public class AreaAuditedIncomplete
    {
        private string id;
        private int slotId;
        private int wardAreaID;
        private int wardID;
        private int domainId;
        private string auditType;
        private string questionnaireParamsJSON;

        /// <summary>
        /// The getter rebuilds the key from the five current values on every read, so changing any
        /// of them changes Id. For example, SlotId 3, WardAreaID 12, WardID 7, DomainId 2 and
        /// AuditType "audit" read as five newline-separated name:value pairs.
        /// </summary>
        [PrimaryKey]
        public string Id
        {
            get
            {
                return this.CompositeKey();
            }
            set
            {
                this.id = this.CompositeKey(value);
            }
        }

        /// <summary>
        /// Order sets this column's position within the shared unique index, and the other four
        /// properties take positions 2 to 5.
        /// </summary>
        [Indexed(Name = "SlotIdWardAreaIDWardIDDomainIdAuditTypeIdx", Order = 1, Unique = true)]
        public int SlotId
        {
            get
            {
                return this.slotId;
            }
            set
            {
                this.slotId = value;
            }
        }

        [Indexed(Name = "SlotIdWardAreaIDWardIDDomainIdAuditTypeIdx", Order = 2, Unique = true)]
        public int WardAreaID
        {
            get
            {
                return this.wardAreaID;
            }
            set
            {
                this.wardAreaID = value;
            }
        }

        [Indexed(Name = "SlotIdWardAreaIDWardIDDomainIdAuditTypeIdx", Order = 3, Unique = true)]
        public int WardID
        {
            get
            {
                return this.wardID;
            }
            set
            {
                this.wardID = value;
            }
        }

        [Indexed(Name = "SlotIdWardAreaIDWardIDDomainIdAuditTypeIdx", Order = 4, Unique = true)]
        public int DomainId
        {
            get
            {
                return this.domainId;
            }
            set
            {
                this.domainId = value;
            }
        }

        [Indexed(Name = "SlotIdWardAreaIDWardIDDomainIdAuditTypeIdx", Order = 5, Unique = true)]
        public string AuditType
        {
            get
            {
                return this.auditType;
            }
            set
            {
                this.auditType = value;
            }
        }

        /// <summary>
        /// Stored as plain text; its format is not checked here.
        /// </summary>
        public string QuestionnaireParamsJSON
        {
            get
            {
                return this.questionnaireParamsJSON;
            }
            set
            {
                this.questionnaireParamsJSON = value;
            }
        }

        string CompositeKey(string NewValue = null)
        {
            string retkey = string.Empty;

            retkey = $"SlotId:{this.SlotId}\nWardAreaID:{this.WardAreaID}\nWardID:{this.WardID}\nDomainId:{this.DomainId}\nAuditType:{this.AuditType}";

            return retkey;
        }
    }
}
