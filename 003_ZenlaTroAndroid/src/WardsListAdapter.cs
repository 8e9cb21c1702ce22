/*
 * Feeds a RecyclerView from a flat list of ward audit items grouped by section id, inflating one
 * row layout per item and binding a styled title, status icons and a section header. A row shows
 * its header only when it is the first item of its section in the list, so headers match sections
 * only when each section's items sit together. Row clicks go from the view holder to OnClick,
 * which raises ItemClick with the row position. Titles combine the audit title with due-date
 * details chosen by the item's section.
 */
using System;
using System.Collections.Generic;
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using ZenlaTro.Core;

using System.Linq;
using Android.Text;
using Android.Text.Style;

namespace ZenlaTro.Android
{
    public class WardsListAdapter : RecyclerView.Adapter
    {
        public event EventHandler<int> ItemClick;
        List<WardsAuditDataType> Items;
        /// <summary>
        /// When false, every row hides its status and arrow images and shows only the plain audit
        /// title.
        /// </summary>
        private bool hasStatus { get; set; }
        public int IMG_SKIPED = Resource.Drawable.skip;
        public int IMG_AUDITED = Resource.Drawable.tick;
        public int IMG_PENDING = Resource.Drawable.pending;


        public WardsListAdapter(List<WardsAuditDataType> items, bool hasStatus)
        {
            Items = items;
            this.hasStatus = hasStatus;
        }

        public override int ItemCount => Items.Count;

        public WardsAuditDataType GetItemFromIndex(int indx)
        {
            // ElementAt on a List indexes directly, so an index outside 0..Count-1 throws.
            return Items.ElementAt(indx);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // Passing false for attachToRoot leaves the inflated row unattached, because
            // RecyclerView adds it to the parent itself.
            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.ward_list_item, parent, false);
            // The holder is given OnClick, so its clicks reach ItemClick subscribers through this
            // adapter.
            ListViewItemHolder vh = new ListViewItemHolder(itemView, OnClick);

            return vh;
        }

        /// <summary>
        /// Details start with a newline so they show on a line below the title; a section id
        /// matching no case yields an empty string, leaving only the title.
        /// </summary>
        private string GetSectionDetailsFromItem(WardsAuditDataType item, int SectionId)
        {
            string retval = string.Empty;

            switch (SectionId)
            {
                case (int)AuditSectionType.DUE_THIS_WEEK:
                    retval = "\nDue: " + item.DueDate.ToString();
                    break;
                case (int)AuditSectionType.DUE_THIS_PERIOD:
                    retval = "\nDue: " + item.DueDate.ToString();
                    break;
                case (int)AuditSectionType.UN_SCHEDULED:
                    retval = "\nEnd Of Current Scheduled Period: " + item.DueDate.ToString();
                    break;
                case (int)AuditSectionType.REAUDIT_DUE:
                    // Re-audits show both the due date and the date the original audit was
                    // submitted.
                    retval = "\nDue: " + item.DueDate.ToString() + "\nFor " + item.ForAudit + " Submitted On: " + item.SubmittedForDate.ToString();
                    break;
                case (int)AuditSectionType.VALIDATION_AUDIT:
                    retval = "\nFor Audit Submitted On: " + item.SubmittedForDate.ToString();
                    break;
            }

            return retval;
        }

        private string GetSectionTitle(int SectionId)
        {
            string retval = string.Empty;

            switch (SectionId)
            {
                case (int)AuditSectionType.DUE_THIS_WEEK:
                    retval = "Due This Week";
                    break;
                case (int)AuditSectionType.DUE_THIS_PERIOD:
                    retval = "Not yet due but available for audit now";
                    break;
                case (int)AuditSectionType.REAUDIT_DUE:
                    retval = "Re-Audits Due";
                    break;
                case (int)AuditSectionType.UN_SCHEDULED:
                    retval = "Non Scheduled Audits";
                    break;
                case (int)AuditSectionType.VALIDATION_AUDIT:
                    retval = "Validation Audits";
                    break;
            }

            return retval;
        }

        /// <summary>
        /// Joins Title and Details with one space and uses Title.Length as the boundary, so detail
        /// spans cover the space too. For example, Title "Ward A" (6 chars) gives title spans 0..6
        /// and detail spans from 6 to the end. Title must not be null, since its length sets the
        /// span bounds.
        /// </summary>
        public SpannableString GetAttributed_ColoredBoldTitleWithDetails(string Title, string Details, Color? TitleColor, Color? DetailsColor, bool BoldTitle, bool BoldDetails)
        {
            SpannableString retval;

            string str = string.Format("{0} {1}", Title, Details);
            retval = new SpannableString(str);

            if (TitleColor != null)
            {
                retval.SetSpan(new ForegroundColorSpan(TitleColor.Value), 0, Title.Length,
                    SpanTypes.ExclusiveExclusive);
            }
            if (DetailsColor != null)
            {
                retval.SetSpan(new ForegroundColorSpan(DetailsColor.Value), Title.Length, str.Length,
                    SpanTypes.ExclusiveExclusive);
            }
            if (BoldTitle)
            {
                retval.SetSpan(new StyleSpan(TypefaceStyle.Bold), 0, Title.Length,
                    SpanTypes.ExclusiveExclusive);
            }
            if (BoldDetails)
            {
                retval.SetSpan(new StyleSpan(TypefaceStyle.Bold), Title.Length ,str.Length,
                    SpanTypes.ExclusiveExclusive);
            }

            // Details are always drawn at 15 device-independent pixels, whatever the colour and
            // bold flags.
            retval.SetSpan(new AbsoluteSizeSpan(15, true), Title.Length, str.Length,
                        SpanTypes.ExclusiveExclusive);

            return retval;
        }

        /// <summary>
        /// Filters Items to the given section and checks whether the item at pos comes first there.
        /// For section ids [1,1,2], pos 2 gives a filtered list of one item at index 0, so it
        /// returns true. Each call scans the whole list.
        /// </summary>
        private bool HasHeaderOnItem(int pos, int sectionid)
        {
            bool retval = false;
            List<WardsAuditDataType> sectionXWardsItems = Items.Where(x => x.SectionId == sectionid).ToList();

            int i = sectionXWardsItems.IndexOf(Items[pos]);

            if (i == 0)
            {
                return true;
            }

            return retval;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            ListViewItemHolder vh = holder as ListViewItemHolder;

            WardsAuditDataType item = Items[position];

            // Append adds to whatever text the view already holds, so a recycled row must be
            // cleared first.
            vh.Title.Text = "";

            SpannableString attributedTitle = GetAttributed_ColoredBoldTitleWithDetails(item.AuditTitle, GetSectionDetailsFromItem(item, item.SectionId), Color.Black, Color.Black, true, false);
            vh.Title.Append(attributedTitle);

            // Assigning Text here replaces the styled title with the plain AuditTitle, dropping
            // the details. Gone frees the status image's space, while Invisible keeps the arrow's
            // space so the layout stays aligned.
            if (!hasStatus || item.Ward == null)
            {
                vh.Title.Text = item.AuditTitle;
                vh.imgStatus.Visibility = ViewStates.Gone;
                vh.imgArrow.Visibility = ViewStates.Invisible;
            }
            else
            {
                vh.imgStatus.Visibility = ViewStates.Visible;
                vh.imgArrow.Visibility = ViewStates.Visible;
                // Pending is set first and replaced by the audited image only for completed wards.
                vh.imgStatus.SetBackgroundResource(IMG_PENDING);

                if (item.WardCompleted)
                {
                    vh.imgStatus.SetBackgroundResource(IMG_AUDITED);
                }
            }

            // Both branches set visibility because a recycled holder keeps the header state of the
            // row it showed before.
            if (HasHeaderOnItem(position, item.SectionId))
            {
                vh.SectionHeader.Visibility = ViewStates.Visible;
            }
            else
            {
                vh.SectionHeader.Visibility = ViewStates.Gone;
            }

            // The header text is set even when the header is hidden, so it is ready if the row is
            // later shown as a section start.
            vh.HeaderTitle.Text = GetSectionTitle(item.SectionId);

        }

        void OnClick(int position)
        {
            // The null-conditional call means clicks with no subscriber are ignored.
            ItemClick?.Invoke(this, position);
        }
    }
}
