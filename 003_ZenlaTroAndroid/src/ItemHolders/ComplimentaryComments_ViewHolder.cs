/*
 * Holds the title, comment box and Clear and Save buttons of one comment row, and reports a tap on
 * the row to the listener by its position.
 */
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using System;

namespace ZenlaTro.Android.ItemHolders
{
	public class ComplimentaryComments_ViewHolder : RecyclerView.ViewHolder
	{
		public TextView TitleTextView { get; set; }
		public EditText CommentsEditText { get; set; }
		public Button ClearButton { get; set; }
		public Button SaveButton { get; set; }

		public ComplimentaryComments_ViewHolder(View itemView, Action<int> listener) : base(itemView)
		{
			TitleTextView = itemView.FindViewById<TextView>(Resource.Id.textv_Title);
			CommentsEditText = itemView.FindViewById<EditText>(Resource.Id.edt_Comments);
			ClearButton = itemView.FindViewById<Button>(Resource.Id.btn_Clear);
			SaveButton = itemView.FindViewById<Button>(Resource.Id.btn_Save);
			// The buttons and edit box are wired by the adapter; only a tap on the row itself
			// reaches this listener.
			itemView.Click += (sender, e) => listener(base.AdapterPosition);
		}
	}
}
