/*
 * Holds a plain name/status/id row model and a view holder that looks up its title, header, arrow
 * and status views once and forwards taps to a position callback.
 */
using Android.Graphics;
using Android.Widget;
using Android.Views;
using System;
using Android.Support.V7.Widget;

namespace ZenlaTro.Android
{
    public class ListItem
    {
        public string Name { get; set; }
        public string Status { get; set; }
        public string Id { get; set; }
    }

	public class ListViewItemHolder : RecyclerView.ViewHolder
	{
		public LinearLayout root { get; set; }
		public LinearLayout SectionHeader { get; set; }
		public TextView Title { get; set; }
		public TextView HeaderTitle { get; set; }
		public ImageView imgArrow { get; set; }
		public ImageView imgStatus { get; set; }

		public ListViewItemHolder (View itemView, Action<int>listener) : base(itemView)
		{
			root = itemView.FindViewById<LinearLayout> (Resource.Id.root);
			SectionHeader = itemView.FindViewById<LinearLayout> (Resource.Id.wardsheader);
			Title = itemView.FindViewById<TextView> (Resource.Id.itemTitle);
			HeaderTitle = itemView.FindViewById<TextView> (Resource.Id.wardsTitle);
			imgArrow = itemView.FindViewById<ImageView> (Resource.Id.iconArrow);
			imgStatus = itemView.FindViewById<ImageView>(Resource.Id.iconStatus);

			// AdapterPosition is read when the tap happens, not when the holder is built, so the
			// callback gets the row's current position after recycling or list changes.
			itemView.Click += (sender , e) => listener (base.AdapterPosition);
		}

	}
}
