/*
 * Holds one ward's data for a trust, identified by ward and ward-type ids, with the data as bytes
 * or as text, and builds the string key that names such a record.
 */
using System.Xml.Serialization;

namespace ZenlaTro.Core
{
    public class RandomAreasForTrustData : EntityBase<string>
    {
        [XmlAttribute("fkWardTypeId")]
        public long fkWardTypeId { get; set; }
        [XmlAttribute("pkWardId")]
        public long pkWardId { get; set; }

        public byte[] CompressedWardData { get; set; }

        public string Base64Data { get; set; }

        /// <summary>
        /// Both overloads give the same key for the same numbers; ward 12 with type 3 gives
        /// "pkWardId:12_fkWardTypeId:3". The key is returned, not stored on the instance.
        /// </summary>
        public static string GenerateId(string _pkWardId, string _fkWardTypeId)
        {
            return string.Format("pkWardId:{0}_fkWardTypeId:{1}", _pkWardId, _fkWardTypeId);
        }

        public static string GenerateId(long _pkWardId, long _fkWardTypeId)
        {
            return string.Format("pkWardId:{0}_fkWardTypeId:{1}", _pkWardId, _fkWardTypeId);
        }
    }
}
