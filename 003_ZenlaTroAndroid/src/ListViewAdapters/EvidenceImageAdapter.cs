/*
 * Shows a capture tile at position 0 followed by one thumbnail row per ImageEvidence item. Tapping
 * the capture tile raises CaptureClick, unless single-capture mode already holds an image. A
 * thumbnail row can open the full image in ImageViewActivity or delete the item. Deleting requires
 * the owning activity to be a RoomQuestionnaireActivity, which is asked to discard the image.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using ZenlaTro.Android.ItemHolders;
using ZenlaTro.Core;
using ZenlaTro.Core.Models;
using ZenlaTro.Core.Models.Evidence;
using System;
using System.Collections.Generic;

namespace ZenlaTro.Android.ListViewAdapters
{
	public class EvidenceImageAdapter : CheckBoxItemAdapter
	{
		public int CategoryId { get; set; }
		public int QuestionIndex { get; set; }
		public Activity Controller { get; set; }

		public event EventHandler<int> CaptureClick;

		public EvidenceImageAdapter(List<CheckBox_ListItem> items, Activity Controller) : base(items)
		{
			this.Controller = Controller;
		}

		public EvidenceImageAdapter(Activity Controller)
		{
			this.Controller = Controller;
		}

		public override int ItemCount
		{
			get { return this.Items.Count; }
		}

		public override int GetItemViewType(int position)
		{
			// View type 0 is the capture tile and 1 a thumbnail; OnCreateViewHolder and
			// OnBindViewHolder switch on these values.
			return position == 0 ? 0 : 1;
		}

		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			switch (viewType)
			{
				case 0:
					View itemView0 = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.taking_image_item, parent, false);
					EvidenceCapture_ViewHolder vh0 = new EvidenceCapture_ViewHolder(itemView0, OnClick);
					return vh0;
				case 1:
					View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.thumbnail_image_item, parent, false);
					EvicenceImage_ViewHolder vh = new EvicenceImage_ViewHolder(itemView, OnClick);
					return vh;
				default:
					View itemView1 = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.taking_image_item, parent, false);
					EvidenceCapture_ViewHolder vh1 = new EvidenceCapture_ViewHolder(itemView1, OnClick);
					return vh1;
			}
		}

		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			switch (holder.ItemViewType)
			{
				case 0:
					ConfigureViewCapture(holder as EvidenceCapture_ViewHolder);
					break;
				case 1:
					ConfigureViewImage(holder as EvicenceImage_ViewHolder, position);
					break;
			}
		}

		/// <summary>
		/// The capture date is read before the null check on imgEvience, so the item's Container
		/// must be an ImageEvidence.
		/// </summary>
		private void ConfigureViewImage(EvicenceImage_ViewHolder ViewHolder, int position)
		{
			CheckBox_ListItem item = Items[position];
			var imgEvience = (item.Container as ImageEvidence);
			ViewHolder.CapturedDateTextView.Text = String.Format("Date Captured:\n{0}", imgEvience.CapturedDate.ToString("dd MMMM yyyy HH:mm"));

			if (imgEvience != null && !string.IsNullOrEmpty(imgEvience.Data))
			{
				var thumbnailBitmap = Base64ToBitmap(imgEvience.Data);
				ViewHolder.ThumbnailImageView.SetImageBitmap(thumbnailBitmap);
			}
			else
			{
				ViewHolder.ThumbnailImageView.Visibility = ViewStates.Invisible;
				ViewHolder.ViewLargeImageTextView.Visibility = ViewStates.Invisible;
			}
			// The holder itself is stored in each Tag, so the click handlers read AdapterPosition
			// at tap time rather than a position fixed at bind time that deletions would make
			// stale.
			ViewHolder.DeleteImageView.Tag = ViewHolder;
			ViewHolder.ViewLargeImageTextView.Tag = ViewHolder;

			ViewHolder.DeleteImageView.Click -= DeleteImageView_Click;
			ViewHolder.DeleteImageView.Click += DeleteImageView_Click;
			ViewHolder.ViewLargeImageTextView.Click -= ViewLargeImageTextView_Click;
			ViewHolder.ViewLargeImageTextView.Click += ViewLargeImageTextView_Click;
		}

		private void ViewLargeImageTextView_Click(object sender, EventArgs e)
		{
			var imageView = sender as TextView;
			var ViewHolder = imageView.Tag as EvicenceImage_ViewHolder;
			int position = ViewHolder.AdapterPosition;
			CheckBox_ListItem item = Items[position];
			var imgEvience = (item.Container as ImageEvidence);

			if (imgEvience != null && !string.IsNullOrEmpty(imgEvience.Data))
			{
				Intent intent = new Intent(Controller, typeof(ImageViewActivity));
				intent.PutExtra("ImageData", imgEvience.Data);
				Controller.StartActivity(intent);
			}
		}

		/// <summary>
		/// Deletion runs only when Controller's exact type is RoomQuestionnaireActivity. The item
		/// leaves the list first, then the activity discards the image by its Guid pkItemId, and
		/// NotifyItemRemoved animates the row away.
		/// </summary>
		private void DeleteImageView_Click(object sender, EventArgs e)
		{
			var imageView = sender as ImageView;
			var ViewHolder = imageView.Tag as EvicenceImage_ViewHolder;
			int position = ViewHolder.AdapterPosition;
			CheckBox_ListItem item = Items[position];
			var itemId = (Guid)item.pkItemId;

			if (Controller.GetType() == typeof(RoomQuestionnaireActivity))
			{
				Items.RemoveAt(position);

				var ownerActivity = Controller as RoomQuestionnaireActivity;
				ownerActivity.DiscardImage(itemId);

				NotifyItemRemoved(position);
			}
		}

		private void ConfigureViewCapture(EvidenceCapture_ViewHolder ViewHolder)
		{
		}

		/// <summary>
		/// Decodes the base64 text stored on the evidence into a full-size bitmap for the thumbnail
		/// view.
		/// </summary>
		public Bitmap Base64ToBitmap(string base64String)
		{
			byte[] Imagebytes = Base64.Decode(base64String, Base64Flags.Default);
			return BitmapFactory.DecodeByteArray(Imagebytes, 0, Imagebytes.Length);
		}

		/// <summary>
		/// Only the capture tile at position 0 acts on a tap; thumbnail taps are ignored.
		/// </summary>
		internal override void OnClick(int position)
		{
			if (position > 0)
				return;

			// Items includes the capture tile, so a count above 1 means an image already exists.
			// For example, [tile, image] gives a count of 2 and the capture is refused with an
			// alert.
			if (AppConfigurations.EvidenceCaptureType == AppConfigurations.eCAMEvidenceCapture.Single && Items.Count > 1)
			{
				var ActivityOwner = this.Controller as RoomQuestionnaireActivity;
				ActivityOwner.ShowAlertOk("Only one evidence per rectification group is alowed.");
				return;
			}

			if (CaptureClick != null)
			{
				this.CaptureClick(this, position);
			}
		}
	}
}
