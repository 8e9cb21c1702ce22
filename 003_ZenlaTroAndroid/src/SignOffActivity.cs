/*
 * Collects up to five sign-off names and hand-drawn signatures for a ward audit, then builds a
 * ward report and passes it to the report screen. OnCreate reads the ward context from the intent
 * and has the view model unpack the compressed ward data. It then binds the views and shapes each
 * signature row from the sign-off user list. Each signature button opens a pad dialog; the strokes
 * and bitmap are kept per slot key 1–5, and a drawn signature is saved at once as image evidence
 * under a GUID made in advance for that slot. Finish validates the rows, blanks the GUIDs of
 * unsigned slots, and serializes the areas and report on a background task into the next
 * activity's intent; any other menu item deletes the evidence for the GUIDs and closes.
 */
using System;
using Android.App;
using Android.OS;
using Android.Widget;
using ZenlaTro.Core;
using Android.Content;
using System.Collections.Generic;
using Xamarin.Controls;
using Android.Graphics;
using System.Linq;
using Android.Content.PM;
using Android.Views;
using Android.Text;
using Android.Util;
using eCAM.Core.ViewModels;
using ZenlaTro.Core.Models.Evidence;

namespace ZenlaTro.Android
{
    /// <summary>
    /// Handling orientation and screen-size changes in the activity means Android does not recreate
    /// it on rotation, so the signature dictionaries, GUID list and typed names stay in memory
    /// while the user signs.
    /// </summary>
    [Activity(ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize, WindowSoftInputMode = SoftInput.AdjustPan)]
    public class SignOffActivity : ActivityContoller<AreaViewModel>
    {
        #region Private Variables

        /// <summary>
        /// Buttons that open the signature pad; the number in each name is the slot key passed to
        /// ShowSignaturePad and used in both dictionaries.
        /// </summary>
        Button btnSign1;
        Button btnSign2;
        Button btnSign3;
        Button btnSign4;
        Button btnSign5;

        /// <summary>
        /// Only slots 4 and 5 have toggles. Their Checked state enables those rows and decides
        /// whether checkRequirments validates them and whether SignOff keeps their images.
        /// </summary>
        ToggleButton tglSign4;
        ToggleButton tglSign5;

        EditText edSign1;
        EditText edSign2;
        EditText edSign3;
        EditText edSign4;
        EditText edSign5;

        EditText edGeneralComments;


        /// <summary>
        /// Header labels. checkRequirments only validates slots 1–3 when their label text is
        /// non-empty.
        /// </summary>
        TextView SignatureLabel1;
        TextView SignatureLabel2;
        TextView SignatureLabel3;
        TextView SignatureLabel4;
        TextView SignatureLabel5;

        LinearLayout containerSig3;

        /// <summary>
        /// Stroke points per slot key (1–5), reloaded into the pad so a reopened signature can be
        /// edited rather than redrawn. An entry is added or removed together with the matching
        /// dicSignImages entry.
        /// </summary>
        Dictionary<int, System.Drawing.PointF[]> dicSignPoints = new Dictionary<int, System.Drawing.PointF[]>();
        /// <summary>
        /// Signature bitmaps per slot key. Having a key here is what counts as "signed" in
        /// checkRequirments and SignOff.
        /// </summary>
        Dictionary<int, Bitmap> dicSignImages = new Dictionary<int, Bitmap>();

        /// <summary>
        /// Background drawables swapped onto the slot 4 and 5 toggles when they are clicked.
        /// </summary>
        public int IMG_TGL_ON = Resource.Mipmap.toggle_on;
        public int IMG_TGL_OFF = Resource.Mipmap.toggle_off;

        /// <summary>
        /// Evidence GUID strings, one per slot, where slot n uses index n − 1. SaveImage parses
        /// them as evidence ids, SignOff replaces the ones for unsigned slots with empty strings
        /// before the list goes into the report, and deleteOldImages skips empty entries.
        /// </summary>
        List<string> imageNames = new List<string>();

        #endregion

        #region Public Variables

        public string mWardID { get; set; }
        public string mSectionID { get; set; }
        public DateTime mDueDate { get; set; }

        public List<WardArea> WardAreas { get; set; }

        public string WardTypeID { get; set; }
        public string QuestionnaireId { get; set; }
        public string AuditType { get; set; }

        public string currentWardName { get; set; }
        /// <summary>
        /// Received from the intent and passed unchanged into the report and the next activity.
        /// </summary>
        public int SlotId { get; set; }

        public string fkCompletedAuditId { get; set; }

        /// <summary>
        /// Captions for the five slots. OnCreate sets defaults, ConfigureSignatureNames overwrites
        /// them with server headers, and they are used in pad captions and validation messages.
        /// </summary>
        public string SigLabel1 { get; set; }
        public string SigLabel2 { get; set; }
        public string SigLabel3 { get; set; }
        public string SigLabel4 { get; set; }
        public string SigLabel5 { get; set; }

        #endregion

        #region Constants

        /// <summary>
        /// Menu item id added in OnCreateOptionsMenu and matched in OnOptionsItemSelected; any
        /// other id takes the close-and-clean-up branch.
        /// </summary>
        public const int MENU_FINISH = 365658986;

        #endregion

        #region Base Methods

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.SignOffContentPage);

            // The due date travels as ticks; a missing extra yields 0, which becomes
            // DateTime.MinValue.
            long _ticksDueDate = Intent.GetLongExtra("curDueDate", 0);
            mDueDate = new DateTime(_ticksDueDate);
            ViewModel.dueDate = mDueDate;
            mWardID = Intent.GetStringExtra("curWardID");
            AuditType = Intent.GetStringExtra("AuditType");
            currentWardName = Intent.GetStringExtra("currentWardName");
            fkCompletedAuditId = Intent.GetStringExtra("fkCompletedAuditId");
            SlotId = Intent.GetIntExtra("SlotId", 0);

            mSectionID = Intent.GetStringExtra("mSectionID");
            QuestionnaireId = Intent.GetStringExtra("QuestionnaireId");

            byte[] _compressedWardAreas = Intent.GetByteArrayExtra("WardAreas");
            byte[] _compressedWard = Intent.GetByteArrayExtra("currentWard");

            // Unpacks the compressed ward areas and ward into the view model. On failure the
            // method returns before any view is bound, so nothing below may run.
            bool bRes = ViewModel.SetupData(_compressedWardAreas, _compressedWard);

            if (!bRes)
            {
                PopToRoot("Ops something went wrong, please contact support.");
                return;
            }

            // Later serialized back into the intent for the report screen in SignOff.
            WardAreas = ViewModel.mWardArea;

            // Views must be found and click handlers attached before ConfigureSignatureNames and
            // the alpha/enabled setup below touch them.
            getInterfaceViews();

            // Fallback captions, kept for any slot whose Id is absent from the sign-off user list.
            SigLabel1 = "Service User";
            SigLabel2 = "Cleaning Service Provider Rep. User";
            SigLabel3 = "Managment Representative User";
            SigLabel4 = "Ward Helper";
            SigLabel5 = "Management";

            //Get Sign Off Users
            var _ViewModel = new SignOffViewModel();
            var _SignOffUsers = _ViewModel.GetSignOfUsers();

            ConfigureSignatureNames(_SignOffUsers);

            // Five fresh GUIDs are made on every create, before any signature can be drawn,
            // because SaveImage parses imageNames[index − 1] as the evidence id.
            imageNames = new List<string>();
            imageNames.Add(Guid.NewGuid().ToString());
            imageNames.Add(Guid.NewGuid().ToString());
            imageNames.Add(Guid.NewGuid().ToString());
            imageNames.Add(Guid.NewGuid().ToString());
            imageNames.Add(Guid.NewGuid().ToString());

            // Runs after ConfigureSignatureNames and overrides its 0.2 alpha: an unchecked slot 4
            // or 5 ends at 0.5 alpha and disabled, while a required slot (toggle forced on) ends
            // at full alpha and enabled.
            edSign4.Alpha = tglSign4.Checked ? 1 : 0.5f;
            edSign5.Alpha = tglSign5.Checked ? 1 : 0.5f;

            btnSign4.Alpha = tglSign4.Checked ? 1 : 0.5f;
            btnSign5.Alpha = tglSign5.Checked ? 1 : 0.5f;

            edSign4.Enabled = tglSign4.Checked;
            edSign5.Enabled = tglSign5.Checked;

            btnSign4.Enabled = tglSign4.Checked;
            btnSign5.Enabled = tglSign5.Checked;

            // Each name field is capped at the configured maximum number of characters.
            edSign1.SetFilters(new IInputFilter[] { new InputFilterLengthFilter(AppConfigurations.MaxSignatureNameDigits) });
            edSign2.SetFilters(new IInputFilter[] { new InputFilterLengthFilter(AppConfigurations.MaxSignatureNameDigits) });
            edSign3.SetFilters(new IInputFilter[] { new InputFilterLengthFilter(AppConfigurations.MaxSignatureNameDigits) });
            edSign4.SetFilters(new IInputFilter[] { new InputFilterLengthFilter(AppConfigurations.MaxSignatureNameDigits) });
            edSign5.SetFilters(new IInputFilter[] { new InputFilterLengthFilter(AppConfigurations.MaxSignatureNameDigits) });
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Applies each user's header to the label and to the matching SigLabel, and shows or hides
        /// the row; Ids outside 1–5 are ignored. Rows use Invisible rather than Gone, so hidden
        /// rows keep their space in the layout. A hidden row keeps its header text, so
        /// checkRequirments still looks at slots 1–3; it only rejects them when the user is
        /// required or just one of name and signature is present.
        /// </summary>
        private void ConfigureSignatureNames(IEnumerable<SignOffUser> SignOffUsers)
        {
            foreach (var SignOffUser in SignOffUsers)
            {
                switch (SignOffUser.Id)
                {
                    case 1:
                        SignatureLabel1.Text = SigLabel1 = SignOffUser.Header;
                        if (SignOffUser.Exist)
                        {
                            SignatureLabel1.Visibility = ViewStates.Visible;
                            edSign1.Visibility = ViewStates.Visible;
                            btnSign1.Visibility = ViewStates.Visible;
                        }
                        else
                        {
                            SignatureLabel1.Visibility = ViewStates.Invisible;
                            edSign1.Visibility = ViewStates.Invisible;
                            btnSign1.Visibility = ViewStates.Invisible;
                        }
                        break;

                    case 2:
                        SignatureLabel2.Text = SigLabel2 = SignOffUser.Header;
                        if (SignOffUser.Exist)
                        {
                            SignatureLabel2.Visibility = ViewStates.Visible;
                            edSign2.Visibility = ViewStates.Visible;
                            btnSign2.Visibility = ViewStates.Visible;
                        }
                        else
                        {
                            SignatureLabel2.Visibility = ViewStates.Invisible;
                            edSign2.Visibility = ViewStates.Invisible;
                            btnSign2.Visibility = ViewStates.Invisible;
                        }
                        break;
                    case 3:
                        SignatureLabel3.Text = SigLabel3 = SignOffUser.Header;
                        if (SignOffUser.Exist)
                        {
                            SignatureLabel3.Visibility = ViewStates.Visible;
                            edSign3.Visibility = ViewStates.Visible;
                            btnSign3.Visibility = ViewStates.Visible;
                        }
                        else
                        {
                            SignatureLabel3.Visibility = ViewStates.Invisible;
                            edSign3.Visibility = ViewStates.Invisible;
                            btnSign3.Visibility = ViewStates.Invisible;
                        }
                        break;
                    // Slots 4 and 5 start disabled, faded to 0.2 and without a sign button. When
                    // the user exists, the toggle and button are shown. When Required is 1, the
                    // toggle is checked and hidden so the row cannot be switched off, and the row
                    // is fully enabled.
                    case 4:
                        SignatureLabel4.Text = SigLabel4 = SignOffUser.Header;
                        edSign4.Enabled = false;
                        edSign4.Alpha = 0.2f;
                        btnSign4.Visibility = ViewStates.Invisible;

                        if (SignOffUser.Exist)
                        {
                            SignatureLabel4.Visibility = ViewStates.Visible;
                            edSign4.Visibility = ViewStates.Visible;
                            tglSign4.Visibility = ViewStates.Visible;
                            btnSign4.Visibility = ViewStates.Visible;
                            if (SignOffUser.Required == 1)
                            {
                                tglSign4.Visibility = ViewStates.Invisible;
                                tglSign4.Checked = true;

                                btnSign4.Visibility = ViewStates.Visible;
                                btnSign4.Enabled = true;
                                btnSign4.Alpha = 1f;

                                edSign4.Alpha = 1f;
                                edSign4.Enabled = true;
                            }
                        }
                        else
                        {
                            // The sign button was already hidden above, so hiding the label, field
                            // and toggle removes the whole row from view.
                            SignatureLabel4.Visibility = ViewStates.Invisible;
                            edSign4.Visibility = ViewStates.Invisible;
                            tglSign4.Visibility = ViewStates.Invisible;
                        }
                        break;
                    case 5:
                        SignatureLabel5.Text = SigLabel5 = SignOffUser.Header;
                        edSign5.Enabled = false;
                        edSign5.Alpha = 0.2f;
                        btnSign5.Visibility = ViewStates.Invisible;

                        if (SignOffUser.Exist)
                        {
                            SignatureLabel5.Visibility = ViewStates.Visible;
                            edSign5.Visibility = ViewStates.Visible;
                            tglSign5.Visibility = ViewStates.Visible;
                            btnSign5.Visibility = ViewStates.Visible;

                            if (SignOffUser.Required == 1)
                            {
                                tglSign5.Visibility = ViewStates.Invisible;
                                tglSign5.Checked = true;
                                btnSign5.Visibility = ViewStates.Visible;
                                btnSign5.Enabled = true;
                                btnSign5.Alpha = 1f;

                                edSign5.Alpha = 1f;
                                edSign5.Enabled = true;
                            }
                        }
                        else
                        {
                            SignatureLabel5.Visibility = ViewStates.Invisible;
                            edSign5.Visibility = ViewStates.Invisible;
                            tglSign5.Visibility = ViewStates.Invisible;
                        }
                        break;
                }

            }
        }

        #endregion

        #region Interface Methods

        /// <summary>
        /// Ends by calling setClickHandles, so handlers are attached only after every view
        /// reference has been assigned.
        /// </summary>
        public override void getInterfaceViews()
        {
            base.getInterfaceViews();

            //Button
            btnSign1 = FindViewById<Button>(Resource.Id.btnSign1);
            btnSign2 = FindViewById<Button>(Resource.Id.btnSign2);
            btnSign3 = FindViewById<Button>(Resource.Id.btnSign3);
            btnSign4 = FindViewById<Button>(Resource.Id.btnSign4);
            btnSign5 = FindViewById<Button>(Resource.Id.btnSign5);

            //Toggle Button
            tglSign4 = FindViewById<ToggleButton>(Resource.Id.tglSign4);
            tglSign5 = FindViewById<ToggleButton>(Resource.Id.tglSign5);

            // Text box
            edSign1 = FindViewById<EditText>(Resource.Id.edSign1);
            edSign2 = FindViewById<EditText>(Resource.Id.edSign2);
            edSign3 = FindViewById<EditText>(Resource.Id.edSign3);
            edSign4 = FindViewById<EditText>(Resource.Id.edSign4);
            edSign5 = FindViewById<EditText>(Resource.Id.edSign5);
            edGeneralComments = FindViewById<EditText>(Resource.Id.generalcomments);

            // Labels
            SignatureLabel1 = FindViewById<TextView>(Resource.Id.SignatureLabel1);
            SignatureLabel2 = FindViewById<TextView>(Resource.Id.SignatureLabel2);
            SignatureLabel3 = FindViewById<TextView>(Resource.Id.SignatureLabel3);
            SignatureLabel4 = FindViewById<TextView>(Resource.Id.SignatureLabel4);
            SignatureLabel5 = FindViewById<TextView>(Resource.Id.SignatureLabel5);

            containerSig3 = FindViewById<LinearLayout>(Resource.Id.containerSig3);
            setClickHandles();
        }

        public override void setClickHandles()
        {
            base.setClickHandles();

            btnSign1.Click += BtnSign1_Click;
            btnSign2.Click += BtnSign2_Click;
            btnSign3.Click += BtnSign3_Click;
            btnSign4.Click += BtnSign4_Click;
            btnSign5.Click += BtnSign5_Click;

            // Toggle clicks restyle and enable or disable the slot 4 and 5 rows; the same Checked
            // state is later read by checkRequirments and SignOff.
            tglSign4.Click += TglSign4_Click;
            tglSign5.Click += TglSign5_Click;
        }
        #endregion

        #region ToolBar

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            menu.Add(0, MENU_FINISH, 0, "Finish").SetShowAsAction(ShowAsAction.Always);
            return base.OnCreateOptionsMenu(menu);
        }

        /// <summary>
        /// Always returns true, so every item is treated as handled here. The default branch
        /// deletes the evidence stored under the slot GUIDs before closing, so signatures saved on
        /// this screen are discarded when the user leaves without finishing.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case MENU_FINISH:
                    SignOff();

                    break;

                default:
                    deleteOldImages();
                    this.Finish();
                    break;
            }

            return true;


        }

        #endregion


        #region Private Methods

        /// <summary>
        /// Validation runs before the ClickLock check, so a failed check shows its alert without
        /// setting the lock. A passing run sets the lock before the background work starts, which
        /// blocks a second submission.
        /// </summary>
        private void SignOff()
        {
            if (!checkRequirments())
                return;

            if (ClickLock)
                return;

            ClickLock = true;

            ShowHUD("Processing data, please wait...");

            // Slots with no bitmap get an empty name, so the report refers only to evidence that
            // SaveImage was asked to store.
            if (!dicSignImages.ContainsKey(1))
            {
                imageNames[0] = string.Empty;
            }

            if (!dicSignImages.ContainsKey(2))
            {
                imageNames[1] = string.Empty;
            }

            if (!dicSignImages.ContainsKey(3))
            {
                imageNames[2] = string.Empty;
            }
            if (!dicSignImages.ContainsKey(4))
            {
                imageNames[3] = string.Empty;
            }
            if (!dicSignImages.ContainsKey(5))
            {
                imageNames[4] = string.Empty;
            }

            // A slot 4 or 5 that was signed and then switched off keeps its bitmap in memory, but
            // its GUID is blanked so the report leaves that signature out.
            if (!tglSign4.Checked)
            {
                if (dicSignImages.ContainsKey(4))
                {
                    imageNames[3] = string.Empty;
                }
            }

            if (!tglSign5.Checked)
            {
                if (dicSignImages.ContainsKey(5))
                {
                    imageNames[4] = string.Empty;
                }
            }

            // The 12 entries are positional: indices 0–3 are "0", 4–6 the slot 1–3 names, 7–8
            // "Yes"/"No" for toggles 4 and 5, 9 the general comments, and 10–11 the slot 4 and 5
            // names.
            List<string> uParams = new List<string>();
            uParams.Add("0");
            uParams.Add("0");
            uParams.Add("0");
            uParams.Add("0");

            uParams.Add(edSign1.Text);
            uParams.Add(edSign2.Text);
            uParams.Add(edSign3.Text);

            string v = tglSign4.Checked ? "Yes" : "No";
            string v2 = tglSign5.Checked ? "Yes" : "No";

            uParams.Add(v);
            uParams.Add(v2);

            uParams.Add(edGeneralComments.Text);

            uParams.Add(edSign4.Text);
            uParams.Add(edSign5.Text);

            // The report is built and serialized off the UI thread while the HUD is shown. It
            // captures the imageNames list and the uParams already read from the views.
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                try
                {
                    string curFkCompletedAuditId = fkCompletedAuditId;

                    // Date and time are taken at submission; with "{0:H:mm:ss}" a time such as
                    // 2:05:09 pm formats as "14:05:09".
                    string curDate = String.Format("{0:dd MMM yyyy}", DateTime.Now);
                    string curTime = String.Format("{0:H:mm:ss}", DateTime.Now);


                    // The signer name is the logged-in profile's first and last names joined by a
                    // space. The six scores are all passed as −1 and the role is the literal
                    // "Role".
                    var wardReport = new WardReport(imageNames,
                        DataManager.Instance.mCache.mUser.Membership.Profile.FirstName + " " + DataManager.Instance.mCache.mUser.Membership.Profile.LastName, curDate, curTime, "Role",
                        new double[6] { -1, -1, -1, -1, -1, -1 }, uParams, mWardID, mSectionID, WardTypeID, this.AuditType, QuestionnaireId, DataManager.Instance.mCache.mUser.Membership.Profile.pkUserID, "true", curFkCompletedAuditId, SlotId);

                    DataManager.Instance.mCache.newWardSignedOff = true;

                    // Areas and report are serialized to JSON and then compressed to byte arrays,
                    // matching how this activity itself received WardAreas.
                    byte[] _compressedWardAreas = ViewModel.CompressByteArray(ZenlaTro.Core.Helpers.JsonSerializerHelper.SerializeObject(WardAreas));
                    byte[] _compressedWardReport = ViewModel.CompressByteArray(ZenlaTro.Core.Helpers.JsonSerializerHelper.SerializeObject(wardReport));

                    Intent intent = new Intent(_Context, typeof(WardReportActivity));

                    intent.PutExtra("ReadOnly", false);

                    intent.PutExtra("curDueDate", mDueDate.Ticks);
                    intent.PutExtra("curWardID", mWardID);
                    intent.PutExtra("WardAreas", _compressedWardAreas);
                    intent.PutExtra("mReport", _compressedWardReport);
                    intent.PutExtra("AuditType", AuditType);
                    intent.PutExtra("currentWardName", currentWardName);
                    intent.PutExtra("SlotId", SlotId);

                    // Starting the report screen and then finishing removes this screen from the
                    // back stack, so Back from the report does not return here.
                    this.StartActivity(intent);
                    this.Finish();
                    HideHUD();
                }
                catch (Exception)
                {
                    HideHUD();
                }
            });
        }

        /// <summary>
        /// Asks DataManager to delete evidence for every non-empty entry that parses as a GUID;
        /// empty or non-GUID entries are skipped.
        /// </summary>
        private void deleteOldImages()
        {
            foreach (string imageName in imageNames)
            {
                if (!string.IsNullOrEmpty(imageName))
                {
                    Guid _imageId;
                    var isGuid = Guid.TryParse(imageName, out _imageId);

                    if (isGuid)
                    {
                        DataManager.Instance.DeleteEvidenceWithId(_imageId);
                    }
                }
            }
        }

        /// <summary>
        /// Returns false at the first failing slot, in order 1 to 5, after showing one alert. Slots
        /// 1–3 are checked only when their label has text, and slots 4–5 only when their toggle is
        /// on. For each slot it rejects three cases: a required user with neither name nor
        /// signature, a name without a signature, or a signature without a name. Example: an
        /// optional slot 2 with name "A" and no drawing fails with "Please enter a signature"; the
        /// same slot left fully empty passes.
        /// </summary>
        private bool checkRequirments()
        {
            var _ViewModel = new SignOffViewModel();
            // The user list is fetched again to read Required. SingleOrDefault throws if two users
            // share an Id, and a null list makes _user null, so only the name/signature pairing
            // rules apply.
            var _SignOffUsers = _ViewModel.GetSignOfUsers();

            // The outer test skips the slot when both name and signature are present; the inner
            // test then tells the allowed empty-optional case apart from the rejected ones.
            if (!string.IsNullOrEmpty(SignatureLabel1.Text))
            {
                if (string.IsNullOrEmpty(edSign1.Text) || (!dicSignImages.ContainsKey(1)))
                {
                    var _user = _SignOffUsers?.SingleOrDefault(x => x.Id == 1);
                    var _userIndex = 1;

                    if ((_user?.Required == 1 && string.IsNullOrEmpty(edSign1.Text) && !dicSignImages.ContainsKey(_userIndex))
                        || (!string.IsNullOrEmpty(edSign1.Text) && !dicSignImages.ContainsKey(_userIndex))
                        || (string.IsNullOrEmpty(edSign1.Text) && dicSignImages.ContainsKey(_userIndex)))
                    {
                        if (string.IsNullOrEmpty(edSign1.Text))
                            showAlert(string.Format("Please enter a name for '{0}'", SigLabel1));
                        else
                            showAlert(string.Format("Please enter a signature for '{0}'", SigLabel1));

                        return false;
                    }
                }
            }

            if (!string.IsNullOrEmpty(SignatureLabel2.Text))
            {
                if (string.IsNullOrEmpty(edSign2.Text) || (!dicSignImages.ContainsKey(2)))
                {
                    var _user = _SignOffUsers?.SingleOrDefault(x => x.Id == 2);
                    var _userIndex = 2;

                    if ((_user?.Required == 1 && string.IsNullOrEmpty(edSign2.Text) && !dicSignImages.ContainsKey(_userIndex))
                        || (!string.IsNullOrEmpty(edSign2.Text) && !dicSignImages.ContainsKey(_userIndex))
                        || (string.IsNullOrEmpty(edSign2.Text) && dicSignImages.ContainsKey(_userIndex)))
                    {
                        if (string.IsNullOrEmpty(edSign2.Text))
                            showAlert(string.Format("Please enter a name for '{0}'", SigLabel2));
                        else
                            showAlert(string.Format("Please enter a signature for '{0}'", SigLabel2));

                        return false;
                    }
                }
            }

            if (!string.IsNullOrEmpty(SignatureLabel3.Text))
            {
                if (string.IsNullOrEmpty(edSign3.Text) || (!dicSignImages.ContainsKey(3)))
                {
                    var _user = _SignOffUsers?.SingleOrDefault(x => x.Id == 3);
                    var _userIndex = 3;

                    if ((_user?.Required == 1 && string.IsNullOrEmpty(edSign3.Text) && !dicSignImages.ContainsKey(_userIndex))
                        || (!string.IsNullOrEmpty(edSign3.Text) && !dicSignImages.ContainsKey(_userIndex))
                        || (string.IsNullOrEmpty(edSign3.Text) && dicSignImages.ContainsKey(_userIndex)))
                    {
                        if (string.IsNullOrEmpty(edSign3.Text))
                            showAlert(string.Format("Please enter a name for '{0}'", SigLabel3));
                        else
                            showAlert(string.Format("Please enter a signature for '{0}'", SigLabel3));

                        return false;
                    }
                }
            }

            if (tglSign4.Checked)
            {
                if (string.IsNullOrEmpty(edSign4.Text) || (!dicSignImages.ContainsKey(4)))
                {
                    var _user = _SignOffUsers?.SingleOrDefault(x => x.Id == 4);
                    var _userIndex = 4;

                    if ((_user?.Required == 1 && string.IsNullOrEmpty(edSign4.Text) && !dicSignImages.ContainsKey(_userIndex))
                        || (!string.IsNullOrEmpty(edSign4.Text) && !dicSignImages.ContainsKey(_userIndex))
                        || (string.IsNullOrEmpty(edSign4.Text) && dicSignImages.ContainsKey(_userIndex)))
                    {
                        if (string.IsNullOrEmpty(edSign4.Text))
                            showAlert(string.Format("Please enter a name for '{0}'", SigLabel4));
                        else
                            showAlert(string.Format("Please enter a signature for '{0}'", SigLabel4));

                        return false;
                    }
                }
            }

            if (tglSign5.Checked)
            {
                if (string.IsNullOrEmpty(edSign5.Text) || (!dicSignImages.ContainsKey(5)))
                {
                    var _user = _SignOffUsers?.SingleOrDefault(x => x.Id == 5);
                    var _userIndex = 5;

                    if ((_user?.Required == 1 && string.IsNullOrEmpty(edSign5.Text) && !dicSignImages.ContainsKey(_userIndex))
                        || (!string.IsNullOrEmpty(edSign5.Text) && !dicSignImages.ContainsKey(_userIndex))
                        || (string.IsNullOrEmpty(edSign5.Text) && dicSignImages.ContainsKey(_userIndex)))
                    {
                        if (string.IsNullOrEmpty(edSign5.Text))
                            showAlert(string.Format("Please enter a name for '{0}'", SigLabel5));
                        else
                            showAlert(string.Format("Please enter a signature for '{0}'", SigLabel5));

                        return false;
                    }
                }
            }

            return true;

        }

        /// <summary>
        /// For the exact, case-sensitive type "audit" it returns null. For any other type it takes
        /// the first ReAuditWardCollection in the cached object list and returns the completed-ward
        /// id of the first row whose hierarchy id equals mWardID, or null if there is none.
        /// </summary>
        string getCompletedWardID(string xAuditType)
        {
            if (xAuditType.Equals("audit"))
            {
                return null;
            }
            else
            {
                ReAuditWardCollection auditWards = new ReAuditWardCollection();

                var _results = DataManager.Instance.mCache.mObjectCounts;

                foreach (object o in _results)
                {
                    if (o?.GetType() == typeof(ReAuditWardCollection))
                    {
                        auditWards = (ReAuditWardCollection)o;
                        break;
                    }
                }

                // A collection with no row list yields null rather than iterating.
                if (auditWards.row == null)
                    return null;

                foreach (row r in auditWards.row)
                {
                    if (r.hierarchyId == mWardID)
                    {
                        return r.pkCompletedWardId;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Inflates the pad layout with the main layout as parent only for layout parameters
        /// (attachToRoot is false), because the view is hosted by the dialog.
        /// </summary>
        void ShowSignaturePad(string Name, int index)
        {
            var mainLayout = FindViewById<ViewGroup>(Resource.Id.linLayoutSignOff);
            var dialogView = LayoutInflater.From(_Context).Inflate(Resource.Layout.SignatureDialog, mainLayout, false);


            SignaturePadView SigPad = dialogView.FindViewById<SignaturePadView>(Resource.Id.signaturePad);
            SigPad.Caption.Text = Name;

            SigPad.BackgroundColor = Color.White;
            SigPad.StrokeColor = Color.Black;
            SigPad.StrokeWidth = 8;


            // Reloading the stored strokes lets the user extend or redo an earlier signature for
            // this slot instead of starting blank.
            if (dicSignPoints.ContainsKey(index))
            {
                SigPad.LoadPoints(dicSignPoints[index]);
            }

            var OverallAlert = new AlertDialog.Builder(this);
            OverallAlert.SetTitle(AppConfigurations.ApplicationTitle);
            OverallAlert.SetView(dialogView);
            // An empty pad clears the slot's bitmap and points, which makes the slot unsigned. A
            // pad with strokes stores the new bitmap and points and saves the evidence
            // immediately. Evidence saved earlier for a cleared slot is not deleted here; SignOff
            // instead blanks that slot's GUID.
            OverallAlert.SetPositiveButton("Sign", (senderAlert, args) =>
            {
                if (SigPad.Points == null || SigPad.Points.Length == 0)
                {
                    if (dicSignImages.ContainsKey(index))
                    {
                        dicSignImages.Remove(index);
                        dicSignPoints.Remove(index);
                    }
                }
                else
                {
                    if (!dicSignImages.ContainsKey(index))
                    {
                        dicSignImages.Add(index, SigPad.GetImage(false, true));
                        dicSignPoints.Add(index, SigPad.Points);
                    }
                    else
                    {
                        dicSignImages[index] = SigPad.GetImage(false, true);
                        dicSignPoints[index] = SigPad.Points;
                    }

                    this.SaveImage(index);
                }

            });

            OverallAlert.SetNegativeButton("Cancel", (senderAlert, args) =>
            {
            });

            var OverallDialog = OverallAlert.Create();
            // With the dialog not cancelable, Back and outside taps do nothing; only Sign or
            // Cancel closes it. Cancel leaves both dictionaries as they were.
            OverallDialog.SetCancelable(false);
            OverallDialog.Show();
        }

        /// <summary>
        /// Flattens the signature onto white, halves both sides with integer division (800×401
        /// becomes 400×200), encodes it as JPEG at quality 100 and then as Base64, and saves it
        /// under the slot's GUID: index 3 uses imageNames[2]. Any exception is logged and
        /// swallowed, so the bitmap stays in dicSignImages and the slot still counts as signed even
        /// if the save failed.
        /// </summary>
        void SaveImage(int index)
        {
            try {

                // JPEG has no alpha channel, so transparent pixels are first flattened onto white;
                // otherwise the background would not reliably come out white.
                Bitmap _signatureImage = RemoveTransparency(dicSignImages[index]);

                Bitmap _resizedImage = Bitmap.CreateScaledBitmap(_signatureImage, _signatureImage.Width / 2, _signatureImage.Height / 2, true);
                byte[] data = new byte[1];

                using (var memoryStream = new System.IO.MemoryStream())
                {
                    _resizedImage.Compress(Bitmap.CompressFormat.Jpeg, 100, memoryStream);
                    data = memoryStream.ToArray();
                }

                // Base64Flags.Default inserts line breaks into the output. A non-empty string is
                // expected for any successful compression, so the check only guards an empty
                // result.
                var _imageString = Base64.EncodeToString(data, Base64Flags.Default);

                if (!string.IsNullOrEmpty(_imageString))
                {
                    ImageEvidence _evidence = new ImageEvidence
                    {
                        Id = Guid.Parse(imageNames[index - 1]),
                        Data = _imageString,
                        CapturedDate = DateTime.Now,
                        IsSignature = true
                    };

                    ViewModel.SaveEvidenceImage(_evidence);
                }
            } catch (Exception e)
            {
                DataManager.Instance.saveErrorLog(e.Message + "\n" + e.StackTrace);
            }
        }

        /// <summary>
        /// Returns a new bitmap of the same size in RGB_565, which has no alpha channel. It is
        /// filled with white and the source is drawn on top, so fully transparent pixels end up
        /// white and opaque black strokes stay black.
        /// </summary>
        public Bitmap RemoveTransparency(Bitmap src)
        {
            int w = src.Width;
            int h = src.Height;
            Bitmap sob = Bitmap.CreateBitmap(w, h, Bitmap.Config.Rgb565);
            Canvas c = new Canvas(sob);
            c.DrawRGB(255, 255, 255); // draws all in white

            Paint paint = new Paint();
            c.DrawBitmap(src, 0, 0, paint);

            return sob;
        }

        /// <summary>
        /// The colour matrix maps each RGB channel c to 255 − c and keeps alpha, so black (0,0,0)
        /// becomes white (255,255,255) and a red value of 200 becomes 55. The result is a new
        /// ARGB_8888 bitmap; the source is not changed.
        /// </summary>
        private Bitmap CreateInvertedBitmap(Bitmap src)
        {
            float[] colorTransform = {
                -1.0f, 0, 0, 0, 255.0f,
                0, -1.0f, 0, 0, 255.0f,
                0, 0, -1.0f, 0, 255.0f,
                0, 0, 0, 1.0f, 0 };
            var colorMatrix = new ColorMatrix(colorTransform);
            var colorFilter = new ColorMatrixColorFilter(colorMatrix);
            Bitmap bitmap = Bitmap.CreateBitmap(src.Width, src.Height, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(bitmap);
            Paint paint = new Paint();
            paint.SetColorFilter(colorFilter);
            canvas.DrawBitmap(src, 0, 0, paint);
            return bitmap;
        }

        /// <summary>
        /// Shows a single-message dialog whose OK button only dismisses it; unlike the signature
        /// pad, this dialog stays cancelable.
        /// </summary>
        private void showAlert(string msg)
        {
            var OverallAlert = new AlertDialog.Builder(this);
            OverallAlert.SetTitle(AppConfigurations.ApplicationTitle);
            OverallAlert.SetMessage(msg);
            OverallAlert.SetPositiveButton("OK", (senderAlert, args) =>
            {
            });

            //Show the alert dialog method created on top
            var OverallDialog = OverallAlert.Create();
            OverallDialog.Show();
        }

        #endregion


        /// <summary>
        /// Each sign button opens the pad with its slot's caption plus " Signature", and with the
        /// slot key that both dictionaries and imageNames use.
        /// </summary>
        void BtnSign1_Click(object sender, EventArgs e)
        {
            ShowSignaturePad(SigLabel1 + " Signature", 1);

        }

        void BtnSign2_Click(object sender, EventArgs e)
        {
            ShowSignaturePad(SigLabel2 + " Signature", 2);
        }

        void BtnSign3_Click(object sender, EventArgs e)
        {
            ShowSignaturePad(SigLabel3 + " Signature", 3);
        }

        void BtnSign4_Click(object sender, EventArgs e)
        {
            ShowSignaturePad(SigLabel4 + " Signature", 4);
        }

        void BtnSign5_Click(object sender, EventArgs e)
        {
            ShowSignaturePad(SigLabel5 + " Signature", 5);
        }

        /// <summary>
        /// Swaps the toggle's background and enables the slot 5 name field and sign button at full
        /// alpha when on, or disables and dims them to 0.5 when off. Values already typed or drawn
        /// are kept.
        /// </summary>
        void TglSign5_Click(object sender, EventArgs e)
        {
            ToggleButton _btn = sender as ToggleButton;

            if (_btn.Checked)
                _btn.SetBackgroundResource(IMG_TGL_ON);
            else
                _btn.SetBackgroundResource(IMG_TGL_OFF);

            edSign5.Alpha = _btn.Checked ? 1 : 0.5f;
            edSign5.Enabled = _btn.Checked;
            btnSign5.Alpha = _btn.Checked ? 1 : 0.5f;
            btnSign5.Enabled = _btn.Checked;
        }

        /// <summary>
        /// Same as the slot 5 handler, applied to slot 4's toggle, name field and sign button.
        /// </summary>
        void TglSign4_Click(object sender, EventArgs e)
        {
            ToggleButton _btn = sender as ToggleButton;

            if (_btn.Checked)
                _btn.SetBackgroundResource(IMG_TGL_ON);
            else
                _btn.SetBackgroundResource(IMG_TGL_OFF);

            edSign4.Alpha = _btn.Checked ? 1 : 0.5f;
            edSign4.Enabled = _btn.Checked;
            btnSign4.Alpha = _btn.Checked ? 1 : 0.5f;
            btnSign4.Enabled = _btn.Checked;
        }
    }
}
