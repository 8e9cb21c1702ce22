/*
 * Binds a RecyclerView of audit questions in which each row has six categories, Domestic, Estates,
 * Nursing, Environmental, Porters and Beds. Each category has a Pass/Fail button that opens a
 * frame of actions, comments and image buttons. Answers live only in each item's _QuestionParams:
 * binding rebuilds every part of a recycled row from it, and the handlers write user changes back
 * into it. Shared handlers find their row through the holder stored in each view's Tag and its
 * Index, which is set at bind time. Switching a row inactive wipes its answers, and popups and
 * image capture go through the RoomQuestionnaireActivity used as context.
 */
using System;
using Android.Support.V7.Widget;
using Android.Views;
using System.Collections.Generic;
using Android.Content;
using Android.Widget;
using Android.Content.Res;
using Android.Graphics;
using Android.Text;
using Android.Util;
using System.IO;
using System.Linq;
using Android.App;
using Plugin.Media;
using ZenlaTro.Core;
using Plugin.Media.Abstractions;
using static ZenlaTro.Core.DBConstants;
using Android.Graphics.Drawables;
using Android.Views.InputMethods;
using ZenlaTro.Android;

namespace ZenlaTro.Android
{
    /// <summary>
    /// Apart from the Items list this adapter holds no per-row state. The drawable ids below are
    /// applied through SetViewBackground to paint the category buttons and the Active toggle.
    /// </summary>
    public class QuestionnaireAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Expected to be a RoomQuestionnaireActivity. The popups, evidence capture and
        /// advisory-comment clearing cast it with 'as', so with any other context those casts give
        /// null and the calls throw NullReferenceException.
        /// </summary>
        public Context _Context;
        /// <summary>
        /// Row data indexed by adapter position. Holders, CommitActions, ResetCellData and the
        /// image methods all address rows by this index, so changing the list without rebinding the
        /// rows would make handlers write into the wrong question.
        /// </summary>
        public List<QuestionTextValues> Items;
        /// <summary>
        /// A category button gets the red background with text "Fail" while its frame is expanded,
        /// and the green one with "Pass" otherwise. The two toggle drawables below paint the Active
        /// button for enabled and disabled rows.
        /// </summary>
        public int IMG_BTN_PASS = Resource.Drawable.rounded_green_button_state;
        public int IMG_BTN_FAIL = Resource.Drawable.rounded_red_button_state;
        public int IMG_TGL_ON = Resource.Drawable.check_box_checked;
        public int IMG_TGL_OFF = Resource.Drawable.check_box_unchecked;
        /// <summary>
        /// Raised by OnClick with the adapter position that the holder passes to its callback.
        /// </summary>
        public event EventHandler<int> ItemClick;
        private bool hasStatus { get; set; }
        
        /// <summary>
        /// Category codes passed as plain ints to ActionsAdapter, CommitActions, ResetCellData, the
        /// image methods and the activity popups, so the values must stay the same for all of them.
        /// The switch and if chains here ignore any int outside 1 to 6.
        /// </summary>
        private enum Category : int { Domestic = 1, Estates = 2, Nursing = 3, Environmental = 4, Porters = 5, Beds = 6 }
        
        /// <summary>
        /// IsAuditSavedNoSubmited chooses where each row's answers come from. When it is false,
        /// every item gets fresh params built from the item itself; when it is true, saved params
        /// are restored by position. If it is true but QuestionnaireParams is null, items keep the
        /// _QuestionParams they already have, and because binding reads them they must already be
        /// set.
        /// </summary>
        public QuestionnaireAdapter(List<QuestionTextValues> items, global::Android.Content.Context _Context, bool IsAuditSavedNoSubmited, List<RoomQuestionnaireParams> QuestionnaireParams = null)
        {
            Items = items;
            this._Context = _Context;

            if (!IsAuditSavedNoSubmited)
            {
                foreach (QuestionTextValues item in Items)
                    item._QuestionParams = new RoomQuestionnaireParams(item);
            }
            else if (QuestionnaireParams != null)
            {
                // Saved params are matched to questions only by position, so entry idx must belong
                // to items[idx]. A saved list longer than items makes items[idx] throw
                // ArgumentOutOfRangeException, and a shorter one leaves the remaining items
                // untouched.
                for (int idx = 0; idx < QuestionnaireParams.Count; idx++)
                {
                    RoomQuestionnaireParams parm = QuestionnaireParams.ElementAt(idx);
                    // Active mirrors bEnabledCell as 1 or 0, so the item's own flag agrees with
                    // the restored enabled state. For example, a saved row with bEnabledCell false
                    // becomes Active 0.
                    items[idx].Active = parm.bEnabledCell?1:0;
                    items[idx]._QuestionParams = parm;
                }
            }
            hasStatus = hasStatus;  // keep compiler from saying this is not used
        }

        public override int ItemCount
        {
            get { return Items.Count; }
        }

        /// <summary>
        /// ElementAt on a List indexes directly, so an index outside 0 to Count-1 throws
        /// ArgumentOutOfRangeException rather than returning null.
        /// </summary>
        public QuestionTextValues GetItemFromIndex(int indx)
        {
            return Items.ElementAt(indx);
        }

        /// <summary>
        /// Every row uses the same layout, so viewType is ignored. Inflating with attachToRoot
        /// false lets the RecyclerView attach the view itself while the view still takes its layout
        /// parameters from parent. OnClick goes to the holder's constructor, and ItemClick fires
        /// only when the holder invokes it.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View root = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.Questionnaire_Row_Clean, parent, false);
            QuestionnaireItemHolder viewHolder = new QuestionnaireItemHolder(root, OnClick);
            return viewHolder;
        }

        /// <summary>
        /// Each time a row is displayed it is bound with the row data
        /// </summary>
        /// <param name="holder">View holder whom is displaying the record</param>
        /// <param name="position">Row index</param>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // The cast relies on every holder coming from OnCreateViewHolder above.
            var viewHolder = holder as QuestionnaireItemHolder;
            // Index must be stored before ConfigureRowCell runs, because that method,
            // SetCellActive and every later handler find the row through viewHolder.Index. Without
            // it, a recycled holder would keep acting on the position it showed before.
            viewHolder.Index = position;
            var currentRecord = Items[position];
            ConfigureRowCell(viewHolder, currentRecord);
            // Only the first row shows the section header. Because holders are recycled, the Gone
            // branch is needed to hide a header left over from position 0.
            viewHolder.SectionHeader.Visibility = (position == 0 ? ViewStates.Visible : ViewStates.Gone);
        }


        /// <summary>
        /// Resets every part of a recycled row from the model in this order: titles, question text,
        /// frame and button visibility, action grids, flag-dependent headers, Pass/Fail faces,
        /// comments, the active state and finally event handlers. Each visibility is set in both
        /// directions because a holder arrives still showing the previous row's state.
        /// </summary>
        private void ConfigureRowCell(QuestionnaireItemHolder viewHolder, QuestionTextValues model)
        {
            // Titles are read again on every bind, so a change to the localisation strings shows
            // up the next time each row is bound.
            ApplyLocalisation(viewHolder);

            // ItemDescriptionFrame
            viewHolder.QuestionTextView.Text = model.QuestionName;
            viewHolder.QuestionItemDescriptionTextView.Text = model.QuestionDescription;
            viewHolder.HeaderItemDescription.Visibility = ViewStates.Visible;
            if (string.IsNullOrEmpty(model.QuestionDescription))
            {
                viewHolder.HeaderItemDescription.Visibility = ViewStates.Gone;
            }

            // Cell frame visibility
            viewHolder.DomesticFrame.Visibility = ViewStates.Gone;
            viewHolder.EstatesFrame.Visibility = ViewStates.Gone;
            viewHolder.NursingFrame.Visibility = ViewStates.Gone;
            viewHolder.EnvironmentalFrame.Visibility = ViewStates.Gone;
            viewHolder.PortersFrame.Visibility = ViewStates.Gone;
            viewHolder.BedsFrame.Visibility = ViewStates.Gone;

            // View main buttons hide camera if no image after submit
            viewHolder.ViewImageButtonDomestic.Visibility = ViewStates.Invisible;
            viewHolder.ViewImageButtonEstates.Visibility = ViewStates.Invisible; // By default, it should never be visible, so we set it to invisible since its defined 'Visible' in xml
            viewHolder.ViewImageButtonNursing.Visibility = ViewStates.Invisible;
            viewHolder.ViewImageButtonEnvironmental.Visibility = ViewStates.Invisible;
            viewHolder.ViewImageButtonPorters.Visibility = ViewStates.Invisible;
            viewHolder.ViewImageButtonBeds.Visibility = ViewStates.Invisible;

            // A category flagged with 1 has its Pass/Fail button made Invisible, so the button
            // keeps its space in the row; any other value shows the button. For instance,
            // IsNursing = 1 hides only the Nursing button.
            viewHolder.DomesticButton.Visibility = (model._QuestionParams.IsDomestic == 1 ? ViewStates.Invisible : ViewStates.Visible);
            viewHolder.EstatesButton.Visibility = (model._QuestionParams.IsEstates == 1 ? ViewStates.Invisible : ViewStates.Visible);
            viewHolder.NursingButton.Visibility = (model._QuestionParams.IsNursing == 1 ? ViewStates.Invisible : ViewStates.Visible);
            viewHolder.EnvironmentalButton.Visibility = (model._QuestionParams.IsEnvironmental == 1 ? ViewStates.Invisible : ViewStates.Visible);
            viewHolder.PortersButton.Visibility = (model._QuestionParams.IsPorters == 1 ? ViewStates.Invisible : ViewStates.Visible);
            viewHolder.BedsButton.Visibility = (model._QuestionParams.IsBeds == 1 ? ViewStates.Invisible : ViewStates.Visible);

            // A frame is open exactly when its category is marked expanded (failed), so the open
            // state survives scrolling. The description frame and its header follow
            // bItemDescriptionExpanded, which CheckIfQuestionIsExtended keeps in step with the
            // category flags after each click.
            viewHolder.DomesticFrame.Visibility = model._QuestionParams.bDomesticExpanted ? ViewStates.Visible : ViewStates.Gone;
            viewHolder.EstatesFrame.Visibility = model._QuestionParams.bEstatesExpanted ? ViewStates.Visible : ViewStates.Gone;
            viewHolder.NursingFrame.Visibility = model._QuestionParams.bNursingExpanted ? ViewStates.Visible : ViewStates.Gone;
            viewHolder.EnvironmentalFrame.Visibility = model._QuestionParams.bEnvironmentalExpanted ? ViewStates.Visible : ViewStates.Gone;
            viewHolder.PortersFrame.Visibility = model._QuestionParams.bPortersExpanted ? ViewStates.Visible : ViewStates.Gone;
            viewHolder.BedsFrame.Visibility = model._QuestionParams.bBedsExpanted ? ViewStates.Visible : ViewStates.Gone;
            viewHolder.ItemDescriptionFrame.Visibility = model._QuestionParams.bItemDescriptionExpanted ? ViewStates.Visible : ViewStates.Gone;
            viewHolder.HeaderItemDescription.Visibility = model._QuestionParams.bItemDescriptionExpanted ? ViewStates.Visible : ViewStates.Gone;

            // Action grids are rebuilt after the expanded flags are applied, because an adapter is
            // attached only for expanded categories.
            ConfigureCellActionLists(viewHolder, model);

            //Special cases for specific users:

            //Headers
            viewHolder.HeaderEnvironmental.Visibility = ViewStates.Gone;
            // The Environmental, Porters and Beds headers and button frames are hidden by default,
            // and only the IHT_SUPPORT_STAFF branch below shows them again.
            viewHolder.EnvironmentalButtonFrame.Visibility = ViewStates.Gone;
            viewHolder.HeaderPorters.Visibility = ViewStates.Gone;
            viewHolder.PortersButtonFrame.Visibility = ViewStates.Gone;
            viewHolder.HeaderBeds.Visibility = ViewStates.Gone;
            viewHolder.BedsButtonFrame.Visibility = ViewStates.Gone;

            // With EACH_BED_QUESTIONNAIRE the complimentary-comments button and its spacer are
            // shown. SetCellActive later colours the button for active rows and makes it Invisible
            // for inactive ones.
            if (DBConstants.AppFlags.Contains(eCAMAppFlags.EACH_BED_QUESTIONNAIRE))
            {
                viewHolder.ComplimentaryCommentsSpace.Visibility = ViewStates.Visible;
                viewHolder.ComplimentaryComments.Visibility = ViewStates.Visible;
            }
            else
            {
                viewHolder.ComplimentaryCommentsSpace.Visibility = ViewStates.Gone;
                viewHolder.ComplimentaryComments.Visibility = ViewStates.Gone;
            }

            // GARNOVIO leaves only the Domestic column: the other five headers and button frames
            // are hidden. The Active header and button frames get weight 0, so the LinearLayout
            // gives them no share of the leftover width. Because this is tested first, GARNOVIO
            // wins over IHT_SUPPORT_STAFF when both flags are present.
            if (DBConstants.AppFlags.Contains(eCAMAppFlags.GARNOVIO))
            {
                viewHolder.HeaderEstates.Visibility = ViewStates.Gone;
                viewHolder.EstatesButtonFrame.Visibility = ViewStates.Gone;
                viewHolder.HeaderNursing.Visibility = ViewStates.Gone;
                viewHolder.NursingButtonFrame.Visibility = ViewStates.Gone;

                viewHolder.HeaderEnvironmental.Visibility = ViewStates.Gone;
                viewHolder.EnvironmentalButtonFrame.Visibility = ViewStates.Gone;
                viewHolder.HeaderPorters.Visibility = ViewStates.Gone;
                viewHolder.PortersButtonFrame.Visibility = ViewStates.Gone;
                viewHolder.HeaderBeds.Visibility = ViewStates.Gone;
                viewHolder.BedsButtonFrame.Visibility = ViewStates.Gone;

                (viewHolder.ActiveButtonFrame.LayoutParameters as LinearLayout.LayoutParams).Weight = 0;
                (viewHolder.HeaderActive.LayoutParameters as LinearLayout.LayoutParams).Weight = 0;
            }
            else if (DBConstants.AppFlags.Contains(eCAMAppFlags.IHT_SUPPORT_STAFF))
            {
                // IHT_SUPPORT_STAFF shows all six category columns and uses smaller header text.
                viewHolder.HeaderEnvironmental.Visibility = ViewStates.Visible;
                viewHolder.EnvironmentalButtonFrame.Visibility = ViewStates.Visible;
                viewHolder.HeaderPorters.Visibility = ViewStates.Visible;
                viewHolder.PortersButtonFrame.Visibility = ViewStates.Visible;
                viewHolder.HeaderBeds.Visibility = ViewStates.Visible;
                viewHolder.BedsButtonFrame.Visibility = ViewStates.Visible;
                // In some versions the screen came out differently so I changed the header text size... I could have changed the weights but I also need
                // the environmental to be as narrow as possible to stop it clashing with the toggle so I chose to this instead.
                viewHolder.HeaderDomesticTitle.TextSize = 13;
                viewHolder.HeaderEstatesTitle.TextSize = 13;
                viewHolder.HeaderNursingTitle.TextSize = 13;
                viewHolder.HeaderEnvironmentalTitle.TextSize = 13;
                viewHolder.HeaderPortersTitle.TextSize = 13;
                viewHolder.HeaderBedsTitle.TextSize = 13;
            }

            // Set buttons background and text
            if (model._QuestionParams.bDomesticExpanted)
            {
                // An expanded category is a failed check, so its button shows red "Fail"; a
                // collapsed one shows green "Pass". The click handlers and ResetCellFrame use the
                // same pairing, so all of them must change together.
                SetViewBackground(viewHolder.DomesticButton, IMG_BTN_FAIL);
                viewHolder.DomesticButton.Text = "Fail";
            }
            else
            {
                SetViewBackground(viewHolder.DomesticButton, IMG_BTN_PASS);
                viewHolder.DomesticButton.Text = "Pass";
            }
            if (model._QuestionParams.bEstatesExpanted)
            {
                SetViewBackground(viewHolder.EstatesButton, IMG_BTN_FAIL);
                viewHolder.EstatesButton.Text = "Fail";
            }
            else
            {
                SetViewBackground(viewHolder.EstatesButton, IMG_BTN_PASS);
                viewHolder.EstatesButton.Text = "Pass";
            }
            if (model._QuestionParams.bNursingExpanted)
            {
                SetViewBackground(viewHolder.NursingButton, IMG_BTN_FAIL);
                viewHolder.NursingButton.Text = "Fail";
            }
            else
            {
                SetViewBackground(viewHolder.NursingButton, IMG_BTN_PASS);
                viewHolder.NursingButton.Text = "Pass";
            }
            if (model._QuestionParams.bEnvironmentalExpanted)
            {
                SetViewBackground(viewHolder.EnvironmentalButton, IMG_BTN_FAIL);
                viewHolder.EnvironmentalButton.Text = "Fail";
            }
            else
            {
                SetViewBackground(viewHolder.EnvironmentalButton, IMG_BTN_PASS);
                viewHolder.EnvironmentalButton.Text = "Pass";
            }
            if (model._QuestionParams.bPortersExpanted)
            {
                SetViewBackground(viewHolder.PortersButton, IMG_BTN_FAIL);
                viewHolder.PortersButton.Text = "Fail";
            }
            else
            {
                SetViewBackground(viewHolder.PortersButton, IMG_BTN_PASS);
                viewHolder.PortersButton.Text = "Pass";
            }
            if (model._QuestionParams.bBedsExpanted)
            {
                SetViewBackground(viewHolder.BedsButton, IMG_BTN_FAIL);
                viewHolder.BedsButton.Text = "Fail";
            }
            else
            {
                SetViewBackground(viewHolder.BedsButton, IMG_BTN_PASS);
                viewHolder.BedsButton.Text = "Pass";
            }

            // Set category comments currently selected for this cell
            viewHolder.CommentsBoxDomestic.Text = model._QuestionParams.strDomesticComments;
            // Estates has no single comments box. Its comments are kept per action in
            // strEstatesComments, edited through SetEstatesComments, and cleared by
            // ResetEstatesComment and ResetCellData.
            viewHolder.CommentsBoxNursing.Text = model._QuestionParams.strNursingComments;
            viewHolder.CommentsBoxEnvironmental.Text = model._QuestionParams.strEnvironmentalComments;
            viewHolder.CommentsBoxPorters.Text = model._QuestionParams.strPortersComments;
            viewHolder.CommentsBoxBeds.Text = model._QuestionParams.strBedsComments;

            // Set the active / inactive status
            bool IsEnabledCell = (model._QuestionParams.bEnabledCell);
            // SetCellActive runs before the handlers are rebound. For an inactive row it also goes
            // through ResetCellFrame, so binding a disabled row clears all of that row's category
            // data in the model as well.
            SetCellActive(viewHolder, IsEnabledCell);

            // Tags must be set before any handler can fire, because every handler gets the holder,
            // and through it the row index, from the sender's Tag.
            SetTagsToObjects(viewHolder);
            // Handlers are removed first so that a holder rebound for an inactive row keeps no
            // listeners from its previous row. They are added back only when this row is enabled.
            UnregisterClicks(viewHolder);
            if (IsEnabledCell)
                RegisterClicks(viewHolder);

            // The Active toggle is wired for every row, enabled or not, so a disabled row can be
            // switched back on. Removing the handler before adding it keeps exactly one
            // subscription however often the holder is rebound.
            viewHolder.ActiveButton.Click -= ActiveButton_Click;
            viewHolder.ActiveButton.Click += ActiveButton_Click;
        }

        /// <summary>
        /// Each category title appears twice, in the column header and in the expanded frame, and
        /// both use the same localisation key.
        /// </summary>
        private void ApplyLocalisation(QuestionnaireItemHolder viewHolder)
        {
            viewHolder.HeaderDomesticTitle.Text = Localisation.LocalisationStrings["localisation_Domestic_key"];
            viewHolder.DomesticViewTitle.Text = Localisation.LocalisationStrings["localisation_Domestic_key"];
            viewHolder.HeaderEstatesTitle.Text = Localisation.LocalisationStrings["localisation_Estates_key"];
            viewHolder.EstatesViewTitle.Text = Localisation.LocalisationStrings["localisation_Estates_key"];
            viewHolder.HeaderNursingTitle.Text = Localisation.LocalisationStrings["localisation_Nursing_key"];
            viewHolder.NursingViewTitle.Text = Localisation.LocalisationStrings["localisation_Nursing_key"];
            viewHolder.HeaderEnvironmentalTitle.Text = Localisation.LocalisationStrings["localisation_Environmental_key"];
            viewHolder.EnvironmentalViewTitle.Text = Localisation.LocalisationStrings["localisation_Environmental_key"];
            viewHolder.HeaderPortersTitle.Text = Localisation.LocalisationStrings["localisation_Porters_key"];
            viewHolder.PortersViewTitle.Text = Localisation.LocalisationStrings["localisation_Porters_key"];
            viewHolder.HeaderBedsTitle.Text = Localisation.LocalisationStrings["localisation_Beds_key"];
            viewHolder.BedsViewTitle.Text = Localisation.LocalisationStrings["localisation_Beds_key"];
        }

        /// <summary>
        /// Grid widths come from the screen width in dp. Domestic, Nursing, Environmental, Porters
        /// and Beds allow about 300 dp per column, and Estates allows about 450 dp.
        /// </summary>
        private void ConfigureCellActionLists(QuestionnaireItemHolder viewHolder, QuestionTextValues model)
        {
            // Set the columns of each action list
            viewHolder.DomesticActionsList.HasFixedSize = true;
            DisplayMetrics metrics = _Context.Resources.DisplayMetrics;
            // Worked example: 1600 px at density 2.0 gives 800 dp. Then 800 / 300 = 2.67 and 800 /
            // 450 = 1.78, which Convert.ToInt32 rounds to the nearest whole number, giving 3 and 2
            // columns.
            int widthInDp = ConvertPixelsToDp(metrics.WidthPixels);
            double noOfColumnsDomestic = Convert.ToDouble(widthInDp) / 300;
            int columnsDomestic = Convert.ToInt32(noOfColumnsDomestic);
            //no of columns needs to be assigned as space needed for each item e.g. width in dp//300
            double noOfColumnsOthers = Convert.ToDouble(widthInDp) / 450;
            int columnsOthers = Convert.ToInt32(noOfColumnsOthers);
            // Only the Estates count is raised to at least 1, which happens when the width is 225
            // dp or less, because 225 / 450 = 0.5 rounds to even, which is 0.
            if (columnsOthers <= 0)
            {
                columnsOthers = 1;
            }
            // A new GridLayoutManager is created on every bind, so the column count always matches
            // the current screen width.
            viewHolder.DomesticActionsList.SetLayoutManager(new GridLayoutManager(_Context, columnsDomestic)); // probably wants to be 2 columns unless your device is bigger than a 10 inch tablet (this should be configurable based on data sent to the device)
            viewHolder.EstatesActionsList.SetLayoutManager(new GridLayoutManager(_Context, columnsOthers));
            viewHolder.NursingActionsList.SetLayoutManager(new GridLayoutManager(_Context, columnsDomestic));
            viewHolder.EnvironmentalActionsList.SetLayoutManager(new GridLayoutManager(_Context, columnsDomestic));
            viewHolder.PortersActionsList.SetLayoutManager(new GridLayoutManager(_Context, columnsDomestic));
            viewHolder.BedsActionsList.SetLayoutManager(new GridLayoutManager(_Context, columnsDomestic));

            // Only expanded categories get an ActionsAdapter. It receives this adapter, the row
            // index and the category number, which is the same pair CommitActions takes. Collapsed
            // categories leave the list's current adapter in place, inside a frame that is Gone.
            if (model._QuestionParams.bDomesticExpanted)
                viewHolder.DomesticActionsList.SetAdapter(new ActionsAdapter(model._QuestionParams.mDomesticData, this, viewHolder.Index, (int)Category.Domestic));

            if (model._QuestionParams.bEstatesExpanted)
                viewHolder.EstatesActionsList.SetAdapter(new ActionsAdapter(model._QuestionParams.mEstatesData, this, viewHolder.Index, (int)Category.Estates));

            if (model._QuestionParams.bNursingExpanted)
                viewHolder.NursingActionsList.SetAdapter(new ActionsAdapter(model._QuestionParams.mNursingData, this, viewHolder.Index, (int)Category.Nursing));

            if (model._QuestionParams.bEnvironmentalExpanted)
                viewHolder.EnvironmentalActionsList.SetAdapter(new ActionsAdapter(model._QuestionParams.mEnvironmentalData, this, viewHolder.Index, (int)Category.Environmental));

            if (model._QuestionParams.bPortersExpanted)
                viewHolder.PortersActionsList.SetAdapter(new ActionsAdapter(model._QuestionParams.mPortersData, this, viewHolder.Index, (int)Category.Porters));

            if (model._QuestionParams.bBedsExpanted)
                viewHolder.BedsActionsList.SetAdapter(new ActionsAdapter(model._QuestionParams.mBedsData, this, viewHolder.Index, (int)Category.Beds));

        }

        /// <summary>
        /// Divides physical pixels by the display density and truncates toward zero. For example,
        /// 1080 px at density 2.625 gives 411.43, returned as 411 dp.
        /// </summary>
        private int ConvertPixelsToDp(float pixelValue)
        {
            var dp = (int)((pixelValue) / _Context.Resources.DisplayMetrics.Density);
            return dp;
        }

        /// <summary>
        /// Applies the enabled or disabled look and behaviour to one row. Enabling only restores
        /// colours, buttons and handlers. Disabling also wipes the row's answers through
        /// ResetCellFrame and, with EACH_BED_QUESTIONNAIRE, its advisory comments, so re-enabling a
        /// row never brings old data back.
        /// </summary>
        private void SetCellActive(QuestionnaireItemHolder viewHolder, bool isActive)
        {
            if (isActive)
            {
                // Re-enable following rows
                viewHolder.RectificationsFrame.Enabled = true;
                // An enabled row is drawn at full opacity, and the disabled branch dims the same
                // frame to half.
                viewHolder.RectificationsFrame.Alpha = 1;
                viewHolder.QuestionItemDescriptionTextView.SetTextColor(ColorStateList.ValueOf(Color.Black));
                viewHolder.QuestionTextView.SetTextColor(ColorStateList.ValueOf(Color.Black));
                viewHolder.DomesticButton.SetTextColor(ColorStateList.ValueOf(Color.White));
                viewHolder.EstatesButton.SetTextColor(ColorStateList.ValueOf(Color.White));
                viewHolder.NursingButton.SetTextColor(ColorStateList.ValueOf(Color.White));
                viewHolder.EnvironmentalButton.SetTextColor(ColorStateList.ValueOf(Color.White));
                viewHolder.PortersButton.SetTextColor(ColorStateList.ValueOf(Color.White));
                viewHolder.BedsButton.SetTextColor(ColorStateList.ValueOf(Color.White));

                // All six category buttons accept clicks again, and RegisterClicks below attaches
                // their handlers.
                viewHolder.DomesticButton.Enabled = viewHolder.EstatesButton.Enabled = viewHolder.NursingButton.Enabled = viewHolder.EnvironmentalButton.Enabled =
                    viewHolder.PortersButton.Enabled = viewHolder.BedsButton.Enabled = true;

                // The complimentary-comments button is orange when the question already has
                // advisory comments and grey otherwise. The drawable is fetched through the
                // activity, so _Context must be a RoomQuestionnaireActivity here.
                if (DBConstants.AppFlags.Contains(eCAMAppFlags.EACH_BED_QUESTIONNAIRE))
                {
                    QuestionTextValues curCell = Items[viewHolder.Index];
                    viewHolder.ComplimentaryComments.Visibility = ViewStates.Visible;
                    RoomQuestionnaireActivity act = _Context as RoomQuestionnaireActivity;
                    if (curCell.HasAdvisoryComments)
                        viewHolder.ComplimentaryComments.Background = act.GetDrawable(Resource.Drawable.rounded_orange_button_state);
                    else
                        viewHolder.ComplimentaryComments.Background = act.GetDrawable(Resource.Drawable.rounded_grey_button_state);
                }

                // RegisterClicks removes handlers before adding them, so the later call in
                // ConfigureRowCell does not subscribe them twice.
                RegisterClicks(viewHolder);
                
                SetViewBackground(viewHolder.ActiveButton, IMG_TGL_ON);
            }
            else
            {
                // Re-enable following rows
                viewHolder.RectificationsFrame.Enabled = true;
                // Half opacity marks a disabled row. The frame itself stays enabled, and the
                // category buttons are disabled one by one below.
                viewHolder.RectificationsFrame.Alpha = 0.5f;

                viewHolder.DomesticButton.SetTextColor(ColorStateList.ValueOf(Color.Gray));
                viewHolder.DomesticButton.SetTextColor(ColorStateList.ValueOf(Color.Black));
                viewHolder.EstatesButton.SetTextColor(ColorStateList.ValueOf(Color.Black));
                viewHolder.NursingButton.SetTextColor(ColorStateList.ValueOf(Color.Black));
                viewHolder.EnvironmentalButton.SetTextColor(ColorStateList.ValueOf(Color.Black));
                viewHolder.PortersButton.SetTextColor(ColorStateList.ValueOf(Color.Black));
                viewHolder.BedsButton.SetTextColor(ColorStateList.ValueOf(Color.Black));

                // Disabling these buttons blocks Pass/Fail clicks, while the Active toggle, which
                // is not touched here, stays usable.
                viewHolder.DomesticButton.Enabled = viewHolder.EstatesButton.Enabled = viewHolder.NursingButton.Enabled = viewHolder.EnvironmentalButton.Enabled =
                    viewHolder.PortersButton.Enabled = viewHolder.BedsButton.Enabled = false;

                // Turning a row off also drops its advisory comments, both on the item and in the
                // activity keyed by pkElementId. The comments button is hidden but keeps its
                // space.
                if (DBConstants.AppFlags.Contains(eCAMAppFlags.EACH_BED_QUESTIONNAIRE))
                {
                    viewHolder.ComplimentaryComments.Visibility = ViewStates.Invisible;
                    RoomQuestionnaireActivity act = _Context as RoomQuestionnaireActivity;
                    QuestionTextValues curCell = Items[viewHolder.Index];
                    curCell.HasAdvisoryComments = false;
                    act.ClearAdvisoryCommentsForQestion(curCell.pkElementId);
                }
                // Handlers are removed before ResetCellFrame empties the comments boxes, so those
                // text changes are not copied back through the TextChanged handlers.
                SetViewBackground(viewHolder.ActiveButton, IMG_TGL_OFF);
                UnregisterClicks(viewHolder);
                ResetCellFrame(viewHolder);
            }

            // The toggle's checked state is set last, from isActive, so it matches whichever
            // branch ran.
            viewHolder.ActiveButton.Checked = isActive;
        }

        /// <summary>
        /// Returns a row to its untouched state. Every category button goes back to green Pass with
        /// no actions adapter, then the model data is cleared through ResetCellData, then the
        /// comment boxes are emptied and all frames, including the description frame, are
        /// collapsed.
        /// </summary>
        private void ResetCellFrame(QuestionnaireItemHolder viewHolder)
        {
            SetViewBackground(viewHolder.DomesticButton, IMG_BTN_PASS);
            viewHolder.DomesticButton.Text = "Pass";
            viewHolder.DomesticActionsList.SetAdapter(null);

            SetViewBackground(viewHolder.EstatesButton, IMG_BTN_PASS);
            viewHolder.EstatesButton.Text = "Pass";
            viewHolder.EstatesActionsList.SetAdapter(null);

            SetViewBackground(viewHolder.NursingButton, IMG_BTN_PASS);
            viewHolder.NursingButton.Text = "Pass";
            viewHolder.NursingActionsList.SetAdapter(null);

            SetViewBackground(viewHolder.EnvironmentalButton, IMG_BTN_PASS);
            viewHolder.EnvironmentalButton.Text = "Pass";
            viewHolder.EnvironmentalActionsList.SetAdapter(null);

            SetViewBackground(viewHolder.PortersButton, IMG_BTN_PASS);
            viewHolder.PortersButton.Text = "Pass";
            viewHolder.PortersActionsList.SetAdapter(null);

            SetViewBackground(viewHolder.BedsButton, IMG_BTN_PASS);
            viewHolder.BedsButton.Text = "Pass"; viewHolder.BedsActionsList.SetAdapter(null);

            // ResetCellData changes the shared model and not just the views, so this reset is
            // still there when the row is rebound.
            ResetCellData(viewHolder.Index, (int)Category.Domestic);
            ResetCellData(viewHolder.Index, (int)Category.Estates);
            ResetCellData(viewHolder.Index, (int)Category.Nursing);
            ResetCellData(viewHolder.Index, (int)Category.Environmental);
            ResetCellData(viewHolder.Index, (int)Category.Porters);
            ResetCellData(viewHolder.Index, (int)Category.Beds);

            viewHolder.CommentsBoxDomestic.Text = viewHolder.CommentsBoxNursing.Text = viewHolder.CommentsBoxEnvironmental.Text = viewHolder.CommentsBoxPorters.Text = viewHolder.CommentsBoxBeds.Text = string.Empty;

            viewHolder.DomesticFrame.Visibility = viewHolder.ItemDescriptionFrame.Visibility = viewHolder.EstatesFrame.Visibility = viewHolder.NursingFrame.Visibility = viewHolder.EnvironmentalFrame.Visibility =
                        viewHolder.PortersFrame.Visibility = viewHolder.BedsFrame.Visibility = ViewStates.Gone;
            viewHolder.ViewImageButtonDomestic.Visibility = viewHolder.ViewImageButtonEstates.Visibility = viewHolder.ViewImageButtonNursing.Visibility =viewHolder.ViewImageButtonEnvironmental.Visibility = 
                viewHolder.ViewImageButtonPorters.Visibility = viewHolder.ViewImageButtonBeds.Visibility = ViewStates.Invisible;
        }

        /// <summary>
        /// Every interactive view in the row points back to its holder, which lets one handler per
        /// category serve all rows: at event time a handler reads Tag, then holder.Index, then
        /// Items. Because Index is refreshed on each bind, a recycled view always acts on the row
        /// it currently shows.
        /// </summary>
        private void SetTagsToObjects(QuestionnaireItemHolder viewHolder)
        {
            viewHolder.ActiveButton.Tag = viewHolder;
            viewHolder.DomesticButton.Tag = viewHolder;
            viewHolder.EstatesButton.Tag = viewHolder;
            viewHolder.NursingButton.Tag = viewHolder;
            viewHolder.EnvironmentalButton.Tag = viewHolder;
            viewHolder.PortersButton.Tag = viewHolder;
            viewHolder.BedsButton.Tag = viewHolder;
            viewHolder.CommentsBoxNursing.Tag = viewHolder;
            viewHolder.CommentsBoxDomestic.Tag = viewHolder;
            viewHolder.CommentsBoxEnvironmental.Tag = viewHolder;
            viewHolder.CommentsBoxPorters.Tag = viewHolder;
            viewHolder.CommentsBoxBeds.Tag = viewHolder;

            viewHolder.TakeImageButtonDomestic.Tag = viewHolder;
            viewHolder.TakeImageButtonEstates.Tag = viewHolder;
            viewHolder.TakeImageButtonNursing.Tag = viewHolder;
            viewHolder.TakeImageButtonEnvironmental.Tag = viewHolder;
            viewHolder.TakeImageButtonPorters.Tag = viewHolder;
            viewHolder.TakeImageButtonBeds.Tag = viewHolder;

            viewHolder.ViewImageButtonEstates.Tag = viewHolder;
            viewHolder.ViewImageButtonNursing.Tag = viewHolder;
            viewHolder.ViewImageButtonEnvironmental.Tag = viewHolder;
            viewHolder.ViewImageButtonDomestic.Tag = viewHolder;
            viewHolder.ViewImageButtonPorters.Tag = viewHolder;
            viewHolder.ViewImageButtonBeds.Tag = viewHolder;
            viewHolder.ComplimentaryComments.Tag = viewHolder;
        }

        /// <summary>
        /// Removing a handler that is not attached has no effect on a .NET event, so this may be
        /// called on a holder in any state. The Active toggle and the view-image buttons are not
        /// handled here.
        /// </summary>
        private void UnregisterClicks(QuestionnaireItemHolder viewHolder)
        {
            viewHolder.DomesticButton.Click -= DomesticButton_Click;
            viewHolder.EstatesButton.Click -= EstatesButton_Click;
            viewHolder.NursingButton.Click -= NursingButton_Click;
            viewHolder.EnvironmentalButton.Click -= EnvironmentalButton_Click;

            viewHolder.PortersButton.Click -= PortersButton_Click;
            viewHolder.BedsButton.Click -= BedsButton_Click;

            viewHolder.TakeImageButtonDomestic.Click -= TakeImageButtonDomestic_Click;
            viewHolder.TakeImageButtonEstates.Click -= TakeImageButtonEstates_Click;
            viewHolder.TakeImageButtonNursing.Click -= TakeImageButtonNursing_Click;
            viewHolder.TakeImageButtonEnvironmental.Click -= TakeImageButtonEnvironmental_Click;
            viewHolder.TakeImageButtonPorters.Click -= TakeImageButtonPorters_Click;
            viewHolder.TakeImageButtonBeds.Click -= TakeImageButtonBeds_Click;

            viewHolder.CommentsBoxDomestic.TextChanged -= CommentsBoxDomestic_TextChanged;
            viewHolder.CommentsBoxNursing.TextChanged -= CommentsBoxNursing_TextChanged;
            viewHolder.CommentsBoxEnvironmental.TextChanged -= CommentsBoxEnvironmental_TextChanged;
            viewHolder.CommentsBoxPorters.TextChanged -= CommentsBoxPorters_TextChanged;
            viewHolder.CommentsBoxBeds.TextChanged -= CommentsBoxBeds_TextChanged;

            viewHolder.ComplimentaryComments.Click -= ComplimentaryComments_Click;
        }

        /// <summary>
        /// Starts by unregistering so that repeated calls, such as from SetCellActive and then from
        /// ConfigureRowCell on the same bind, never stack a second subscription on any event.
        /// </summary>
        private void RegisterClicks(QuestionnaireItemHolder viewHolder)
        {
            UnregisterClicks(viewHolder);

            viewHolder.DomesticButton.Click += DomesticButton_Click;
            viewHolder.EstatesButton.Click += EstatesButton_Click;
            viewHolder.NursingButton.Click += NursingButton_Click;
            viewHolder.EnvironmentalButton.Click += EnvironmentalButton_Click;
            viewHolder.PortersButton.Click += PortersButton_Click;
            viewHolder.BedsButton.Click += BedsButton_Click;

            viewHolder.TakeImageButtonDomestic.Click += TakeImageButtonDomestic_Click;
            viewHolder.TakeImageButtonEstates.Click += TakeImageButtonEstates_Click;
            viewHolder.TakeImageButtonNursing.Click += TakeImageButtonNursing_Click;
            viewHolder.TakeImageButtonEnvironmental.Click += TakeImageButtonEnvironmental_Click;
            viewHolder.TakeImageButtonPorters.Click += TakeImageButtonPorters_Click;
            viewHolder.TakeImageButtonBeds.Click += TakeImageButtonBeds_Click;
            
            viewHolder.CommentsBoxNursing.TextChanged += CommentsBoxNursing_TextChanged;
            viewHolder.CommentsBoxDomestic.TextChanged += CommentsBoxDomestic_TextChanged;
            viewHolder.CommentsBoxEnvironmental.TextChanged += CommentsBoxEnvironmental_TextChanged;
            viewHolder.CommentsBoxPorters.TextChanged += CommentsBoxPorters_TextChanged;
            viewHolder.CommentsBoxBeds.TextChanged += CommentsBoxBeds_TextChanged;

            viewHolder.ComplimentaryComments.Click += ComplimentaryComments_Click;
        }

        /// <summary>
        /// Forwards the holder's row callback to ItemClick; when there are no subscribers, nothing
        /// happens.
        /// </summary>
        private void OnClick(int position)
        {
            if (ItemClick != null)
                ItemClick(this, position);
        }

        /***************************************UTILITY FUNCTIONS********************************/
        private void ToggleViewVisibility(View view)
        {
            // Visible becomes Gone, and Gone or Invisible becomes Visible. The category handlers
            // toggle the frame and the expanded flag side by side, and the two stay in step
            // because binding sets both from the same flag.
            if (view.Visibility == ViewStates.Visible)
            {
                view.Visibility = ViewStates.Gone;
                return;
            }
            view.Visibility = ViewStates.Visible;
        }

        private void SetViewBackground(View view, int ResourceId)
        {
            view.SetBackgroundResource(ResourceId);
        }

        /// <summary>
        /// Stores the actions object for one category of one row. The parameter named Category
        /// hides the enum, which is why the cases spell out QuestionnaireAdapter.Category. A number
        /// outside 1 to 6 matches no case and changes nothing.
        /// </summary>
        public void CommitActions(int CellIntex, ActionsCheckBoxes Actions, int Category)
        {
            switch (Category)
            {
                case (int)QuestionnaireAdapter.Category.Domestic:
                    Items[CellIntex]._QuestionParams.mDomesticData = Actions;
                    break;
                case (int)QuestionnaireAdapter.Category.Estates:
                    Items[CellIntex]._QuestionParams.mEstatesData = Actions;
                    break;
                case (int)QuestionnaireAdapter.Category.Nursing:
                    Items[CellIntex]._QuestionParams.mNursingData = Actions;
                    break;
                case (int)QuestionnaireAdapter.Category.Environmental:
                    Items[CellIntex]._QuestionParams.mEnvironmentalData = Actions;
                    break;
                case (int)QuestionnaireAdapter.Category.Porters:
                    Items[CellIntex]._QuestionParams.mPortersData = Actions;
                    break;
                case (int)QuestionnaireAdapter.Category.Beds:
                    Items[CellIntex]._QuestionParams.mBedsData = Actions;
                    break;
            }
        }

        /// <summary>
        /// Blanks the comment of one Estates action, so ActionIndex must be inside
        /// strEstatesComments.
        /// </summary>
        internal void ResetEstatesComment(int ParentCellIndex, int ActionIndex)
        {
            Items[ParentCellIndex]._QuestionParams.strEstatesComments[ActionIndex] = string.Empty;
        }

        /// <summary>
        /// Clears one category of one row in the model: every checkbox unticked, a new empty image
        /// list, the expanded flag off and the comments emptied. Any exception is written to the
        /// error log through DataManager and swallowed, so a failure partway through leaves earlier
        /// fields cleared and later ones unchanged.
        /// </summary>
        public void ResetCellData(int Index, int Category)
        {
            switch (Category)
            {
                case (int)QuestionnaireAdapter.Category.Domestic:
                    try
                    {
                        // Domestic has no null check. If mDomesticData is null, the
                        // NullReferenceException is caught below and nothing in this category is
                        // reset.
                        for (int i = 0; i < Items[Index]._QuestionParams.mDomesticData.btnCheckBoxes.Count; i++)
                        {
                            Items[Index]._QuestionParams.mDomesticData.btnCheckBoxes[i] = false;
                        }
                        Items[Index]._QuestionParams.imgDomestic = new List<string>();
                        Items[Index]._QuestionParams.bDomesticExpanted = false;
                        Items[Index]._QuestionParams.strDomesticComments = string.Empty;
                    }
                    catch (Exception ex)
                    {
                        // The message and the stack trace are logged, separated by a blank line,
                        // and execution continues to the break without rethrowing.
                        DataManager.Instance.saveErrorLog(ex.Message + "\n\n" + ex.StackTrace);
                    }
                    break;
                case (int)QuestionnaireAdapter.Category.Estates:
                    try
                    {
                        // For the other categories, a null actions object skips the whole block,
                        // so the images, expanded flag and comments also keep their values.
                        if (Items[Index]._QuestionParams.mEstatesData != null)
                        {
                            for (int i = 0; i < Items[Index]._QuestionParams.mEstatesData.btnCheckBoxes.Count; i++)
                            {
                                Items[Index]._QuestionParams.mEstatesData.btnCheckBoxes[i] = false;
                                // Estates comments are per action and share the checkbox index, so
                                // strEstatesComments needs at least as many entries as
                                // btnCheckBoxes. A shorter array throws here, and the rest of the
                                // Estates reset is skipped.
                                Items[Index]._QuestionParams.strEstatesComments[i] = string.Empty;
                            }
                            Items[Index]._QuestionParams.imgEstates = new List<string>();
                            Items[Index]._QuestionParams.bEstatesExpanted = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        DataManager.Instance.saveErrorLog(ex.Message + "\n\n" + ex.StackTrace);
                    }
                    break;
                case (int)QuestionnaireAdapter.Category.Nursing:
                    try
                    {
                        if (Items[Index]._QuestionParams.mNursingData != null)
                        {
                            for (int i = 0; i < Items[Index]._QuestionParams.mNursingData.btnCheckBoxes.Count; i++)
                            {
                                Items[Index]._QuestionParams.mNursingData.btnCheckBoxes[i] = false;
                            }
                            Items[Index]._QuestionParams.imgNursing = new List<string>();
                            Items[Index]._QuestionParams.bNursingExpanted = false;
                            Items[Index]._QuestionParams.strNursingComments = string.Empty;
                        }
                    }
                    catch (Exception ex)
                    {
                        DataManager.Instance.saveErrorLog(ex.Message + "\n\n" + ex.StackTrace);
                    }
                    break;
                case (int)QuestionnaireAdapter.Category.Environmental:
                    try
                    {
                        if (Items[Index]._QuestionParams.mEnvironmentalData != null)
                        {
                            for (int i = 0; i < Items[Index]._QuestionParams.mEnvironmentalData.btnCheckBoxes.Count; i++)
                            {
                                Items[Index]._QuestionParams.mEnvironmentalData.btnCheckBoxes[i] = false;
                            }
                            Items[Index]._QuestionParams.imgEnvironmental = new List<string>();
                            Items[Index]._QuestionParams.bEnvironmentalExpanted = false;
                            Items[Index]._QuestionParams.strEnvironmentalComments = string.Empty;
                        }
                    }
                    catch (Exception ex)
                    {
                        DataManager.Instance.saveErrorLog(ex.Message + "\n\n" + ex.StackTrace);
                    }
                    break;
                case (int)QuestionnaireAdapter.Category.Porters:
                    try
                    {
                        if (Items[Index]._QuestionParams.mPortersData != null)
                        {
                            for (int i = 0; i < Items[Index]._QuestionParams.mPortersData.btnCheckBoxes.Count; i++)
                            {
                                Items[Index]._QuestionParams.mPortersData.btnCheckBoxes[i] = false;
                            }
                            Items[Index]._QuestionParams.imgPorters = new List<string>();
                            Items[Index]._QuestionParams.bPortersExpanted = false;
                            Items[Index]._QuestionParams.strPortersComments = string.Empty;
                        }
                    }
                    catch (Exception ex)
                    {
                        DataManager.Instance.saveErrorLog(ex.Message + "\n\n" + ex.StackTrace);
                    }
                    break;
                case (int)QuestionnaireAdapter.Category.Beds:
                    try
                    {
                        if (Items[Index]._QuestionParams.mBedsData != null)
                        {
                            for (int i = 0; i < Items[Index]._QuestionParams.mBedsData.btnCheckBoxes.Count; i++)
                            {
                                Items[Index]._QuestionParams.mBedsData.btnCheckBoxes[i] = false;
                            }
                            Items[Index]._QuestionParams.imgBeds = new List<string>();
                            Items[Index]._QuestionParams.bBedsExpanted = false;
                            Items[Index]._QuestionParams.strBedsComments = string.Empty;
                        }
                    }
                    catch (Exception ex)
                    {
                        DataManager.Instance.saveErrorLog(ex.Message + "\n\n" + ex.StackTrace);
                    }
                    break;
            }
        }

        /// <summary>
        /// Opens a dialog for editing the comment of one Estates action, filled in with the stored
        /// text. The model changes only when OK is pressed; Cancel leaves the comment as it was.
        /// </summary>
        public void SetEstatesComments(int ParentCellIndex, int ItemIndex)
        {
            RoomQuestionnaireActivity ctx = _Context as RoomQuestionnaireActivity;
            // The activity's root layout is passed only as the parent for layout parameters. With
            // attachToRoot false, the inflated view goes only into the dialog.
            ViewGroup viewGroup = ctx.FindViewById<ViewGroup>(Resource.Id.roomQuestActivityLayout);
            string curActionName = Items[ParentCellIndex]._QuestionParams.mEstatesData.CheckBoxesNames[ItemIndex];
            View dialogView = LayoutInflater.From(_Context).Inflate(Resource.Layout.Capture_Image_Popup, viewGroup, false);
            EditText CommentsBox = dialogView.FindViewById<EditText>(Resource.Id.contentEditText);
            // ItemIndex must be valid for both CheckBoxesNames and strEstatesComments of the
            // Estates actions.
            CommentsBox.Text = Items[ParentCellIndex]._QuestionParams.strEstatesComments[ItemIndex];
            AlertDialog.Builder alert = new AlertDialog.Builder(_Context);
            alert.SetTitle(AppConfigurations.ApplicationTitle); 
            alert.SetMessage("Add a comment for action \""+ curActionName+"\" ?");
            alert.SetView(dialogView);

            // CommentsBox is captured by the lambda, so the text read here is whatever the user
            // has typed by the time OK is pressed.
            alert.SetPositiveButton("OK", (senderAlert, args) => {
                Items[ParentCellIndex]._QuestionParams.strEstatesComments[ItemIndex] = CommentsBox.Text;
            });

            alert.SetNegativeButton("Cancel", (senderAlert, args) => {                
            });

            Dialog dialog = alert.Create();
            dialog.Show();
        }

        /// <summary>
        /// Appends the image id, as its default hyphenated Guid text, to the image list of the
        /// chosen category. A null or empty list is replaced with a new one first, and an unknown
        /// category number stores nothing.
        /// </summary>
        public void AttachImageToCell(int CellIndex, int curCategory, Guid ImageId)
        {
            RoomQuestionnaireParams curCell = Items[CellIndex]._QuestionParams;
            if (curCategory == (int)Category.Domestic)
            {
                if (curCell.imgDomestic == null || !curCell.imgDomestic.Any())
                    curCell.imgDomestic = new List<string>();
                curCell.imgDomestic.Add(ImageId.ToString());
            }
            else if (curCategory == (int)Category.Estates)
            {
                if (curCell.imgEstates == null || !curCell.imgEstates.Any())
                    curCell.imgEstates = new List<string>();
                curCell.imgEstates.Add(ImageId.ToString());
            }
            else if (curCategory == (int)Category.Nursing)
            {
                if (curCell.imgNursing == null || !curCell.imgNursing.Any())
                    curCell.imgNursing = new List<string>();
                curCell.imgNursing.Add(ImageId.ToString());
            }
            else if (curCategory == (int)Category.Environmental)
            {
                if (curCell.imgEnvironmental == null || !curCell.imgEnvironmental.Any())
                    curCell.imgEnvironmental = new List<string>();
                curCell.imgEnvironmental.Add(ImageId.ToString());
            }
            else if (curCategory == (int)Category.Porters)
            {
                if (curCell.imgPorters == null || !curCell.imgPorters.Any())
                    curCell.imgPorters = new List<string>();
                curCell.imgPorters.Add(ImageId.ToString());
            }
            else if (curCategory == (int)Category.Beds)
            {
                if (curCell.imgBeds == null || !curCell.imgBeds.Any())
                    curCell.imgBeds = new List<string>();
                curCell.imgBeds.Add(ImageId.ToString());
            }
        }

        /// <summary>
        /// Returns a new list, so callers can change it without touching the stored strings. A
        /// missing list or an unknown category gives an empty list, and entries that do not parse
        /// as a Guid are skipped: from three stored strings where one is not a Guid, two ids come
        /// back.
        /// </summary>
        public List<Guid> GetCellImages(int CellIndex, int curCategory)
        {
            RoomQuestionnaireParams curCell = Items[CellIndex]._QuestionParams;
            List<string> listImg = null;
            if (curCategory == (int)Category.Domestic)
            {
                listImg = curCell.imgDomestic;
            }
            else if (curCategory == (int)Category.Estates)
            {
                listImg = curCell.imgEstates;
            }
            else if (curCategory == (int)Category.Nursing)
            {
                listImg = curCell.imgNursing;
            }
            else if (curCategory == (int)Category.Environmental)
            {
                listImg = curCell.imgEnvironmental;
            }
            else if (curCategory == (int)Category.Porters)
            {
                listImg = curCell.imgPorters;
            }
            else if (curCategory == (int)Category.Beds)
            {
                listImg = curCell.imgBeds;
            }

            if (listImg == null)
                return new List<Guid>();

            List<Guid> result = new List<Guid>();
            foreach (string s in listImg)
            {
                Guid test;
                // TryParse accepts the hyphenated text that AttachImageToCell stores, so ids added
                // there come back unchanged.
                bool isGuid = Guid.TryParse(s, out test);
                if (isGuid)
                    result.Add(test);
            }
            return result;
        }

        /***************************************CLICK EVENTS BY CATEGORY********************************/
        private void DomesticButton_Click(object sender, EventArgs e)
        {
            // The sender's Tag leads to the holder and its Index, so this handler works for
            // whichever row the recycled button shows now.
            Button button = sender as Button;
            QuestionnaireItemHolder viewHolder = button.Tag as QuestionnaireItemHolder;
            QuestionTextValues model = Items[viewHolder.Index];

            // A click flips between Pass and Fail. The expanded flag is inverted first, and the
            // branch below reads the new value.
            bool curState = model._QuestionParams.bDomesticExpanted;
            model._QuestionParams.bDomesticExpanted = !curState;
            ToggleViewVisibility(viewHolder.DomesticFrame);

            if (model._QuestionParams.bDomesticExpanted)
            {
                SetViewBackground(viewHolder.DomesticButton, IMG_BTN_FAIL);
                viewHolder.DomesticButton.Text = "Fail";
                // Fail opens the actions grid with a fresh adapter over the stored Domestic
                // actions, so earlier ticks are shown again.
                viewHolder.DomesticActionsList.SetAdapter(new ActionsAdapter(model._QuestionParams.mDomesticData, this, viewHolder.Index, (int)Category.Domestic));
            }
            else
            {
                SetViewBackground(viewHolder.DomesticButton, IMG_BTN_PASS);
                viewHolder.DomesticButton.Text = "Pass";
                viewHolder.DomesticActionsList.SetAdapter(null);

                // Pass discards the Domestic answers through ResetCellData, which empties
                // strDomesticComments. The box is then refilled from mDomesticData.Comments, and
                // because the TextChanged handler is attached on an enabled row, that text is
                // copied straight back into strDomesticComments.
                ResetCellData(viewHolder.Index, (int)Category.Domestic);
                viewHolder.CommentsBoxDomestic.Text = Items[viewHolder.Index]._QuestionParams.mDomesticData.Comments;
            }

            // Works out again whether the description frame should show, now that one category has
            // changed.
            CheckIfQuestionIsExtended(viewHolder, model);
        }

        /// <summary>
        /// Follows DomesticButton_Click, except that Estates has no comments box to refill, since
        /// ResetCellData clears its per-action comments.
        /// </summary>
        private void EstatesButton_Click(object sender, EventArgs e)
        {
            Button button = sender as Button;
            QuestionnaireItemHolder viewHolder = button.Tag as QuestionnaireItemHolder;
            QuestionTextValues model = Items[viewHolder.Index];

            bool curState = model._QuestionParams.bEstatesExpanted;
            model._QuestionParams.bEstatesExpanted = !curState;
            ToggleViewVisibility(viewHolder.EstatesFrame);

            if (model._QuestionParams.bEstatesExpanted)
            {
                SetViewBackground(viewHolder.EstatesButton, IMG_BTN_FAIL);
                viewHolder.EstatesButton.Text = "Fail";
                viewHolder.EstatesActionsList.SetAdapter(new ActionsAdapter(model._QuestionParams.mEstatesData, this, viewHolder.Index, (int)Category.Estates));
                
            }
            else
            {
                SetViewBackground(viewHolder.EstatesButton, IMG_BTN_PASS);
                viewHolder.EstatesButton.Text = "Pass";

                viewHolder.EstatesActionsList.SetAdapter(null);
                ResetCellData(viewHolder.Index, (int)Category.Estates);
            }

            CheckIfQuestionIsExtended(viewHolder, model);
        }

        /// <summary>
        /// Same flow as DomesticButton_Click, for the Nursing category.
        /// </summary>
        private void NursingButton_Click(object sender, EventArgs e)
        {
            Button button = sender as Button;
            QuestionnaireItemHolder viewHolder = button.Tag as QuestionnaireItemHolder;
            QuestionTextValues model = Items[viewHolder.Index];

            bool curState = model._QuestionParams.bNursingExpanted;
            model._QuestionParams.bNursingExpanted = !curState;
            ToggleViewVisibility(viewHolder.NursingFrame);

            if (model._QuestionParams.bNursingExpanted)
            {
                SetViewBackground(viewHolder.NursingButton, IMG_BTN_FAIL);
                viewHolder.NursingButton.Text = "Fail";
                viewHolder.NursingActionsList.SetAdapter(new ActionsAdapter(model._QuestionParams.mNursingData, this, viewHolder.Index, (int)Category.Nursing));
            }
            else
            {
                SetViewBackground(viewHolder.NursingButton, IMG_BTN_PASS);
                viewHolder.NursingButton.Text = "Pass";
                viewHolder.NursingActionsList.SetAdapter(null);
                ResetCellData(viewHolder.Index, (int)Category.Nursing);
                viewHolder.CommentsBoxNursing.Text = Items[viewHolder.Index]._QuestionParams.mNursingData.Comments;
            }

            CheckIfQuestionIsExtended(viewHolder, model);
        }

        /// <summary>
        /// Same flow as DomesticButton_Click: Pass resets the Environmental model and refills the
        /// box from mEnvironmentalData.Comments.
        /// </summary>
        private void EnvironmentalButton_Click(object sender, EventArgs e)
        {
            Button button = sender as Button;
            QuestionnaireItemHolder viewHolder = button.Tag as QuestionnaireItemHolder;
            QuestionTextValues model = Items[viewHolder.Index];

            bool curState = model._QuestionParams.bEnvironmentalExpanted;
            model._QuestionParams.bEnvironmentalExpanted = !curState;
            ToggleViewVisibility(viewHolder.EnvironmentalFrame);

            if (model._QuestionParams.bEnvironmentalExpanted)
            {
                SetViewBackground(viewHolder.EnvironmentalButton, IMG_BTN_FAIL);
                viewHolder.EnvironmentalButton.Text = "Fail";
                viewHolder.EnvironmentalActionsList.SetAdapter(new ActionsAdapter(model._QuestionParams.mEnvironmentalData, this, viewHolder.Index, (int)Category.Environmental));
            }
            else
            {
                SetViewBackground(viewHolder.EnvironmentalButton, IMG_BTN_PASS);
                viewHolder.EnvironmentalButton.Text = "Pass";
                viewHolder.EnvironmentalActionsList.SetAdapter(null);
                ResetCellData(viewHolder.Index, (int)Category.Environmental);
                viewHolder.CommentsBoxEnvironmental.Text = Items[viewHolder.Index]._QuestionParams.mEnvironmentalData.Comments;
            }

            CheckIfQuestionIsExtended(viewHolder, model);
        }

        /// <summary>
        /// Same flow as DomesticButton_Click, for the Porters category.
        /// </summary>
        private void PortersButton_Click(object sender, EventArgs e)
        {
            Button button = sender as Button;
            QuestionnaireItemHolder viewHolder = button.Tag as QuestionnaireItemHolder;
            QuestionTextValues model = Items[viewHolder.Index];

            bool curState = model._QuestionParams.bPortersExpanted;
            model._QuestionParams.bPortersExpanted = !curState;
            ToggleViewVisibility(viewHolder.PortersFrame);

            if (model._QuestionParams.bPortersExpanted)
            {
                SetViewBackground(viewHolder.PortersButton, IMG_BTN_FAIL);
                viewHolder.PortersButton.Text = "Fail";
                viewHolder.PortersActionsList.SetAdapter(new ActionsAdapter(model._QuestionParams.mPortersData, this, viewHolder.Index, (int)Category.Porters));
            }
            else
            {
                SetViewBackground(viewHolder.PortersButton, IMG_BTN_PASS);
                viewHolder.PortersButton.Text = "Pass";
                viewHolder.PortersActionsList.SetAdapter(null);
                ResetCellData(viewHolder.Index, (int)Category.Porters);
                viewHolder.CommentsBoxPorters.Text = Items[viewHolder.Index]._QuestionParams.mPortersData.Comments;
            }

            CheckIfQuestionIsExtended(viewHolder, model);
        }

        /// <summary>
        /// Same flow as DomesticButton_Click, for the Beds category.
        /// </summary>
        private void BedsButton_Click(object sender, EventArgs e)
        {
            Button button = sender as Button;
            QuestionnaireItemHolder viewHolder = button.Tag as QuestionnaireItemHolder;
            QuestionTextValues model = Items[viewHolder.Index];

            bool curState = model._QuestionParams.bBedsExpanted;
            model._QuestionParams.bBedsExpanted = !curState;
            ToggleViewVisibility(viewHolder.BedsFrame);

            if (model._QuestionParams.bBedsExpanted)
            {
                SetViewBackground(viewHolder.BedsButton, IMG_BTN_FAIL);
                viewHolder.BedsButton.Text = "Fail";
                viewHolder.BedsActionsList.SetAdapter(new ActionsAdapter(model._QuestionParams.mBedsData, this, viewHolder.Index, (int)Category.Beds));
            }
            else
            {
                SetViewBackground(viewHolder.BedsButton, IMG_BTN_PASS);
                viewHolder.BedsButton.Text = "Pass";
                viewHolder.BedsActionsList.SetAdapter(null);
                ResetCellData(viewHolder.Index, (int)Category.Beds);
                viewHolder.CommentsBoxBeds.Text = Items[viewHolder.Index]._QuestionParams.mBedsData.Comments;
            }

            CheckIfQuestionIsExtended(viewHolder, model);
        }

        /// <summary>
        /// Copies the Domestic box into the model on every change, including text set by code while
        /// this handler is attached. This keeps strDomesticComments equal to the box on an enabled
        /// row.
        /// </summary>
        private void CommentsBoxDomestic_TextChanged(object sender, global::Android.Text.TextChangedEventArgs e)
        {
            EditText CommentsBoxDomestic = sender as EditText;
            QuestionnaireItemHolder viewHolder = CommentsBoxDomestic.Tag as QuestionnaireItemHolder;
            QuestionTextValues model = Items[viewHolder.Index];
            model._QuestionParams.strDomesticComments = viewHolder.CommentsBoxDomestic.Text;
        }

        private void CommentsBoxNursing_TextChanged(object sender, global::Android.Text.TextChangedEventArgs e)
        {
            EditText CommentsBoxNursing = sender as EditText;
            QuestionnaireItemHolder viewHolder = CommentsBoxNursing.Tag as QuestionnaireItemHolder;
            QuestionTextValues model = Items[viewHolder.Index];
            model._QuestionParams.strNursingComments = viewHolder.CommentsBoxNursing.Text;
        }

        private void CommentsBoxEnvironmental_TextChanged(object sender, global::Android.Text.TextChangedEventArgs e)
        {
            EditText CommentsBoxEnvironmental = sender as EditText;
            QuestionnaireItemHolder viewHolder = CommentsBoxEnvironmental.Tag as QuestionnaireItemHolder;
            QuestionTextValues model = Items[viewHolder.Index];
            model._QuestionParams.strEnvironmentalComments = viewHolder.CommentsBoxEnvironmental.Text;
        }

        private void CommentsBoxPorters_TextChanged(object sender, global::Android.Text.TextChangedEventArgs e)
        {
            EditText CommentsBoxPorters = sender as EditText;
            QuestionnaireItemHolder viewHolder = CommentsBoxPorters.Tag as QuestionnaireItemHolder;
            QuestionTextValues model = Items[viewHolder.Index];
            model._QuestionParams.strPortersComments = viewHolder.CommentsBoxPorters.Text;
        }

        private void CommentsBoxBeds_TextChanged(object sender, global::Android.Text.TextChangedEventArgs e)
        {
            EditText CommentsBoxBeds = sender as EditText;
            QuestionnaireItemHolder viewHolder = CommentsBoxBeds.Tag as QuestionnaireItemHolder;
            QuestionTextValues model = Items[viewHolder.Index];
            model._QuestionParams.strBedsComments = viewHolder.CommentsBoxBeds.Text;
        }

        /// <summary>
        /// Flips the row's enabled flag and applies it. Switching a row off wipes all six
        /// categories of answers through SetCellActive, so switching it back on starts from Pass
        /// everywhere.
        /// </summary>
        private void ActiveButton_Click(object sender, EventArgs e)
        {
            Button button = sender as Button;
            QuestionnaireItemHolder viewHolder = button.Tag as QuestionnaireItemHolder;
            QuestionTextValues model = Items[viewHolder.Index];

            bool IsActive = (bool)model._QuestionParams.bEnabledCell;
            IsActive = !IsActive;
            model._QuestionParams.bEnabledCell = IsActive;
            SetCellActive(viewHolder, IsActive);
        }

        /// <summary>
        /// Hands evidence capture for the Domestic category to the activity, passing the row index,
        /// the category number and the holder.
        /// </summary>
        private void TakeImageButtonDomestic_Click(object sender, EventArgs e)
        {
            ImageButton button = sender as ImageButton;
            QuestionnaireItemHolder viewHolder = button.Tag as QuestionnaireItemHolder;
            RoomQuestionnaireActivity ctx = _Context as RoomQuestionnaireActivity;    // We need this to communicate with the context we are running from
            ctx.ShowCaptureEvidencePopup(viewHolder.Index, (int)Category.Domestic, viewHolder);
        }

        private void TakeImageButtonEstates_Click(object sender, EventArgs e)
        {
            ImageButton button = sender as ImageButton;
            QuestionnaireItemHolder viewHolder = button.Tag as QuestionnaireItemHolder;
            RoomQuestionnaireActivity ctx = _Context as RoomQuestionnaireActivity;    // We need this to communicate with the context we are running from
            ctx.ShowCaptureEvidencePopup(viewHolder.Index, (int)Category.Estates, viewHolder);
        }

        private void TakeImageButtonNursing_Click(object sender, EventArgs e)
        {
            ImageButton button = sender as ImageButton;
            QuestionnaireItemHolder viewHolder = button.Tag as QuestionnaireItemHolder;
            RoomQuestionnaireActivity ctx = _Context as RoomQuestionnaireActivity;    // We need this to communicate with the context we are running from
            ctx.ShowCaptureEvidencePopup(viewHolder.Index, (int)Category.Nursing, viewHolder);
        }

        private void TakeImageButtonEnvironmental_Click(object sender, EventArgs e)
        {
            ImageButton button = sender as ImageButton;
            QuestionnaireItemHolder viewHolder = button.Tag as QuestionnaireItemHolder;
            RoomQuestionnaireActivity ctx = _Context as RoomQuestionnaireActivity;    // We need this to communicate with the context we are running from
            ctx.ShowCaptureEvidencePopup(viewHolder.Index, (int)Category.Environmental, viewHolder);
        }

        private void TakeImageButtonPorters_Click(object sender, EventArgs e)
        {
            ImageButton button = sender as ImageButton;
            QuestionnaireItemHolder viewHolder = button.Tag as QuestionnaireItemHolder;
            RoomQuestionnaireActivity ctx = _Context as RoomQuestionnaireActivity;    // We need this to communicate with the context we are running from
            ctx.ShowCaptureEvidencePopup(viewHolder.Index, (int)Category.Porters, viewHolder);
        }

        private void TakeImageButtonBeds_Click(object sender, EventArgs e)
        {
            ImageButton button = sender as ImageButton;
            QuestionnaireItemHolder viewHolder = button.Tag as QuestionnaireItemHolder;
            RoomQuestionnaireActivity ctx = _Context as RoomQuestionnaireActivity;    // We need this to communicate with the context we are running from
            ctx.ShowCaptureEvidencePopup(viewHolder.Index, (int)Category.Beds, viewHolder);
        }


        /// <summary>
        /// Opens the activity's complimentary-comments popup for this row. The sender must be an
        /// ImageButton, or the Tag lookup gets null.
        /// </summary>
        private void ComplimentaryComments_Click(object sender, EventArgs e)
        {
            ImageButton button = sender as ImageButton;
            QuestionnaireItemHolder viewHolder = button.Tag as QuestionnaireItemHolder;
            RoomQuestionnaireActivity ctx = _Context as RoomQuestionnaireActivity;    // We need this to communicate with the context we are running from
            ctx.ShowCompimentaryCommentsPopup(viewHolder.Index, viewHolder);
        }

        /// <summary>
        /// Shows the description frame when at least one category is expanded and hides it when
        /// none are. The order of the checks does not matter because every branch does the same
        /// thing. The result is stored in bItemDescriptionExpanded, so the next bind reproduces it.
        /// </summary>
        private void CheckIfQuestionIsExtended(QuestionnaireItemHolder viewHolder, QuestionTextValues model)
        {
            // Starting from hidden makes a row with no failed category end up collapsed.
            viewHolder.ItemDescriptionFrame.Visibility = ViewStates.Gone;
            model._QuestionParams.bItemDescriptionExpanted = false;
            if (model._QuestionParams.bDomesticExpanted)
            {
                viewHolder.ItemDescriptionFrame.Visibility = ViewStates.Visible;
                model._QuestionParams.bItemDescriptionExpanted = true;
            }
            else if (model._QuestionParams.bNursingExpanted)
            {
                viewHolder.ItemDescriptionFrame.Visibility = ViewStates.Visible;
                model._QuestionParams.bItemDescriptionExpanted = true;
            }
            else if (model._QuestionParams.bPortersExpanted)
            {
                viewHolder.ItemDescriptionFrame.Visibility = ViewStates.Visible;
                model._QuestionParams.bItemDescriptionExpanted = true;
            }
            else if (model._QuestionParams.bEstatesExpanted)
            {
                viewHolder.ItemDescriptionFrame.Visibility = ViewStates.Visible;
                model._QuestionParams.bItemDescriptionExpanted = true;
            }
            else if (model._QuestionParams.bEnvironmentalExpanted)
            {
                viewHolder.ItemDescriptionFrame.Visibility = ViewStates.Visible;
                model._QuestionParams.bItemDescriptionExpanted = true;
            }
            else if (model._QuestionParams.bBedsExpanted)
            {
                viewHolder.ItemDescriptionFrame.Visibility = ViewStates.Visible;
                model._QuestionParams.bItemDescriptionExpanted = true;
            }
        }

    }
}
