/*
 * Holds a ward ID, audit type and slot number as plain properties.
 */
using System;
using System.Xml.Serialization;

namespace ZenlaTro.Core
{
        public class SyncData
    {
        public String WardID { get; set; }

        public string AuditType { get; set; }

        public int SlotId { get; set; }
    }
}
