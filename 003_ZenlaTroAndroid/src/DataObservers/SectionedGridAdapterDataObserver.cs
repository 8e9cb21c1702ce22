/*
 * Relays change notifications from a wrapped adapter to a sectioned adapter. Each callback first
 * sets IsValid to whether BaseAdapter has any items, then forwards the same notification with the
 * same positions.
 */
using Android.Support.V7.Widget;
using ZenlaTro.Android.ListViewAdapters.Base;

namespace ZenlaTro.Android.DataObservers
{
    public class SectionedGridAdapterDataObserver : RecyclerView.AdapterDataObserver
    {
        SectionedRecyclerViewAdapter adapter { get; set; }

        public SectionedGridAdapterDataObserver(SectionedRecyclerViewAdapter adapter)
        {
            this.adapter = adapter;
        }

        public override void OnChanged()
        {
            // IsValid is updated before notifying, so it already holds the new count check when
            // the notification goes out; an empty BaseAdapter sets it false.
            adapter.IsValid = adapter.BaseAdapter.ItemCount > 0;
            adapter.NotifyDataSetChanged();
        }

        public override void OnItemRangeChanged(int positionStart, int itemCount)
        {
            adapter.IsValid = adapter.BaseAdapter.ItemCount > 0;
            adapter.NotifyItemRangeChanged(positionStart, itemCount);
        }

        public override void OnItemRangeInserted(int positionStart, int itemCount)
        {
            adapter.IsValid = adapter.BaseAdapter.ItemCount > 0;
            // Positions are forwarded unchanged: inserting 2 items at 5 reports positions 5 and 6
            // to the sectioned adapter.
            adapter.NotifyItemRangeInserted(positionStart, itemCount);
        }

        public override void OnItemRangeRemoved(int positionStart, int itemCount)
        {
            adapter.IsValid = adapter.BaseAdapter.ItemCount > 0;
            adapter.NotifyItemRangeRemoved(positionStart, itemCount);
        }
    }
}
