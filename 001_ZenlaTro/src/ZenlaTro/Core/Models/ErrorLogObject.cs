namespace ZenlaTro.Core.Models
{
    /// <summary>
    /// Class Will Contain Date And Data Which Contains Error Log And Error Stack Trace With Any Additional Data
    /// </summary>
    public class ErrorLogObject
    {
        /// <summary>
        /// Date as text, with ticks kept separately as an int.
        /// </summary>
        public string Date { get; set; }
        public int DateTicks { get; set; }
        public string Data { get; set; }
    }
}
