/*
 * Plain holder that pairs a date string with a data string.
 */
namespace ZenlaTro.Core.Models
{
    public class Quarantine_DBObject
    {
        public string Date { get; set; }

        public string Data { get; set; }
    }
}
