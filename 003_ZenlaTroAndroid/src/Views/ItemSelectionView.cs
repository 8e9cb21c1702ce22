/*
 * Provides a LinearLayout that inflates a title, a RecyclerView of checkbox items, and Cancel and
 * Choose buttons. Until real items arrive, the list holds a single disabled "Items not available"
 * entry. Adapter clicks are forwarded as ItemClick only when OneClickSelect is set.
 * GetCheckboxItems turns objects implementing IItemSecection into checkbox rows. It chooses a
 * helper by the runtime type of the selected id (Int64, Guid or String) and marks the item whose
 * id matches. GetAdapterItems and GetSelectedItem read from whichever CheckBoxItemAdapter the
 * RecyclerView currently holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using ZenlaTro.Android.ListViewAdapters;
using ZenlaTro.Core;
using ZenlaTro.Core.Abstract;
using ZenlaTro.Core.Models;

namespace ZenlaTro.Android.Views
{
    /// <summary>
    /// Register sets the Java class name used when this view is referenced from layout XML.
    /// </summary>
    [global::Android.Runtime.Register("com.renralia.ecam.android.domestic_monitoring.ItemSelectionView")]
    public class ItemSelectionView : LinearLayout
    {
        #region "Events"
        public event EventHandler<int> ItemClick;
        #endregion

        #region "Data Members"
        string _title;
        /// <summary>
        /// This is the adapter that SetupDefaultAdapter and SetAdapterItems(list) fill and attach.
        /// SetCustomAdapter replaces it.
        /// </summary>
        CheckBoxItemAdapter _Adapter { get; set; }
        private RecyclerView _recyclerView;
        private RecyclerView.LayoutManager _layoutManager;
        public Button ButtonCancel, ButtonChoose;
        TextView HeaderTitle;
        LinearLayout SelectionButtonsFrame;

        /// <summary>
        /// When this is false, clicks from the adapter are not passed on through ItemClick.
        /// </summary>
        public bool OneClickSelect;
        public bool UseItemIcon;
        #endregion

        #region Constructor Overloads
        public ItemSelectionView(Context context) : base(context)
        {
            Initialize(context);
        }

        public ItemSelectionView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize(context);
        }

        public ItemSelectionView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize(context);
        }
        #endregion

        private void Initialize(Context ctx)
        {
            // Inflating with this view as root attaches the layout as children, so the
            // FindViewById calls below search it.
            Inflate(this.Context, Resource.Layout.item_selection_view_default, this);
            _recyclerView = FindViewById<RecyclerView>(Resource.Id.item_lst_recycler);
            ButtonCancel = FindViewById<Button>(Resource.Id.btn_Cancel);
            ButtonChoose = FindViewById<Button>(Resource.Id.btn_Select);
            HeaderTitle = FindViewById<TextView>(Resource.Id.lbl_Title);
            SelectionButtonsFrame = FindViewById<LinearLayout>(Resource.Id.llBtnframe);

            SetTitle(string.Empty);

            this._layoutManager = new LinearLayoutManager(this.Context, LinearLayoutManager.Vertical, false);

            if (_recyclerView != null)
            {
                _recyclerView.SetLayoutManager(this._layoutManager);
            }

            this._Adapter = new CheckBoxItemAdapter();
            // Fills the list with the placeholder entry so it is never blank on first display.
            SetupDefaultAdapter();
        }

        void SetupDefaultAdapter()
        {
            List<CheckBox_ListItem> lstCheckBoxItems = new List<CheckBox_ListItem>();
            lstCheckBoxItems.Add(new CheckBox_ListItem { Title = "Items not available", Disabled = true });

            this._Adapter.SetItems(lstCheckBoxItems);

            // Removing the handler before adding it leaves exactly one subscription, however many
            // times this runs.
            this._Adapter.ItemClick -= Adapter_ItemClick;
            this._Adapter.ItemClick += Adapter_ItemClick;

            _recyclerView.SetAdapter(_Adapter);
        }

        public void SetCustomAdapter(CheckBoxItemAdapter CustomAdapter)
        {
            // Only the field is swapped here; the RecyclerView keeps its current adapter. A later
            // SetAdapterItems(list) loads the items into this adapter and attaches it. An empty
            // list instead loads the placeholder into it.
            this._Adapter = CustomAdapter;
        }

        void Adapter_ItemClick(object sender, int e)
        {
            // The null check skips raising the event when there are no subscribers.
            if (OneClickSelect && ItemClick != null)
            {
                ItemClick(this, e);
            }
        }

        public void SetTitle(String Title)
        {
            this.HeaderTitle.Text = Title;
        }

        /// <summary>
        /// Hides the selection buttons.
        /// </summary>
        /// <param name="Hide">If set to <c>true</c> hide.</param>
        public void HideSelectionButtons(bool Hide)
        {
            if (Hide)
            {
                SelectionButtonsFrame.Visibility = ViewStates.Gone;
            }
            else
            {
                SelectionButtonsFrame.Visibility = ViewStates.Visible;
            }
        }

        /// <summary>
        /// Sets the adapter items.
        /// </summary>
        /// <param name="items">Items.</param>
        public void SetAdapterItems(List<CheckBox_ListItem> items)
        {
            // A null or empty list restores the disabled placeholder entry.
            if (items == null || !items.Any())
            {
                SetupDefaultAdapter();
            }
            else
            {
                this._Adapter.SetItems(items);
                this._Adapter.ItemClick -= Adapter_ItemClick;
                this._Adapter.ItemClick += Adapter_ItemClick;

                _recyclerView.SetAdapter(this._Adapter);
            }
        }

        /// <summary>
        /// This overload attaches the given adapter directly without storing it in _Adapter. A
        /// later SetAdapterItems(list) switches the list back to _Adapter.
        /// </summary>
        public void SetAdapterItems(CheckBoxItemAdapter _adapter)
        {
            _adapter.ItemClick -= Adapter_ItemClick;
            _adapter.ItemClick += Adapter_ItemClick;
            this._recyclerView.SetAdapter(_adapter);
        }

        /// <summary>
        /// Gets the adapter items.
        /// </summary>
        /// <returns>The adapter items.</returns>
        public List<CheckBox_ListItem> GetAdapterItems()
        {
            if (this._recyclerView.GetAdapter() != null)
            {
                // Items are read from the attached adapter, so while the placeholder is showing
                // this returns its single disabled entry.
                var _adapter = (this._recyclerView.GetAdapter() as CheckBoxItemAdapter);
                return _adapter.Items;
            }
            else
            {
                return new List<CheckBox_ListItem>();
            }
        }

        public CheckBox_ListItem GetSelectedItem()
        {
            // Returns null when no item is selected. SingleOrDefault throws
            // InvalidOperationException if more than one item is marked Selected.
            return GetAdapterItems().SingleOrDefault(x => x.Selected);
        }

        public List<CheckBox_ListItem> GetCheckboxItems<T, Tkey>(List<T> lstItems, Tkey SelectedItemId)
            where T : class, IItemSecection<Tkey>, new()
        {
            List<CheckBox_ListItem> checkBoxItems = new List<CheckBox_ListItem>();

            try
            {
                // The checks test the boxed runtime type. A null id, or an Int32 id, matches no
                // branch and yields an empty list.
                if (SelectedItemId is Int64)
                {
                    var castId = (Int64)((object)SelectedItemId);
                    checkBoxItems = GetCheckboxsFromListView<T, Tkey>(lstItems, (Int64?)castId);
                }
                else if (SelectedItemId is Guid)
                {
                    var castId = (Guid)((object)SelectedItemId);
                    checkBoxItems = GetCheckboxsFromListView<T, Tkey>(lstItems, (Guid?)castId);
                }
                else if (SelectedItemId is String)
                {
                    var castId = (String)((object)SelectedItemId);
                    checkBoxItems = GetCheckboxsFromListView<T, Tkey>(lstItems, castId);
                }
            }
            catch (Exception ex)
            {

            }

            // If a helper throws, for example because two items share the selected id, the catch
            // leaves this as the empty list created above.
            return checkBoxItems;
        }

        private List<CheckBox_ListItem> GetCheckboxsFromListView<T, Tkey>(List<T> lstItems, String SelectedItemId)
            where T : class, IItemSecection<Tkey>, new()
        {
            List<CheckBox_ListItem> checkBoxItems = new List<CheckBox_ListItem>();

            if (lstItems == null || !lstItems.Any())
            {
                return checkBoxItems;
            }

            // Ids are compared as strings, so the comparison is by value. A null SelectedItemId
            // means no item is marked.
            var SelectedItem = (SelectedItemId != null ? lstItems.SingleOrDefault(x => (String)((Object)(x.Id)) == SelectedItemId) : default(T));

            foreach (var item in lstItems)
            {
                var listViewItem = item as IItemSecection<Tkey>;

                CheckBox_ListItem checkboxItem = new CheckBox_ListItem
                {
                    Title = listViewItem.CheckItemName,
                    pkItemId = (String)((Object)listViewItem.Id),
                    Container = listViewItem
                };

                //check to see if it is selected
                if (SelectedItem != null && (String)((Object)SelectedItem.Id) == (String)((Object)listViewItem.Id))
                {
                    checkboxItem.Selected = true;
                }

                checkBoxItems.Add(checkboxItem);
            }

            return checkBoxItems;
        }

        private List<CheckBox_ListItem> GetCheckboxsFromListView<T, Tkey>(List<T> lstItems, Guid? SelectedItemId)
            where T : class, IItemSecection<Tkey>, new()
        {
            List<CheckBox_ListItem> checkBoxItems = new List<CheckBox_ListItem>();

            if (lstItems == null || !lstItems.Any())
            {
                return checkBoxItems;
            }

            // The Guid id is compared with the nullable selected id through lifted equality.
            var SelectedItem = SelectedItemId.HasValue ? lstItems.SingleOrDefault(x => (Guid)((Object)(x.Id)) == SelectedItemId) : default(T);

            foreach (var item in lstItems)
            {
                var listViewItem = item as IItemSecection<Tkey>;

                CheckBox_ListItem checkboxItem = new CheckBox_ListItem
                {
                    Title = listViewItem.CheckItemName,
                    pkItemId = (Guid)((Object)listViewItem.Id),
                    Container = listViewItem
                };

                //check to see if it is selected
                if (SelectedItem != null && (Guid)((Object)SelectedItem.Id) == (Guid)((Object)listViewItem.Id))
                {
                    checkboxItem.Selected = true;
                }

                checkBoxItems.Add(checkboxItem);
            }

            return checkBoxItems;
        }

        private List<CheckBox_ListItem> GetCheckboxsFromListView<T, Tkey>(List<T> lstItems, Int64? SelectedItemId)
            where T : class, IItemSecection<Tkey>, new()
        {
            List<CheckBox_ListItem> checkBoxItems = new List<CheckBox_ListItem>();

            if (lstItems == null || !lstItems.Any())
            {
                return checkBoxItems;
            }

            // Convert.ToInt64 turns a null boxed id into 0, so an item with a null id matches a
            // selected id of 0.
            var SelectedItem = SelectedItemId.HasValue ? lstItems.SingleOrDefault(x => System.Convert.ToInt64((Object)(x.Id)) == SelectedItemId) : default(T);

            foreach (var item in lstItems)
            {
                var listViewItem = item as IItemSecection<Tkey>;

                CheckBox_ListItem checkboxItem = new CheckBox_ListItem
                {
                    Title = listViewItem.CheckItemName,
                    pkItemId = Convert.ToInt64(((Object)listViewItem.Id)),
                    Container = listViewItem
                };

                //check to see if it is selected
                if (SelectedItem != null && System.Convert.ToInt64((Object)(SelectedItem.Id)) == System.Convert.ToInt64((Object)(listViewItem.Id)))
                {
                    checkboxItem.Selected = true;
                }

                checkBoxItems.Add(checkboxItem);
            }

            return checkBoxItems;
        }
    }
}
