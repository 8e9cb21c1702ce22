/*
 * Makes section header rows span the full width of a grid while every other row takes one cell,
 * using the sectioned adapter to tell headers apart. With a SpanCount of 3, a header gets 3 and an
 * item gets 1.
 */
using Android.Support.V7.Widget;

namespace ZenlaTro.Android.Models
{
	public class GridLayoutSpanSizeLookup : GridLayoutManager.SpanSizeLookup
	{
		private ListViewAdapters.Base.SectionedRecyclerViewAdapter adapter;
		private GridLayoutManager layoutManager;

		public GridLayoutSpanSizeLookup(ListViewAdapters.Base.SectionedRecyclerViewAdapter adapter, GridLayoutManager layoutManager)
		{
			this.adapter = adapter;
			this.layoutManager = layoutManager;
		}

		public override int GetSpanSize(int position)
		{
			if (!adapter.isSectionHeaderPosition(position))
			{
				return 1;
			}
			else
			{
				return layoutManager.SpanCount;
			}
		}
	}
}
