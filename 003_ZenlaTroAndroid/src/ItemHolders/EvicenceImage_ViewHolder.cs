/*
 * Holds the thumbnail, capture-date text, delete icon and "view large" link of one evidence-image
 * row, and reports a tap on the row to the listener by its position.
 */
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using System;

namespace ZenlaTro.Android.ItemHolders
{
	public class EvicenceImage_ViewHolder : RecyclerView.ViewHolder
	{
		public ImageView ThumbnailImageView { get; set; }
		public ImageView DeleteImageView { get; set; }
		public TextView CapturedDateTextView { get; set; }
		public TextView ViewLargeImageTextView { get; set; }

		public EvicenceImage_ViewHolder(View itemView, Action<int> listener) : base(itemView)
		{
			ThumbnailImageView = itemView.FindViewById<ImageView>(Resource.Id.imgv_thumbnail);
			DeleteImageView = itemView.FindViewById<ImageView>(Resource.Id.imgv_delete);
			ViewLargeImageTextView = itemView.FindViewById<TextView>(Resource.Id.textv_ViewLargeImage);
			CapturedDateTextView = itemView.FindViewById<TextView>(Resource.Id.textv_CapturedDate);
			// The delete and view-large actions are wired by the adapter through each view's Tag,
			// apart from this row-level click.
			itemView.Click += (sender, e) => listener(base.AdapterPosition);
		}
	}
}
