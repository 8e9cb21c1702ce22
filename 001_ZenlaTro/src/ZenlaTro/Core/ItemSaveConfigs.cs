/*
 * Options passed to SaveItem; SynchHelper always sets ShouldLock true.
 */
namespace ZenlaTro.Core
{
	public class ItemSaveConfigs
	{
		public bool ShouldLock { get; set; }
	}
}
