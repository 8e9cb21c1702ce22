/*
 * Stores one ward's data under a string key built from its ward id and ward-type id, holding it
 * both as a byte array and as Base64 text.
 */
using SQLite;

namespace ZenlaTro.Core
{
    public class LastRandomAreasForTrustData : EntityBase<string>
    {
        [System.Xml.Serialization.XmlAttribute("fkWardTypeId")]
        public long fkWardTypeId { get; set; }

        [System.Xml.Serialization.XmlAttribute("pkWardId")]
        public long pkWardId { get; set; }
        public byte[] CompressedWardData { get; set; }
        public string Base64Data { get; set; }

        /// <summary>
        /// Both overloads share one format, so (12, 3) as longs or as "12" and "3" gives
        /// "pkWardId:12_fkWardTypeId:3" and the keys match.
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
