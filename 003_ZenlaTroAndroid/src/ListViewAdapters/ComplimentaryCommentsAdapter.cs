/*
 * Shows one editable comment per item, each backed by the ComplimentaryComments object held in the
 * item's Container. Typing writes straight into that object, Clear empties it and rebinds the row,
 * and Save raises OnComplimentaryCommentsSave with the item's values and the adapter's
 * pkElementId. Each view's Tag carries its row position, so the handlers can be shared across all
 * rows.
 */
using Android.App;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using ZenlaTro.Android.ItemHolders;
using ZenlaTro.Core.Models;
using ZenlaTro.Core.Models.Evidence;
using System;
using System.Linq;

namespace ZenlaTro.Android.ListViewAdapters
{
	public class ComplimentaryCommentsAdapter : CheckBoxItemAdapter
	{
		public int QuestionIndex { get; set; }
		public Activity Controller { get; set; }
        /// <summary>
        /// Parsed with int.Parse on every save, so it must hold an integer string before Save is
        /// tapped.
        /// </summary>
        public string pkElementId;
		private InputMethodManager InputMethodManager;

		/// <summary>
		/// Raised once per Save tap, carrying the saved row's Id, TypeId and comment text.
		/// </summary>
		public event ComplimentaryCommentsSaveEventClick OnComplimentaryCommentsSave;
		public delegate void ComplimentaryCommentsSaveEventClick(ComplimentaryCommentsSave_EventArgs e);

		public class ComplimentaryCommentsSave_EventArgs
		{
			public Guid Id { get; set; }
			public string Comments { get; set; }
            public int pkElementId { get; set; }
            public int TypeId { get; set; }
        }

		public ComplimentaryCommentsAdapter(System.Collections.Generic.List<CheckBox_ListItem> items, Activity Controller, InputMethodManager inputMethodManager = null) : base(items)
		{
			this.Controller = Controller;
			this.InputMethodManager = inputMethodManager;
		}

		/// <summary>
		/// Leaves Items null, so SetItems must be called before the list is shown.
		/// </summary>
		public ComplimentaryCommentsAdapter(Activity Controller)
		{
			this.Controller = Controller;
		}

		public override int ItemCount
		{
			get { return this.Items.Count; }
		}

		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			View itemView0 = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.complements_item, parent, false);
			ComplimentaryComments_ViewHolder vh0 = new ComplimentaryComments_ViewHolder(itemView0, OnClick);
			return vh0;
		}

		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			var item = Items.ElementAt(position);
			ConfigureRow(holder as ComplimentaryComments_ViewHolder, item, position);
		}

		/// <summary>
		/// Every item's Container must be a ComplimentaryComments, because its fields are read
		/// without a null check.
		/// </summary>
		private void ConfigureRow(ComplimentaryComments_ViewHolder holder, CheckBox_ListItem model, int position)
		{
			holder.TitleTextView.Text = model.Title;

			var data = (model.Container as ComplimentaryComments);
			// The handler is detached first so setting Text cannot fire it for a previous
			// bind.
			holder.CommentsEditText.TextChanged -= CommentsEditText_TextChanged;
			holder.CommentsEditText.Text = data.Comments;

			// The row position is stored on each control so the shared handlers can find the item
			// for the view that raised the event.
			holder.ClearButton.Tag = position;
			holder.CommentsEditText.Tag = position;
			holder.SaveButton.Tag = position;

			// The handlers are the adapter's own methods, so removing before adding leaves exactly
			// one subscription on a recycled view, however often it is rebound.
			holder.CommentsEditText.TextChanged -= CommentsEditText_TextChanged;
			holder.CommentsEditText.TextChanged += CommentsEditText_TextChanged;
			holder.ClearButton.Click -= ClearButton_Click;
			holder.ClearButton.Click += ClearButton_Click;
			holder.SaveButton.Click -= SaveButton_Click; ;
			holder.SaveButton.Click += SaveButton_Click; ;
		}

		/// <summary>
		/// Each keystroke is copied into the model, so text typed in a row survives the row being
		/// recycled and rebound.
		/// </summary>
		private void CommentsEditText_TextChanged(object sender, global::Android.Text.TextChangedEventArgs e)
		{
			var EditText = sender as EditText;
			var position = (int)(sender as EditText).Tag;
			var model = Items.ElementAt(position);
			var data = (model.Container as ComplimentaryComments);

			data.Comments = EditText.Text;
		}

		/// <summary>
		/// Only the model is emptied here; NotifyItemChanged rebinds the row, which writes the
		/// empty text into the box.
		/// </summary>
		private void ClearButton_Click(object sender, EventArgs e)
		{
			var position = (int)(sender as Button).Tag;
			var model = Items.ElementAt(position);
			var data = (model.Container as ComplimentaryComments);

			data.Comments = string.Empty;
			NotifyItemChanged(position);
		}

		/// <summary>
		/// The event carries what is in the model at tap time, which already includes the latest
		/// typing through the TextChanged handler.
		/// </summary>
		private void SaveButton_Click(object sender, EventArgs e)
		{
			var position = (int)(sender as Button).Tag;
			var model = Items.ElementAt(position);
			var data = (model.Container as ComplimentaryComments);

            ComplimentaryCommentsSave_EventArgs EventArgs = new ComplimentaryCommentsSave_EventArgs
            {
                Id = data.Id,
                pkElementId = int.Parse(pkElementId),
                TypeId = data.TypeId,
                Comments = data.Comments
            };

			this.TriggerOnComplimentaryCommentsSave(EventArgs);
		}

		private void TriggerOnComplimentaryCommentsSave(ComplimentaryCommentsSave_EventArgs EventArgs)
		{
			OnComplimentaryCommentsSave?.Invoke(EventArgs);
		}
	}
}
