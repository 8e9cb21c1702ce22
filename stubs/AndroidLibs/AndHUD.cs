// Stands in for AndroidHUD (the AndHUD progress overlay): a dialog showing the status text.
using System;
using Android.App;
using Android.Content;
using Android.Host;
using Android.Widget;

namespace AndroidHUD
{
    public enum MaskType { None = 1, Clear = 2, Black = 3 }

    public class AndHUD
    {
        public static AndHUD Shared { get; } = new AndHUD();

        /// <summary>The overlay on screen (a Dialog whose view is a TextView with the status), or null.</summary>
        public Dialog CurrentDialog { get; private set; }

        /// <summary>Shows the overlay with the status, or changes the status of the one showing; a timeout dismisses it later.</summary>
        public void Show(Context context, string status = null, int progress = -1, MaskType maskType = MaskType.Black, TimeSpan? timeout = null,
            Action clickCallback = null, bool centered = true, Action cancelCallback = null)
        {
            lock (this)
            {
                if (CurrentDialog == null || !CurrentDialog.IsShowing)
                {
                    CurrentDialog = new Dialog(context);
                    CurrentDialog.SetCancelable(false);
                    CurrentDialog.SetContentView(new TextView(context));
                }
                var dialog = CurrentDialog;
                ((TextView)AndroidHost.DialogView(dialog)).Text = status ?? string.Empty;
                dialog.Show();
                if (timeout.HasValue)
                    AndroidHost.Loop.PostDelayed(dialog.Dismiss, (long)timeout.Value.TotalMilliseconds);
            }
        }
    }
}
