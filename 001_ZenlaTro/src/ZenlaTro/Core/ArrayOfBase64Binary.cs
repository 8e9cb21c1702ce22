using System.CodeDom.Compiler;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace ZenlaTro.Core
{
	[DebuggerStepThrough]
	[GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
	[CollectionDataContract(Name = "ArrayOfBase64Binary", Namespace = "http://tempuri.org/", ItemName = "base64Binary")]
	public class ArrayOfBase64Binary : ObservableCollection<byte[]>
	{
	}
}
