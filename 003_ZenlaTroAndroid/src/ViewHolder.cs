/*
 * Supplies the view holders and the nested adapter for a questionnaire list. For each row view,
 * QuestionnaireItemHolder looks up, once, the controls of six categories (Domestic, Estates,
 * Nursing, Environmental, Porters, Beds): header, frame, selector button, actions list, image
 * buttons, title and, except for Estates, a comments box. ActionsAdapter fills one category's
 * actions list for one parent row from an ActionsCheckBoxes object. It flips an entry when its
 * toggle is tapped and reports each change back through its QuestionnaireAdapter with the parent
 * row index and category number. ActionItemHolder holds the toggle, name and optional comment
 * button of one action row.
 */
using System;
using Android.Support.V7.Widget;
using Android.Widget;
using Android.Views;
using Android.Content;

namespace ZenlaTro.Android
{
    /// <summary>
    /// Caches every control of a questionnaire row, so binding reuses them instead of searching the
    /// view tree each time. Any id missing from the inflated layout leaves its property null, since
    /// FindViewById returns null in that case.
    /// </summary>
    public class QuestionnaireItemHolder : RecyclerView.ViewHolder
    {
        /// <summary>
        /// Not set in the constructor; the code that binds the holder must assign it.
        /// </summary>
        public int Index { get; set; }

        public LinearLayout root { get; set; }
        public LinearLayout SectionHeader { get; set; }

        /// <summary>
        /// One header container per category, each with its title text view below; HeaderActive is
        /// the only header that is a LinearLayout.
        /// </summary>
        public RelativeLayout HeaderDomestic { get; set; }
        public RelativeLayout HeaderEstates { get; set; }
        public RelativeLayout HeaderNursing { get; set; }
        public RelativeLayout HeaderEnvironmental { get; set; }
        public RelativeLayout HeaderPorters { get; set; }
        public RelativeLayout HeaderBeds { get; set; }
        public LinearLayout HeaderActive { get; set; }

        public TextView HeaderDomesticTitle { get; set; }
        public TextView HeaderEstatesTitle { get; set; }
        public TextView HeaderNursingTitle { get; set; }
        public TextView HeaderEnvironmentalTitle { get; set; }
        public TextView HeaderPortersTitle { get; set; }
        public TextView HeaderBedsTitle { get; set; }
        public TextView HeaderItemDescription { get; set; }

        /// <summary>
        /// Frames holding each category's body, plus the rectifications and item description areas.
        /// </summary>
        public LinearLayout RectificationsFrame { get; set; }
        public LinearLayout ItemDescriptionFrame { get; set; }
        public LinearLayout DomesticFrame { get; set; }
        public LinearLayout EstatesFrame { get; set; }
        public LinearLayout NursingFrame { get; set; }
        public LinearLayout EnvironmentalFrame { get; set; }
        public LinearLayout PortersFrame { get; set; }
        public LinearLayout BedsFrame { get; set; }

        public TextView QuestionTextView { get; set; }
        public TextView QuestionItemDescriptionTextView { get; set; }

        /// <summary>
        /// Per-category selector buttons and their surrounding frames; ActiveButton is a
        /// ToggleButton, unlike the others.
        /// </summary>
        public Button DomesticButton { get; set; }
        public Button EstatesButton { get; set; }
        public Button NursingButton { get; set; }
        public Button EnvironmentalButton { get; set; }
        public Button PortersButton { get; set; }
        public Button BedsButton { get; set; }
        public ToggleButton ActiveButton { get; set; }
        public RelativeLayout DomesticButtonFrame { get; set; }
        public RelativeLayout EstatesButtonFrame { get; set; }
        public RelativeLayout NursingButtonFrame { get; set; }
        public RelativeLayout EnvironmentalButtonFrame { get; set; }
        public RelativeLayout PortersButtonFrame { get; set; }
        public RelativeLayout BedsButtonFrame { get; set; }
        public LinearLayout ActiveButtonFrame { get; set; }

        /// <summary>
        /// Each category group pairs a nested RecyclerView for that category's actions with view
        /// and take image buttons, a comments box and a title.
        /// </summary>
        public RecyclerView DomesticActionsList { get; set; }
        public Button ViewImageButtonDomestic { get; set; }
        public ImageButton TakeImageButtonDomestic { get; set; }
        public EditText CommentsBoxDomestic { get; set; }
        public TextView DomesticViewTitle { get; set; }

        /// <summary>
        /// Estates has no comments box here; per-action comments go through the comment button that
        /// ActionsAdapter shows for category 2.
        /// </summary>
        public RecyclerView EstatesActionsList { get; set; }
        public Button ViewImageButtonEstates { get; set; }
        public ImageButton TakeImageButtonEstates { get; set; }
        public TextView EstatesViewTitle { get; set; }

        public RecyclerView NursingActionsList { get; set; }
        public Button ViewImageButtonNursing { get; set; }
        public ImageButton TakeImageButtonNursing { get; set; }
        public EditText CommentsBoxNursing { get; set; }
        public TextView NursingViewTitle { get; set; }

        public RecyclerView EnvironmentalActionsList { get; set; }
        public Button ViewImageButtonEnvironmental { get; set; }
        public ImageButton TakeImageButtonEnvironmental { get; set; }
        public EditText CommentsBoxEnvironmental { get; set; }
        public TextView EnvironmentalViewTitle { get; set; }

        public RecyclerView PortersActionsList { get; set; }
        public Button ViewImageButtonPorters { get; set; }
        public ImageButton TakeImageButtonPorters { get; set; }
        public EditText CommentsBoxPorters { get; set; }
        public TextView PortersViewTitle { get; set; }

        public RecyclerView BedsActionsList { get; set; }
        public Button ViewImageButtonBeds { get; set; }
        public ImageButton TakeImageButtonBeds { get; set; }
        public EditText CommentsBoxBeds { get; set; }
        public TextView BedsViewTitle { get; set; }

        public TextView ComplimentaryCommentsSpace { get; set; }
        public ImageButton ComplimentaryComments { get; set; }

        /// <summary>
        /// Each lookup is done once, when the holder is created, not on every bind; only itemView
        /// is used.
        /// </summary>
        public QuestionnaireItemHolder(View itemView, Action<int> listener) : base(itemView)
        {
            root = itemView.FindViewById<LinearLayout>(Resource.Id.root);
            SectionHeader = itemView.FindViewById<LinearLayout>(Resource.Id.SectionHeader);
            HeaderDomesticTitle = itemView.FindViewById<TextView>(Resource.Id.HeaderDomesticTitle);
            HeaderEstatesTitle = itemView.FindViewById<TextView>(Resource.Id.HeaderEstatesTitle);
            HeaderNursingTitle = itemView.FindViewById<TextView>(Resource.Id.HeaderNursingTitle);
            HeaderEnvironmentalTitle = itemView.FindViewById<TextView>(Resource.Id.HeaderEnvironmentalTitle);
            HeaderPortersTitle = itemView.FindViewById<TextView>(Resource.Id.HeaderPortersTitle);
            HeaderBedsTitle = itemView.FindViewById<TextView>(Resource.Id.HeaderBedsTitle);
            HeaderItemDescription = itemView.FindViewById<TextView>(Resource.Id.HeaderItemDescription);
            HeaderDomestic = itemView.FindViewById<RelativeLayout>(Resource.Id.HeaderDomestic);
            HeaderEstates = itemView.FindViewById<RelativeLayout>(Resource.Id.HeaderEstates);
            HeaderNursing = itemView.FindViewById<RelativeLayout>(Resource.Id.HeaderNursing);
            HeaderEnvironmental = itemView.FindViewById<RelativeLayout>(Resource.Id.HeaderEnvironmental);
            HeaderPorters = itemView.FindViewById<RelativeLayout>(Resource.Id.HeaderPorters);
            HeaderBeds = itemView.FindViewById<RelativeLayout>(Resource.Id.HeaderBeds);
            HeaderActive = itemView.FindViewById<LinearLayout>(Resource.Id.HeaderActive);
            RectificationsFrame = itemView.FindViewById<LinearLayout>(Resource.Id.RectificationsFrame);
            ItemDescriptionFrame = itemView.FindViewById<LinearLayout>(Resource.Id.ItemDescriptionFrame);
            DomesticFrame = itemView.FindViewById<LinearLayout>(Resource.Id.DomesticFrame);
            EstatesFrame = itemView.FindViewById<LinearLayout>(Resource.Id.EstatesFrame);
            NursingFrame = itemView.FindViewById<LinearLayout>(Resource.Id.NursingFrame);
            EnvironmentalFrame = itemView.FindViewById<LinearLayout>(Resource.Id.EnvironmentalFrame);
            PortersFrame = itemView.FindViewById<LinearLayout>(Resource.Id.PortersFrame);
            BedsFrame = itemView.FindViewById<LinearLayout>(Resource.Id.BedsFrame);
            QuestionTextView = itemView.FindViewById<TextView>(Resource.Id.QuestionTextView);
            QuestionItemDescriptionTextView = itemView.FindViewById<TextView>(Resource.Id.QuestionItemDescriptionTextView);
            DomesticButton = itemView.FindViewById<Button>(Resource.Id.DomesticButton);
            EstatesButton = itemView.FindViewById<Button>(Resource.Id.EstatesButton);
            NursingButton = itemView.FindViewById<Button>(Resource.Id.NursingButton);
            EnvironmentalButton = itemView.FindViewById<Button>(Resource.Id.EnvironmentalButton);
            PortersButton = itemView.FindViewById<Button>(Resource.Id.PortersButton);
            BedsButton = itemView.FindViewById<Button>(Resource.Id.BedsButton);
            ActiveButton = itemView.FindViewById<ToggleButton>(Resource.Id.ActiveButton);
            DomesticButtonFrame = itemView.FindViewById<RelativeLayout>(Resource.Id.DomesticButtonFrame);
            EstatesButtonFrame = itemView.FindViewById<RelativeLayout>(Resource.Id.EstatesButtonFrame);
            NursingButtonFrame = itemView.FindViewById<RelativeLayout>(Resource.Id.NursingButtonFrame);
            EnvironmentalButtonFrame = itemView.FindViewById<RelativeLayout>(Resource.Id.EnvironmentalButtonFrame);
            PortersButtonFrame = itemView.FindViewById<RelativeLayout>(Resource.Id.PortersButtonFrame);
            BedsButtonFrame = itemView.FindViewById<RelativeLayout>(Resource.Id.BedsButtonFrame);
            ActiveButtonFrame = itemView.FindViewById<LinearLayout>(Resource.Id.ActiveButtonFrame);
            DomesticActionsList = itemView.FindViewById<RecyclerView>(Resource.Id.DomesticActionsList);
            EstatesActionsList = itemView.FindViewById<RecyclerView>(Resource.Id.EstatesActionsList);
            NursingActionsList = itemView.FindViewById<RecyclerView>(Resource.Id.NursingActionsList);
            EnvironmentalActionsList = itemView.FindViewById<RecyclerView>(Resource.Id.EnvironmentalActionsList);
            PortersActionsList = itemView.FindViewById<RecyclerView>(Resource.Id.PortersActionsList);
            BedsActionsList = itemView.FindViewById<RecyclerView>(Resource.Id.BedsActionsList);
            ViewImageButtonDomestic = itemView.FindViewById<Button>(Resource.Id.ViewImageButtonDomestic);
            TakeImageButtonDomestic = itemView.FindViewById<ImageButton>(Resource.Id.TakeImageButtonDomestic);
            CommentsBoxDomestic = itemView.FindViewById<EditText>(Resource.Id.CommentsBoxDomestic);
            DomesticViewTitle = itemView.FindViewById<TextView>(Resource.Id.DomesticViewTitle);
            ViewImageButtonEstates = itemView.FindViewById<Button>(Resource.Id.ViewImageButtonEstates);
            TakeImageButtonEstates = itemView.FindViewById<ImageButton>(Resource.Id.TakeImageButtonEstates);
            EstatesViewTitle = itemView.FindViewById<TextView>(Resource.Id.EstatesViewTitle);
            ViewImageButtonNursing = itemView.FindViewById<Button>(Resource.Id.ViewImageButtonNursing);
            TakeImageButtonNursing = itemView.FindViewById<ImageButton>(Resource.Id.TakeImageButtonNursing);
            CommentsBoxNursing = itemView.FindViewById<EditText>(Resource.Id.CommentsBoxNursing);
            NursingViewTitle = itemView.FindViewById<TextView>(Resource.Id.NursingViewTitle);
            ViewImageButtonEnvironmental = itemView.FindViewById<Button>(Resource.Id.ViewImageButtonEnvironmental);
            TakeImageButtonEnvironmental = itemView.FindViewById<ImageButton>(Resource.Id.TakeImageButtonEnvironmental);
            CommentsBoxEnvironmental = itemView.FindViewById<EditText>(Resource.Id.CommentsBoxEnvironmental);
            EnvironmentalViewTitle = itemView.FindViewById<TextView>(Resource.Id.EnvironmentalViewTitle);
            ViewImageButtonPorters = itemView.FindViewById<Button>(Resource.Id.ViewImageButtonPorters);
            TakeImageButtonPorters = itemView.FindViewById<ImageButton>(Resource.Id.TakeImageButtonPorters);
            CommentsBoxPorters = itemView.FindViewById<EditText>(Resource.Id.CommentsBoxPorters);
            PortersViewTitle = itemView.FindViewById<TextView>(Resource.Id.PortersViewTitle);
            ViewImageButtonBeds = itemView.FindViewById<Button>(Resource.Id.ViewImageButtonBeds);
            TakeImageButtonBeds = itemView.FindViewById<ImageButton>(Resource.Id.TakeImageButtonBeds);
            CommentsBoxBeds = itemView.FindViewById<EditText>(Resource.Id.CommentsBoxBeds);
            BedsViewTitle = itemView.FindViewById<TextView>(Resource.Id.BedsViewTitle);
            ComplimentaryCommentsSpace = itemView.FindViewById<TextView>(Resource.Id.ComplimentaryCommentsSpace);
            ComplimentaryComments = itemView.FindViewById<ImageButton>(Resource.Id.ComplimentaryComments);
        }
    }

    /// <summary>
    /// Adapter for one category's actions inside one questionnaire row. Items supplies both the
    /// names and the on/off states, indexed by the same position. Every state change is written
    /// into Items and then pushed to parentSource with ParentCellIndex and ActionsCategory, so the
    /// parent knows which row and category changed.
    /// </summary>
    public class ActionsAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Raised by OnClick with the tapped position when there is a subscriber.
        /// </summary>
        public event EventHandler<int> ItemClick;
        public ZenlaTro.Core.ActionsCheckBoxes Items;
        public QuestionnaireAdapter parentSource;

        /// <summary>
        /// Index of the owning questionnaire row, passed back on every commit, reset and comment
        /// call.
        /// </summary>
        public int ParentCellIndex;
        /// <summary>
        /// Category number; 2 switches to the row layout with a comment button and turns on comment
        /// handling.
        /// </summary>
        public int ActionsCategory = 0;

        public ActionsAdapter(ZenlaTro.Core.ActionsCheckBoxes items, QuestionnaireAdapter parentSource, int ParentCellIndex, int ActionsCategory)
        {
            Items = items;
            this.ParentCellIndex = ParentCellIndex;
            this.parentSource = parentSource;
            this.ActionsCategory = ActionsCategory;
        }

        /// <summary>
        /// The count comes from CheckBoxesNames only, so btnCheckBoxes must have at least as many
        /// entries or binding fails with an index error.
        /// </summary>
        public override int ItemCount
        { get { return Items.CheckBoxesNames.Count; } }

        /// <summary>
        /// viewType is ignored: the layout depends only on ActionsCategory, so all rows of one
        /// adapter share the same layout.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = null;
            if ((ActionsCategory) != 2)
            {
                itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.ActionItemRowView, parent, false);
            }
            else //for estates category (the comments button) we use a different view container (basically containing extra items at the end of the row)
            {
                itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.ActionItemEstatesRowView, parent, false);
            }


            ActionItemHolder ih = new ActionItemHolder(itemView, OnClick);
            return ih;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Index records the position, so click handlers, which only receive the sender, can
            // find the entry even after the holder is recycled for another position.
            ActionItemHolder ih = holder as ActionItemHolder;
            ih.Index = position;

            string ActionName = Items.CheckBoxesNames[position];
            bool ActionStatus = Items.btnCheckBoxes[position];

            ih.NameTextView.Text = ActionName;

            // Tag points back to the holder, so the shared click handlers reach Index and the
            // sibling views from the sender alone.
            ih.ActiveToggle.Tag = ih;
            // The background comes from the parent's IMG_TGL_ON or IMG_TGL_OFF resource ids and
            // follows the stored state, not the toggle's own checked state.
            if (ActionStatus)
            {
                SetViewBackground(ih.ActiveToggle, parentSource.IMG_TGL_ON);
            }
            else
            {
                SetViewBackground(ih.ActiveToggle, parentSource.IMG_TGL_OFF);
            }
            // Removing before adding keeps exactly one subscription per holder across rebinds. If
            // a recycled holder were bound twice without the removal, the handler would run twice
            // per tap, flipping false to true and back again, so the tap would seem to do nothing.
            ih.ActiveToggle.Click -= ActiveToggle_Click;
            ih.ActiveToggle.Click += ActiveToggle_Click;

            if ((ActionsCategory) == 2) //for estates category (the comments button) we use a different view container (basically containing extra items at the end of the row)
            {
                // Invisible rather than Gone keeps the button's space, so the row keeps the same
                // layout whether or not the action is on.
                if (ActionStatus)
                {
                    ih.CommentButton.Visibility = ViewStates.Visible;
                }
                else
                {
                    ih.CommentButton.Visibility = ViewStates.Invisible;
                }
                ih.CommentButton.Tag = ih;
                // Same remove-then-add pattern as the toggle, here for the comment button.
                ih.CommentButton.Click -= CommentButton_Click;
                ih.CommentButton.Click += CommentButton_Click;
            }
        }

        /// <summary>
        /// Flips the stored state for the tapped row, commits the whole Items object to the parent,
        /// then redraws the toggle. Example: an entry at index 3 that was false becomes true,
        /// CommitActions(ParentCellIndex, Items, ActionsCategory) runs, and the toggle gets
        /// IMG_TGL_ON.
        /// </summary>
        private void ActiveToggle_Click(object sender, EventArgs e)
        {
            // ToggleButton derives from Button, so this cast holds for the toggles this handler is
            // attached to.
            Button sentButton = sender as Button;
            ActionItemHolder ih = sentButton.Tag as ActionItemHolder;
            bool btnStat = Items.btnCheckBoxes[ih.Index];

            btnStat = !btnStat;
            Items.btnCheckBoxes[ih.Index] = btnStat;
            // The whole Items object goes to the parent, not just the changed entry.
            parentSource.CommitActions(ParentCellIndex, Items, ActionsCategory);

            if (btnStat)
            {
                SetViewBackground(ih.ActiveToggle, parentSource.IMG_TGL_ON);
            }
            else
            {
                SetViewBackground(ih.ActiveToggle, parentSource.IMG_TGL_OFF);
            }
            //if this is for the estates category, then it requires a comments button
            if ((ActionsCategory) == 2) //for estates category (the comments button) we use a different view container (basically containing extra items at the end of the row)
            {
                if (btnStat)
                {
                    ih.CommentButton.Visibility = ViewStates.Visible;
                }
                else
                {
                    ih.CommentButton.Visibility = ViewStates.Invisible;
                    // Turning an estates action off also hides its comment button and asks the
                    // parent to reset the comment stored for that row and action.
                    parentSource.ResetEstatesComment(ParentCellIndex, ih.Index);
                }
            }
        }

        private void SetViewBackground(View view, int ResourceId)
        {
            view.SetBackgroundResource(ResourceId);
        }

        /// <summary>
        /// Asks the parent to handle the comment for this row and action; the button is only
        /// visible while the action is on.
        /// </summary>
        private void CommentButton_Click(object sender, EventArgs e)
        {
            ImageButton sentButton = sender as ImageButton;
            ActionItemHolder ih = sentButton.Tag as ActionItemHolder;
            parentSource.SetEstatesComments(ParentCellIndex, ih.Index);
        }

        /// <summary>
        /// Passes a position to ItemClick subscribers; nothing happens when there are none.
        /// </summary>
        void OnClick(int position)
        {
            if (ItemClick != null)
            {
                ItemClick(this, position);
            }
        }
    }

    /// <summary>
    /// Holds the views of one action row. CommentButton is looked up in both layouts; if a layout
    /// has no view with that id it is null, which is why the adapter touches it only when
    /// ActionsCategory is 2.
    /// </summary>
    public class ActionItemHolder : RecyclerView.ViewHolder
    {
        /// <summary>
        /// Set on every bind to the row's current position.
        /// </summary>
        public int Index { get; set; }
        public ToggleButton ActiveToggle { get; set; }
        public TextView NameTextView { get; set; }
        public ImageButton CommentButton { get; set; }

        public ActionItemHolder(View  itemView, Action<int> listener) : base(itemView)
        {
            ActiveToggle = itemView.FindViewById<ToggleButton>(Resource.Id.ActiveToggle);
            NameTextView = itemView.FindViewById<TextView>(Resource.Id.NameTextView);
            CommentButton = itemView.FindViewById<ImageButton>(Resource.Id.CommentButton);
        }
    }

}
