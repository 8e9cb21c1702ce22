using Newtonsoft.Json;

namespace ZenlaTro.Core
{
    /// <summary>
    /// Used to generate Metadata of any DB entry
    /// </summary>
	public class DBMetaData
	{
		/// <summary>
		/// Both values are kept as strings with no format enforced here.
		/// </summary>
		public string Date { get; set; }

		public string Data { get; set; }
	}
}
