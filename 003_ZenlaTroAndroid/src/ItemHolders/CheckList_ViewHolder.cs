/*
 * Holds the title and icon views of one checklist row and reports a row tap to the listener as the
 * row's position.
 */
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using System;

namespace ZenlaTro.Android.ItemHolders
{
	public class CheckList_ViewHolder : RecyclerView.ViewHolder
	{
		public TextView NameTextView { get; set; }
		public ImageView IconImageView { get; set; }

		public CheckList_ViewHolder(View itemView, Action<int> listener) : base(itemView)
		{
			NameTextView = itemView.FindViewById<TextView>(Resource.Id.chklistitem_textView);
			IconImageView = itemView.FindViewById<ImageView>(Resource.Id.chklistitem_img);

			// AdapterPosition is read when the tap happens, so the listener gets the row's current
			// position even after other rows move.
			itemView.Click += (sender, e) => listener(base.AdapterPosition);
		}
	}
}
