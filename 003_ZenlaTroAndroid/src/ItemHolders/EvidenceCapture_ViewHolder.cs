/*
 * Holds the text view of the capture tile and reports a tap on it to the listener by its adapter
 * position.
 */
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using System;

namespace ZenlaTro.Android.ItemHolders
{
	public class EvidenceCapture_ViewHolder : RecyclerView.ViewHolder
	{
		public TextView NameTextView { get; set; }

		public EvidenceCapture_ViewHolder(View itemView, Action<int> listener) : base(itemView)
		{
			// The inflated layout must contain a view with this id, or NameTextView ends up null.
			NameTextView = itemView.FindViewById<TextView>(Resource.Id.chklistitem_textView);
			itemView.Click += (sender, e) => listener(base.AdapterPosition);
		}
	}
}
