/*
 * Shows the sections of one hospital as a tappable list and opens the ward list for the chosen
 * section. OnCreate restores the hospital and the section names from byte-array extras through the
 * view model, then builds one ListItem per section, sorted by name when the BetterSortedSections
 * flag is set. A tap copies the hospital on a background task, keeps only the wards of that
 * section, and starts WardsViewActivity with the compressed result and the section name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using ZenlaTro.Core;
using ZenlaTro.Core.Helpers;
using SQLite;

namespace ZenlaTro.Android
{
    [Activity (ConfigurationChanges=ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class SectionsActivity : ActivityContoller<SectionsViewModel>
    {
        private SectionsAdapter _adapter;

        #region Inherited Methods
        protected override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);

			SetContentView (Resource.Layout.ActivityLayoutReciclerView);

			var bytesCurrentHospital = this.Intent.GetByteArrayExtra("currentHospital");
            var bytesSectionNameList = this.Intent.GetByteArrayExtra("SectionNames");

            // When restoring fails, the screen pops back to root and returns before the layout
            // manager and adapter are set up.
            bool iRestoreStateOk = ViewModel.SetupData(bytesCurrentHospital,bytesSectionNameList);
			
			if ( !iRestoreStateOk)
			{
				this.PopToRoot("Ops something went wrong, please contact support.");
				return;
			}

			_layoutManager = new LinearLayoutManager (this, LinearLayoutManager.Vertical, false);

			getInterfaceViews ();
            SetupAdapter();
        }
        protected override void OnResume()
        {
            base.OnResume();
            // Clears the signed-off flag on each return. When WardsViewActivity's Back To
            // Synchronise menu has set BackToSynchronise, this screen finishes too, so the request
            // unwinds past it.
            DataManager.Instance.mCache.newWardSignedOff = false;

            if (DataManager.Instance.mCache.BackToSynchronise)
            {
                this.Finish();
            }
        }

        #endregion
        #region Class Methods
        public override void getInterfaceViews ()
		{
			base.getInterfaceViews ();

			setClickHandles ();
		}

		public override void setClickHandles ()
		{
			base.setClickHandles ();		
		}

		public override bool OnOptionsItemSelected (IMenuItem item)
		{
			int id = item.ItemId;

			// Any menu item, including the home button, closes this screen, since the item id is
			// not checked.
			this.Finish ();

			return true;
		}

        void SetupAdapter()
        {
            List<ListItem> newItemList = new List<ListItem>();

            foreach (string lstSection in ViewModel.lstSections)
            {
                newItemList.Add(GetSectionItem(lstSection));
            }

            // Without the flag, the rows keep the order of ViewModel.lstSections.
            if (DBConstants.AppFlags.Contains(DBConstants.eCAMAppFlags.BetterSortedSections))
            {
                newItemList = newItemList.OrderBy(x => x.Name).ToList();
            }

            _adapter = new SectionsAdapter(newItemList, false);
            _adapter.ItemClick += OnItemClick;

            _recyclerView.SetAdapter(_adapter);
        }
        #endregion
        #region Private Methods
        private ListItem GetSectionItem(string sectionName)
        {
            var sectionItem = new ListItem();
            sectionItem.Name = sectionName;
            return sectionItem;
        }
        #endregion
        #region Inherited Events
        void OnItemClick(object sender, int e)
        {
            // Prevent double click
            if (ClickLock)
                return;
            // The lock is taken before the background work starts, so a second tap during loading
            // is ignored.
            ClickLock = true;

            ShowHUD("Loading, please wait...");
            System.Threading.Tasks.Task.Factory.StartNew(()=> 
            {
                try
                {
                    // Make a deep copy of each object passed through
                    var newCurrentHospital = DataManager.Instance.DeepCopy(ViewModel.curHospital) as Hospital;

                    var curItem = _adapter.GetItemFromIndex(e);
                    // Only the copy's ward array is cut down to this section, so
                    // ViewModel.curHospital keeps all its wards for the next tap.
                    var wardsInSection = newCurrentHospital.Ward.Where(x => x.SectionName == curItem.Name).ToArray();

                    newCurrentHospital.Ward = wardsInSection;

                    // The JSON is compressed to a byte array, the form WardsViewActivity reads
                    // back with GetByteArrayExtra under currentHospital.
                    var hospitaldata = ((BaseViewModel)ViewModel).CompressByteArray(JsonSerializerHelper.SerializeObject(newCurrentHospital));

                    // The activity start is posted to the UI thread, while the copying, filtering
                    // and compressing above stay on the task.
                    RunOnUiThread(() =>
                    {
                        Intent intent = new Intent(_Context, typeof(WardsViewActivity));
                        intent.PutExtra("currentHospital", hospitaldata);
                        intent.PutExtra("SectionName", curItem.Name);
                        this.StartActivity(intent);
                    }
                                 );

                }
                catch(Exception) { }
                finally{
                    // The HUD is hidden in finally, so it goes away even when the copy or
                    // serialization throws.
                    HideHUD();
                }
            });
        }
        #endregion
        private void fullLoggout()
        {
            global::Android.App.AlertDialog.Builder alert = new global::Android.App.AlertDialog.Builder(_Context);

            alert.SetTitle(AppConfigurations.ApplicationTitle);
            alert.SetMessage("Are you sure you want to Log-out?");
            alert.SetPositiveButton("OK", (senderAlert, args) =>
            {
                this.Finish();
            });

            alert.SetNegativeButton("Cancel", (senderAlert, args) =>
            {

            });
            var dialog = alert.Create();

            dialog.Show();
        }
    }
}
