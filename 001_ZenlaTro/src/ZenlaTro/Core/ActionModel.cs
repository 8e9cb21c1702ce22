/*
 * Holds one default action as four string attributes for XML serialization; Dispose only sets
 * those four strings to null and releases nothing else.
 */
using System;
using System.Xml.Serialization;

namespace ZenlaTro.Core
{
	public class ActionModel : IDisposable
	{

		[XmlAttribute("pkDefaultActionId")]
		public string pkDefaultActionId { get; set; }

		[XmlAttribute("ActionTitle")]
		public string ActionTitle { get; set; }

		[XmlAttribute("dueIn")]
		public string dueIn { get; set; }

		[XmlAttribute("fkActionTypeId")]
		public string fkActionTypeId { get; set; }

		public void Dispose()
		{
			pkDefaultActionId = null;
			ActionTitle = null;
			dueIn = null;
			fkActionTypeId = null;
		}

	}
}
