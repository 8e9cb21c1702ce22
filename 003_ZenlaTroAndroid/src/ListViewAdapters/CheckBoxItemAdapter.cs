/*
 * A RecyclerView adapter for single-choice lists of CheckBox_ListItem, which other adapters
 * subclass. Rows are bound to the title, dimming, icon or selection mark and an optional coloured
 * suffix. A tap passes through OnClick, which keeps exactly one item selected and raises
 * ItemClick.
 */
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using ZenlaTro.Android.Abstract;
using ZenlaTro.Android.ItemHolders;
using ZenlaTro.Core.Models;
using System;
using System.Linq;

namespace ZenlaTro.Android.ListViewAdapters
{
	public class CheckBoxItemAdapter : RecyclerView.Adapter, ICheckBoxItemAdapter
	{
		public System.Collections.Generic.List<CheckBox_ListItem> Items;
		public int ActionsCategory;

		public event EventHandler<int> ItemClick;
		/// <summary>
		/// Drawable shown behind the icon view of a selected item that has no icon of its own.
		/// </summary>
		public int IMG_SELECTED = Resource.Drawable.primary_blue;

		/// <summary>
		/// Leaves Items null; SetItems must be called before the RecyclerView asks for ItemCount.
		/// </summary>
		public CheckBoxItemAdapter()
		{
		}

		public CheckBoxItemAdapter(System.Collections.Generic.List<CheckBox_ListItem> items)
		{
			this.Items = items;
		}

		public virtual void SetItems(System.Collections.Generic.List<CheckBox_ListItem> items)
		{
			this.Items = items;
		}

		public override int ItemCount
		{
			get { return this.Items.Count; }
		}

		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.checklist_item, parent, false);
			CheckList_ViewHolder vh = new CheckList_ViewHolder(itemView, OnClick);
			return vh;
		}

		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			CheckList_ViewHolder vh = holder as CheckList_ViewHolder;
			CheckBox_ListItem item = Items[position];

			vh.NameTextView.Text = item.Title;

			bool UseIcon = item.Icon != null;
			vh.NameTextView.Alpha = item.Disabled ? 0.5f : 1F;

			if (!UseIcon)
			{
				if (item.Selected)
				{
					vh.IconImageView.SetBackgroundResource(IMG_SELECTED);
				}
				else
				{
					vh.IconImageView.Background = null;
				}
			}
			else
			{
				// Icon holds a resource id as text; if it does not parse, the id stays 0 and the
				// background is cleared.
				int IconResourceID = 0;
				int.TryParse(item.Icon, out IconResourceID);
				vh.IconImageView.SetBackgroundResource(IconResourceID);
			}

			// The suffix is appended after the title with a leading space and coloured over its
			// whole length; the colour string must be a form ParseColor accepts or binding throws.
			if (!string.IsNullOrEmpty(item.PostStringDescription_Spannable))
			{
				var colour = global::Android.Graphics.Color.ParseColor(item.PostStringDescription_Color);
				var spannableString = new global::Android.Text.SpannableString(" " + item.PostStringDescription_Spannable);
				spannableString.SetSpan(new global::Android.Text.Style.ForegroundColorSpan(colour), 0, spannableString.Length(), global::Android.Text.SpanTypes.ExclusiveExclusive);
				vh.NameTextView.Append(spannableString);
			}
		}

		/// <summary>
		/// Taps on disabled items are ignored. Otherwise every item is cleared, the tapped one is
		/// selected and all rows are redrawn before ItemClick fires. For example, tapping row 2
		/// while row 0 is selected leaves only row 2 selected.
		/// </summary>
		internal virtual void OnClick(int position)
		{
			if (Items[position].Disabled)
				return;

			Items.ForEach(x => x.Selected = false);
			Items[position].Selected = true;
			NotifyDataSetChanged();

			if (ItemClick != null)
			{
				this.ItemClick(this, position);
			}
		}
	}
}
