/*
 * Binds a list of AreaItem records into RecyclerView rows. OnCreateViewHolder inflates a row and
 * hands it the OnClick callback, OnBindViewHolder fills in the title, a status icon and the last
 * audit date, and a tapped row comes back through OnClick as the ItemClick event carrying its
 * position. A listener can then turn that position back into an item with GetItemFromIndex.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using eCAM.Core.Models;
using System.Collections.Generic;
using System.Linq;
using Android.Graphics;
using Android.Graphics.Drawables;
using ZenlaTro.Core;

namespace ZenlaTro.Android
{
    public class AreasAdapter : RecyclerView.Adapter
	{
        
        public event EventHandler<int> ItemClick;

        public List<AreaItem> Items { get; set; }

        /// <summary>
        /// Drawable resource ids chosen per status in OnBindViewHolder. Because they are public
        /// fields, a caller can swap the icons before rows bind.
        /// </summary>
        public int IMG_SKIPED = Resource.Drawable.icon_status_skipped;
        public int IMG_AUDITED = Resource.Drawable.icon_status_audited;
        public int IMG_PENDING = Resource.Drawable.icon_status_pending;
        public int IMG_INCOMPLETE = Resource.Drawable.icon_status_incomplete;

        bool hasStatus { get; set; }

        public AreasAdapter(List<AreaItem> Items, bool hasStatus)
        {
            this.Items = Items;
            this.hasStatus = hasStatus;
        }

        public override int ItemCount
        {
            get { return Items.Count; }
        }

        public AreaItem GetItemFromIndex(int indx)
        {
            // ElementAt on a List indexes directly and throws ArgumentOutOfRangeException for a
            // position outside 0..Count-1.
            return Items.ElementAt(indx);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // attachToRoot is false because the RecyclerView attaches the row itself.
            var itemView = LayoutInflater.From(parent.Context)
                        .Inflate(Resource.Layout.item_view_fullscreen, parent, false);

         
            var vh = new AreaViewHolder(itemView, OnClick);

            return vh;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            //Setup Section Header
            var holderView = holder as AreaViewHolder;


            var areaItem = Items[position];

            holderView.Title.Text = areaItem.Title;

            // Any status other than Completed, Skipped or Incomplete falls through to the pending
            // icon.
            switch (areaItem.Status)
            {
                case AreaItem.ItemStatus.Completed:
                    holderView.imgStatus.SetBackgroundResource(this.IMG_AUDITED);
                    break;
                case AreaItem.ItemStatus.Skipped:
                    holderView.imgStatus.SetBackgroundResource(this.IMG_SKIPED);
                    break;
                case AreaItem.ItemStatus.Incomplete:
                    holderView.imgStatus.SetBackgroundResource(this.IMG_INCOMPLETE);
                    break;
                default:
                    holderView.imgStatus.SetBackgroundResource(this.IMG_PENDING);
                    break;
            }

            // Every row hides the section header and shows the date line, so a recycled view never
            // keeps the previous row's visibility.
            holderView.SectionHeader.Visibility = ViewStates.Gone;
            holderView.LastCompleted_TextView.Visibility = ViewStates.Visible;

            // The date shows as a two-digit day and month with a four-digit year, and N/A is shown
            // when no audit date is set.
            if (areaItem.LastAuditDate.HasValue)
                holderView.LastCompleted_TextView.Text = $"Last Audit: {areaItem.LastAuditDate.Value.ToString("dd/MM/yyyy")}";
            else
                holderView.LastCompleted_TextView.Text = $"Last Audit: {"N/A"}";
        }

        void OnClick(int position)
        {
            // With no subscriber, the tap is dropped.
            if (ItemClick != null)
                ItemClick(this, position);
        }
    }
}
