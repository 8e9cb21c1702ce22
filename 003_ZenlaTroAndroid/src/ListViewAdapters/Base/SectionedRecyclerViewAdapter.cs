/*
 * Wraps another RecyclerView adapter and inserts section header rows into its list. Each section
 * records the base-adapter position where it starts and, once SetSections runs, the position of
 * its header in the combined list. Position conversions in both directions count the headers that
 * come before a given position. Header rows use view type 0, and base view types are shifted up by
 * one so the two never collide. The constructor attaches a data observer to the base adapter and a
 * span lookup to a GridLayoutManager. Sections is null until SetSections or SetItems runs, so one
 * of them must come before the list is queried.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using ZenlaTro.Android.DataObservers;
using ZenlaTro.Android.ItemHolders;
using ZenlaTro.Android.Models;

namespace ZenlaTro.Android.ListViewAdapters.Base
{
    public class SectionedRecyclerViewAdapter : RecyclerView.Adapter
    {
        public RecyclerView.Adapter BaseAdapter;
        internal List<SectionListItem> Sections;
        internal static int SECTION_TYPE = 0;
        public bool IsValid = true;
        internal readonly Context mContext;
        internal RecyclerView mRecyclerView;

        public event EventHandler<int> ItemClick;
        /// <summary>
        /// The layout manager is read here, so it must already be set on the RecyclerView. The
        /// exact type comparison means a subclass of GridLayoutManager gets no span lookup.
        /// </summary>
        public SectionedRecyclerViewAdapter(Context context, RecyclerView recyclerView, RecyclerView.Adapter baseAdapter)
        {
            BaseAdapter = baseAdapter;
            mContext = context;
            this.mRecyclerView = recyclerView;
            BaseAdapter.RegisterAdapterDataObserver(new SectionedGridAdapterDataObserver(this));

            var lm = this.mRecyclerView.GetLayoutManager();
            if (lm != null && lm.GetType() == typeof(GridLayoutManager))
            {
                lm = (GridLayoutManager)this.mRecyclerView.GetLayoutManager();
                ((GridLayoutManager)lm).SetSpanSizeLookup(new GridLayoutSpanSizeLookup(this, (GridLayoutManager)lm));
            }
        }

        public override int ItemCount
        {
            get
            {
                // When IsValid is false the list reports empty without reading Sections.
                if (!IsValid)
                {
                    return 0;
                }
                // Each section adds one header row, so 10 base items in 3 sections give 13 rows.
                return BaseAdapter.ItemCount + Sections.Count;
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            if (viewType == SECTION_TYPE)
            {
                var v = LayoutInflater.From(mContext).Inflate(Resource.Layout.section_header, parent, false);
                return new SectionHeaderViewHolder(v, OnClick);
            }
            // Undoes the +1 shift that GetItemViewType applies to base view types.
            return BaseAdapter.OnCreateViewHolder(parent, viewType - 1);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (isSectionHeaderPosition(position))
            {
                var HeaderItem = Sections.Single(x => x.SectionedPosition == position);
                ((SectionHeaderViewHolder)holder).TitleTextView.Text = HeaderItem.Title;
            }
            else
            {
                BaseAdapter.OnBindViewHolder(holder, sectionedPositionToPosition(position));
            }
        }

        public override int GetItemViewType(int position)
        {
            return isSectionHeaderPosition(position)
                   ? SECTION_TYPE
                   : BaseAdapter.GetItemViewType(sectionedPositionToPosition(position)) + 1;
        }

        public void SetItems(List<SectionListItem> items)
        {
            SetSections(items);
        }

        public List<SectionListItem> GetItems()
        {
            return Sections;
        }

        public void SetSections(List<SectionListItem> sections)
        {
            if (Sections == null)
            {
                Sections = new List<SectionListItem>();
            }
            else
            {
                Sections.Clear();
            }

            int offset = 0; // offset positions for the headers we're adding
            foreach (SectionListItem section in sections)
            {
                // offset equals the number of headers already placed. Sections starting at base
                // positions 0 and 3 get headers at 0 and 4. This assumes the list arrives ordered
                // by FirstPosition.
                section.SectionedPosition = section.FirstPosition + offset;
                Sections.Add(section);
                offset++;
            }

            NotifyDataSetChanged();
        }

        public int positionToSectionedPosition(int position)
        {
            int offset = 0;
            // Counts the sections that start at or before position. With sections at base
            // positions 0 and 3, base item 3 maps to 3 + 2 = 5.
            for (int i = 0; i < Sections.Count; i++)
            {
                if (Sections.ElementAt(i).FirstPosition > position)
                {
                    break;
                }
                ++offset;
            }
            return position + offset;
        }

        // convert from sectioned position to normal position
        public int sectionedPositionToPosition(int sectionedPosition)
        {
            // Header rows have no counterpart in the base adapter.
            if (isSectionHeaderPosition(sectionedPosition))
            {
                return RecyclerView.NoPosition;
            }

            int offset = 0;
            // Subtracts one for each header at or before the sectioned position. With headers at 0
            // and 4, position 5 becomes 3.
            for (int i = 0; i < Sections.Count; i++)
            {
                if (Sections.ElementAt(i).SectionedPosition > sectionedPosition)
                {
                    break;
                }
                --offset;
            }
            return sectionedPosition + offset;
        }

        public bool isSectionHeaderPosition(int position)
        {
            // This is a linear search over all sections, and it runs on every bind and view-type
            // lookup.
            var Exists = Sections.Exists(x => x.SectionedPosition == position);
            return Exists;
        }

        /// <summary>
        /// Header holders receive this as their click callback, so ItemClick carries whatever int
        /// the holder passes.
        /// </summary>
        internal void OnClick(int position)
        {
            if (ItemClick != null)
            {
                ItemClick(this, position);
            }
        }
    }
}
