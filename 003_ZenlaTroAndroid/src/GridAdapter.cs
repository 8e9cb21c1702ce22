/*
 * Supplies a horizontal RecyclerView with one column per GridItem: position 0 is a header column
 * without an arrow, and every later position is a data column with an arrow. GridAdapter sizes
 * each column as it binds it. The header gets a narrower fixed width, and when there are two or
 * three columns the data columns share what is left of the screen width. On screens whose
 * short-to-long side ratio falls outside 0.6 to 0.7, every column is widened and the data cells
 * take their height from the header. GridItemHolder caches one column's views and routes taps back
 * to GridAdapter.ItemClick with the tapped position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content.Res;
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using ZenlaTro.Core;
using ZenlaTro.Core.Helpers;

namespace ZenlaTro.Android
{
    /// <summary>
    /// Holds the views of one inflated column so that binding does not look them up again.
    /// </summary>
    public class GridItemHolder : RecyclerView.ViewHolder
    {
        public LinearLayout root { get; set; }
        public TextView ColumnTitle { get; set; }
        public TextView txtElement1 { get; set; }
        public TextView txtElement2 { get; set; }
        public TextView txtElement3 { get; set; }
        public TextView txtElement4 { get; set; }
        public TextView txtElement5 { get; set; }
        public TextView txtElement6 { get; set; }
        public ImageView imgArrow { get; set; }

        public GridItemHolder(View itemView, Action<int> listener)
            : base(itemView)
        {
            root = itemView.FindViewById<LinearLayout>(Resource.Id.rootLayout);
            ColumnTitle = itemView.FindViewById<TextView>(Resource.Id.ColumnTitle);
            txtElement1 = itemView.FindViewById<TextView>(Resource.Id.txtElement1);
            txtElement2 = itemView.FindViewById<TextView>(Resource.Id.txtElement2);
            txtElement3 = itemView.FindViewById<TextView>(Resource.Id.txtElement3);
            txtElement4 = itemView.FindViewById<TextView>(Resource.Id.txtElement4);
            txtElement5 = itemView.FindViewById<TextView>(Resource.Id.txtElement5);
            txtElement6 = itemView.FindViewById<TextView>(Resource.Id.txtElement6);

            imgArrow = itemView.FindViewById<ImageView>(Resource.Id.imgArrow  );

            // One handler is attached per holder, and it reads the holder's position at tap time,
            // so a recycled holder reports the row it shows now rather than the row it was created
            // for.
            itemView.Click += (sender, e) => listener(base.Position);
        }
    }

    public class GridAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Raised with the adapter position of the tapped column; position 0 is the header column.
        /// </summary>
        public event EventHandler<int> ItemClick;

        List<GridItem> Items;
        int ScreenWidth = 0;
        /// <summary>
        /// Pixel width of the header column; getColumnWidth also subtracts it from the screen
        /// width.
        /// </summary>
        private int WIDTH_INFO_ITEM = 270;
        /// <summary>
        /// Pixel width of the data columns; the constructor may replace this default through
        /// getColumnWidth.
        /// </summary>
        private int WIDTH_NORMAL_ITEM = 300;

        /// <summary>
        /// Cell height used on the widened branch. It is written while the header binds and read by
        /// later binds, so it stays at 300 until the header has been bound once.
        /// </summary>
        private int HEIGHT_TEXTVIEW = 300;

        private float deviceAspectRatio;
        float screenWidth;
        float screenHeight;

        /// <summary>
        /// ScreenWidth is stored before getColumnWidth runs because that method reads it; the item
        /// count includes the header column.
        /// </summary>
        public GridAdapter(List<GridItem> items, Resources resources, int ScreenWidth)
        {
            Items = items;
            this.ScreenWidth = ScreenWidth;

            WIDTH_NORMAL_ITEM = getColumnWidth(Items.Count);
            
            CalculateAspectRatio();
        }

        public override int ItemCount
        {
            get
            {
                return Items.Count;
            }
        }
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.ActivityGridElement, parent, false);
                        
            GridItemHolder viewHolder = new GridItemHolder(itemView, OnClick); 
            return viewHolder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            GridItemHolder vh = holder as GridItemHolder;
            GridItem NewItem = Items[position];

            vh.ColumnTitle.Text = NewItem.ColumnName;
            vh.txtElement1.Text = NewItem.txtElement1;
            vh.txtElement2.Text = NewItem.txtElement2;
            vh.txtElement3.Text = NewItem.txtElement3;
            vh.txtElement4.Text = NewItem.txtElement4;
            vh.txtElement5.Text = NewItem.txtElement5;
            vh.txtElement6.Text = NewItem.txtElement6;

            LinearLayout layoutRow = vh.root;
            LinearLayout.LayoutParams layoutParam;

            if (position == 0) //Header detected
            {
                layoutParam = new LinearLayout.LayoutParams(WIDTH_INFO_ITEM, ViewGroup.LayoutParams.WrapContent);
                vh.imgArrow.Visibility = ViewStates.Gone;
            }
            else
            {
                layoutParam = new LinearLayout.LayoutParams(WIDTH_NORMAL_ITEM, ViewGroup.LayoutParams.WrapContent);
                vh.imgArrow.Visibility = ViewStates.Visible;
            }


            // The ratio is short side over long side. For example, 1200x1920 gives 0.625 and keeps
            // the widths above, while 1080x1920 gives 0.5625 and takes this branch, which also
            // replaces the header width.
            if ((deviceAspectRatio > 0.7) || (deviceAspectRatio < 0.6)) //If it's a tablet
            {
                layoutParam = new LinearLayout.LayoutParams(WIDTH_NORMAL_ITEM + 280, ViewGroup.LayoutParams.WrapContent);

                if (position == 0)//we don't want the big text header
                {
                    vh.imgArrow.Visibility = ViewStates.Gone;

                    // Measures the first header text at the widened column width with unbounded
                    // height, so HEIGHT_TEXTVIEW becomes the height that label needs once wrapped.
                    vh.txtElement1.Measure(View.MeasureSpec.MakeMeasureSpec(WIDTH_NORMAL_ITEM + 280, MeasureSpecMode.Exactly), View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified));
                    int height = vh.txtElement1.MeasuredHeight;

                    HEIGHT_TEXTVIEW = height;
                }
                else if (position > 0)
                {
                    // All six cells of a data column take the header's measured height so that the
                    // cells line up across columns.
                    vh.txtElement1.SetHeight(HEIGHT_TEXTVIEW);
                    vh.txtElement2.SetHeight(HEIGHT_TEXTVIEW);
                    vh.txtElement3.SetHeight(HEIGHT_TEXTVIEW);
                    vh.txtElement4.SetHeight(HEIGHT_TEXTVIEW);
                    vh.txtElement5.SetHeight(HEIGHT_TEXTVIEW);
                    vh.txtElement6.SetHeight(HEIGHT_TEXTVIEW);
                }
            }

            layoutRow.LayoutParameters = layoutParam;    
        }

        /// <summary>
        /// With two or three columns, the space left after the header is split evenly. For example,
        /// ScreenWidth 1080 with 3 columns gives (1080 - 270) / 2 = 405, and integer division drops
        /// any remainder. One column, or four or more, keep the current WIDTH_NORMAL_ITEM.
        /// </summary>
        private int getColumnWidth(int numColumns)
        {
            if ((numColumns < 4) && (numColumns > 1))
            {
                return Convert.ToInt32(Math.Ceiling((double)ScreenWidth) - WIDTH_INFO_ITEM) / (numColumns - 1);
            }
            else 
                return WIDTH_NORMAL_ITEM;
        }

        /// <summary>
        /// Uses the system display metrics, not the ScreenWidth passed in, and divides the smaller
        /// side by the larger, so the ratio lies between 0 and 1 in either orientation.
        /// </summary>
        private void CalculateAspectRatio()
        {
            // Screen dimensions
            DisplayMetrics display = Resources.System.DisplayMetrics;
            screenWidth = display.WidthPixels;
            screenHeight = display.HeightPixels;

            // Calculate aspect ratio
            if (screenWidth > screenHeight)
            {
                deviceAspectRatio = screenHeight / screenWidth;
            }
            else
            {
                deviceAspectRatio = screenWidth / screenHeight;
            }
        }


        /// <summary>
        /// Forwards holder clicks to ItemClick; nothing happens when no handler is attached.
        /// </summary>
        void OnClick(int position)
        {
            if (ItemClick != null)
                ItemClick(this, position);
        }
    
    }


    /// <summary>
    /// One column of the grid: ColumnName fills the title view, and the six strings fill the
    /// matching text views in order.
    /// </summary>
    public class GridItem
    {
        public string ColumnName{ get; set; }

        public string txtElement1 { get; set; }
        public string txtElement2 { get; set; }
        public string txtElement3 { get; set; }
        public string txtElement4 { get; set; }
        public string txtElement5 { get; set; }
        public string txtElement6 { get; set; }
    }
}
