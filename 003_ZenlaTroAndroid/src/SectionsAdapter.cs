/*
 * Binds a list of ListItem objects to a RecyclerView, showing each item's name. When the adapter
 * is built with status enabled, it also shows a status image chosen from the item's Status string.
 * Each view holder gets OnClick as its callback, which turns a tap into the ItemClick event
 * carrying the position. Section headers are always hidden.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Text.Format;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Widget;

#endregion

namespace ZenlaTro.Android
{
    public class SectionsAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Held by reference, not copied; ItemCount and OnBindViewHolder read it directly each
        /// time.
        /// </summary>
        public List<ListItem> Items;
        private bool hasStatus { get; set; }
        /// <summary>
        /// Drawable resource ids used as status backgrounds; they are public and mutable, so
        /// callers can replace the images.
        /// </summary>
        public int IMG_SKIPED = 2131165283;
        public int IMG_AUDITED = 2131165280;
        public int IMG_PENDING = 2131165282;
        public int IMG_INCOMPLETE = 2131165281;

        public event EventHandler<int> ItemClick;

        public SectionsAdapter(List<ListItem> items, bool hasStatus)
        {
            Items = items;
            this.hasStatus = hasStatus;
        }

        public override int ItemCount => Items.Count;

        public ListItem GetItemFromIndex(int indx)
        {
            // ElementAt throws for an index outside 0 to Count-1 rather than returning a default.
            return Items.ElementAt(indx);
        }

        #region RecyclerView.Adapter Implementations

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).Inflate(2131361855, parent, false);
            ListViewItemHolder vh = new ListViewItemHolder(itemView, OnClick);
            return vh;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            ListViewItemHolder viewHolder = holder as ListViewItemHolder; //CAST VIEWHOLDER TO ListViewItemHolder OBJECT
            ListItem item = Items[position]; //REFERENCING INDEX OF THE CURRENT ITEM
            viewHolder.Title.Text = item.Name; //Assigning default text to adapter holder

            if (!hasStatus)
            {
                viewHolder.imgStatus.Visibility = ViewStates.Gone;
            }
            else
            {
                // Status codes: "0" pending, "1" audited, "2" skipped, "3" incomplete; any other
                // value sets no background.
                if (item.Status.Equals("0"))
                {
                    viewHolder.imgStatus.SetBackgroundResource(IMG_PENDING);
                }
                else if (item.Status.Equals("1"))
                {
                    viewHolder.imgStatus.SetBackgroundResource(IMG_AUDITED);
                }
                else if (item.Status.Equals("2"))
                {
                    viewHolder.imgStatus.SetBackgroundResource(IMG_SKIPED);
                }
                else if (item.Status.Equals("3"))
                {
                    viewHolder.imgStatus.SetBackgroundResource(IMG_INCOMPLETE);
                }
            }

            viewHolder.SectionHeader.Visibility = ViewStates.Gone; //Hide Sectioned Area
        }

        #endregion

        #region Private Members

        private void OnClick(int position)
        {
            // Null-conditional call: with no subscribers a tap is ignored.
            ItemClick?.Invoke(this, position);
        }

        #endregion

    }

    public class AreaViewHolder : ListViewItemHolder
    {
        public TextView LastCompleted_TextView { get; set; }

        public AreaViewHolder(View itemView, Action<int> listener) : base(itemView, listener)
        {
            // Adds a last-completed text view to the base holder; SectionsAdapter itself creates
            // only ListViewItemHolder.
            LastCompleted_TextView = itemView.FindViewById<TextView>(2131231029);
        }
    }
}
