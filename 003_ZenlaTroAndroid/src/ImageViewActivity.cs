/*
 * Shows one picture passed in the intent as a Base64 string, and closes on the done button, the
 * back key or any menu item. OnCreate binds views before decoding, because the bitmap goes into
 * the bound ImageView. getInterfaceViews also wires the click handler, once per OnCreate.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using ZenlaTro.Core;
using Java.IO;
using Android.Content;
using Android.Media;
using Android.Runtime;
using Android.Net;
using Android.Util;
using Android.Graphics;
using Android.Support.V7.App;

namespace ZenlaTro.Android
{

    [Activity(ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class ImageViewActivity : ActivityContoller<RoomQuestionnaireViewModel>
    {
     
        private ImageView _Image;
        private Button DoneButton;
        private string ImageData { get; set; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.ViewImageActivity);

            ImageData = Intent.GetStringExtra("ImageData");
            getInterfaceViews();
            // With no image data the ImageView keeps whatever its layout defines.
            if (!string.IsNullOrEmpty(ImageData))
            {
                Bitmap bitmap = Base64ToBitmap(ImageData);
                _Image.SetImageBitmap(bitmap);
            }
       }

        /// <summary>
        /// Base64.Decode throws on malformed input. DecodeByteArray returns null when the bytes are
        /// not a decodable image, which leaves the view empty.
        /// </summary>
        public Bitmap Base64ToBitmap(string base64String)
        {
            var imageBytes = Base64.Decode(base64String, Base64Flags.Default);
            return BitmapFactory.DecodeByteArray(imageBytes, 0, imageBytes.Length);
        }


        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            int itemId = item.ItemId;
            OnBackPressed();
            return true;
        }

        /// <summary>
        /// Back, done and menu all end here, so closing behaviour can be changed in one place.
        /// </summary>
        public override void OnBackPressed()
        {
            Finish();
        }

        public override void getInterfaceViews()
        {
            base.getInterfaceViews();
            _Image = FindViewById<ImageView>(Resource.Id.ImageViewLayout);
            DoneButton = FindViewById<Button>(Resource.Id.done_button);
            setClickHandles();
        }

        public override void setClickHandles()
        {
            base.setClickHandles();
            DoneButton.Click += DoneButton_Click;
        }

        private void DoneButton_Click(object sender, EventArgs e)
        {
            OnBackPressed();
        }

    }

   
}
