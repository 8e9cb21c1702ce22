/*
 * Holds the title view of a section header row.
 */
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using System;

namespace ZenlaTro.Android.ItemHolders
{
	public class SectionHeaderViewHolder : RecyclerView.ViewHolder
	{
		public TextView TitleTextView { get; set; }

		public SectionHeaderViewHolder(View itemView, Action<int> listener)
			: base(itemView)
		{
			TitleTextView = itemView.FindViewById<TextView>(Resource.Id.textViewTitle);
		}
	}
}
