// Stand-in for Android (Xamarin.Android): Android.App. Not the real API.
// Lifecycle calls are made by Android.Host.Os on the UI loop, in the order Android makes them.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Database;
using Android.Host;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public class Application : Context
    {
        public Application() { Os.App = this; }
        protected Application(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { Os.App = this; }

        /// <summary>The running application.</summary>
        public static Context Context => Os.App;

        public virtual void OnCreate() { }
    }

    public class Activity : Context
    {
        internal enum State { New, Created, Resumed, Paused, Stopped, Destroyed }
        internal State state;
        internal Activity caller;
        internal int requestCode = -1;
        internal Result resultCode = Result.Canceled;
        internal Intent resultData;
        Window window;
        ActionBar actionBar;

        public Activity() { }
        protected Activity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public Intent Intent { get; set; }
        public string Title { get; set; }
        public Window Window => window ?? (window = new Window(this));
        public ActionBar ActionBar => actionBar ?? (actionBar = new ActionBar());
        public MenuInflater MenuInflater => new MenuInflater(this);
        public LayoutInflater LayoutInflater => LayoutInflater.From(this);
        public Application Application => Os.App;
        public bool IsTaskRoot => Os.IsTaskRoot(this);
        public bool IsFinishing { get; internal set; }

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnRestart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnStop() { }
        protected virtual void OnDestroy() { }
        protected virtual void OnSaveInstanceState(Bundle outState) { }
        protected virtual void OnRestoreInstanceState(Bundle savedInstanceState) { }
        protected virtual void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data) { }
        public virtual void OnUserInteraction() { }
        public virtual void OnBackPressed() => Finish();
        public virtual bool OnCreateOptionsMenu(IMenu menu) => true;
        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;

        /// <summary>
        /// savedInstanceState is always null in this stub, so OnCreate never sees a saved bundle,
        /// and OnRestoreInstanceState is never called from here. On Android, an activity that is
        /// re-created after being killed or after a configuration change receives its saved Bundle.
        /// </summary>
        internal void PerformCreate() => OnCreate(null);
        internal void PerformStart() => OnStart();
        internal void PerformRestart() => OnRestart();
        internal void PerformResume() => OnResume();
        internal void PerformPause() => OnPause();
        internal void PerformStop() => OnStop();
        internal void PerformDestroy() => OnDestroy();
        internal void PerformSaveInstanceState(Bundle outState) => OnSaveInstanceState(outState);
        internal void PerformActivityResult(int code, Result result, Intent data) => OnActivityResult(code, result, data);
        internal bool HomeAsUp => actionBar != null && actionBar.homeAsUp;

        public T FindViewById<T>(int id) where T : View => Window.DecorView.FindViewById<T>(id);

        public void SetContentView(int layoutResID)
        {
            Window.DecorView.RemoveAllViews();
            LayoutInflater.Inflate(layoutResID, Window.DecorView, true);
        }

        public void SetContentView(View view)
        {
            Window.DecorView.RemoveAllViews();
            Window.DecorView.AddView(view);
        }

        public void SetActionBar(Toolbar toolbar) => actionBar = new ActionBar { toolbar = toolbar };

        public virtual void Finish() => Os.Finish(this);
        public void FinishAffinity() => Os.FinishAffinity(this);

        public void RunOnUiThread(Action action)
        {
            if (Os.Loop.IsLoopThread)
                action();
            else
                Os.Loop.Post(action);
        }

        public void SetResult(Result resultCode) => SetResult(resultCode, null);

        public void SetResult(Result resultCode, Intent data)
        {
            this.resultCode = resultCode;
            resultData = data;
        }

        public void StartActivityForResult(Intent intent, int requestCode) => Os.StartActivity(this, intent, requestCode);

        // Every permission is granted already (see CheckSelfPermission), so there is nothing to ask.
        public void RequestPermissions(string[] permissions, int requestCode) { }
        /// <summary>
        /// Always false in this stub. On Android this returns true after the user has turned the
        /// permission down once, so code that shows a rationale never reaches that branch here.
        /// </summary>
        public bool ShouldShowRequestPermissionRationale(string permission) => false;

        // The stand-in has no content providers.
        public ICursor ManagedQuery(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder) => null;
    }

    public class ActionBar : Java.Lang.Object
    {
        internal Toolbar toolbar;
        internal bool homeAsUp;
        string title;

        public string Title
        {
            get => title;
            set { title = value; if (toolbar != null) toolbar.Title = value; }
        }

        public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp) => homeAsUp = showHomeAsUp;
        /// <summary>
        /// The argument is ignored in this stub. Only the home-as-up flag has any effect, through
        /// HomeAsUp and the "up" item in the options menu.
        /// </summary>
        public void SetDisplayShowHomeEnabled(bool showHome) { }
    }

    public enum Result { Canceled = 0, FirstUser = 1, Ok = -1 }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public bool MainLauncher { get; set; }
        public string Label { get; set; }
        public string Theme { get; set; }
        public string Icon { get; set; }
        public Android.Content.PM.ConfigChanges ConfigurationChanges { get; set; }
        public SoftInput WindowSoftInputMode { get; set; }
        public Android.Content.PM.LaunchMode LaunchMode { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute
    {
        public string Theme { get; set; }
        public string Label { get; set; }
        public string Icon { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute
    {
        public bool Exported { get; set; }
        public string Name { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) { Actions = actions; }
        public string[] Actions { get; }
        public string[] Categories { get; set; }
    }

    public abstract class Service : Context
    {
        internal Notification foreground;

        protected Service() { }
        protected Service(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public Application Application => Os.App;

        public virtual void OnCreate() { }
        public virtual StartCommandResult OnStartCommand(Intent intent, [GeneratedEnum] StartCommandFlags flags, int startId) => StartCommandResult.Sticky;
        public abstract IBinder OnBind(Intent intent);
        public virtual void OnTaskRemoved(Intent rootIntent) { }
        public virtual void OnDestroy() { }

        public void StopSelf() => Os.StopService(this);
        public void StartForeground(int id, Notification notification) => foreground = notification;
        public void StopForeground(bool removeNotification) { if (removeNotification) foreground = null; }
    }

    [Flags]
    public enum StartCommandFlags { Redelivery = 1, Retry = 2 }

    public enum StartCommandResult { StickyCompatibility = 0, Sticky = 1, NotSticky = 2, RedeliverIntent = 3 }

    public class Dialog : Java.Lang.Object
    {
        internal sealed class Button
        {
            public string Text;
            public int Which;
            public EventHandler<DialogClickEventArgs> Handler;
        }

        internal string title;
        internal string message;
        internal View view;
        internal readonly List<Button> buttons = new List<Button>();
        internal bool cancelable = true;
        Window window;

        public Dialog(Context context) { Context = context; }

        public Context Context { get; }
        public Window Window => window ?? (window = new Window(Context));
        public bool IsShowing => Os.Dialogs.Contains(this);

        public virtual void Show() => Os.ShowDialog(this);
        public virtual void Dismiss() => Os.DismissDialog(this);
        public void SetCancelable(bool flag) => cancelable = flag;
        public void SetContentView(View view) => this.view = view;

        internal static void AddButton(Dialog d, string text, int which, EventHandler<DialogClickEventArgs> handler)
        {
            d.buttons.RemoveAll(b => b.Which == which);
            d.buttons.Add(new Button { Text = text, Which = which, Handler = handler });
        }
    }

    public class AlertDialog : Dialog
    {
        public const int ButtonPositive = -1, ButtonNegative = -2, ButtonNeutral = -3;

        protected internal AlertDialog(Context context) : base(context) { }

        public class Builder : Java.Lang.Object
        {
            readonly AlertDialog dialog;
            public Builder(Context context) { dialog = new AlertDialog(context); }
            public Builder SetTitle(string title) { dialog.title = title; return this; }
            public Builder SetMessage(string message) { dialog.message = message; return this; }
            public Builder SetView(View view) { dialog.view = view; return this; }
            public Builder SetCancelable(bool cancelable) { dialog.cancelable = cancelable; return this; }
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { AddButton(dialog, text, ButtonPositive, handler); return this; }
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { AddButton(dialog, text, ButtonNegative, handler); return this; }
            /// <summary>
            /// Returns the same AlertDialog instance on every call, and Show() returns it too. On
            /// Android each Create() builds a new dialog, so two calls here give one shared object,
            /// and later Set calls on the builder still change it.
            /// </summary>
            public AlertDialog Create() => dialog;
            public AlertDialog Show() { dialog.Show(); return dialog; }
        }
    }

    public class Notification : Java.Lang.Object
    {
        public const string CategoryService = "service";
        public NotificationDefaults Defaults { get; set; }
        public Android.Net.Uri Sound { get; set; }
        internal string ContentTitle, ContentText, ChannelId;
    }

    [Flags]
    public enum NotificationDefaults { All = -1, Sound = 1, Vibrate = 2, Lights = 4 }

    public enum NotificationImportance { Unspecified = -1000, None = 0, Min = 1, Low = 2, Default = 3, High = 4, Max = 5 }

    public class NotificationChannel : Java.Lang.Object
    {
        public NotificationChannel(string id, string name, NotificationImportance importance) { Id = id; Name = name; Importance = importance; }
        public string Id { get; }
        public string Name { get; }
        public NotificationImportance Importance { get; }
        /// <summary>
        /// Lights and vibration settings are ignored in this stub; only the id, name and importance
        /// are kept.
        /// </summary>
        public void EnableLights(bool lights) { }
        public void EnableVibration(bool vibration) { }
    }

    public class NotificationManager : Java.Lang.Object
    {
        internal readonly List<NotificationChannel> channels = new List<NotificationChannel>();
        /// <summary>
        /// A channel with an existing id is replaced outright here, importance included. On
        /// Android, re-creating an existing channel keeps the importance it already has, so a later
        /// None or a raised importance takes effect here where it would not on a device.
        /// </summary>
        public void CreateNotificationChannel(NotificationChannel channel) { channels.RemoveAll(c => c.Id == channel.Id); channels.Add(channel); }
    }

    [Flags]
    public enum PendingIntentFlags
    {
        OneShot = 1073741824,
        NoCreate = 536870912,
        CancelCurrent = 268435456,
        UpdateCurrent = 134217728,
        Immutable = 67108864,
    }

    public sealed class PendingIntent : Java.Lang.Object
    {
        PendingIntent(Intent intent) { Intent = intent; }
        internal Intent Intent { get; }
        /// <summary>
        /// The context, requestCode and flags are all ignored: a new wrapper around the intent
        /// comes back every time. On Android, NoCreate can give null, and UpdateCurrent or
        /// CancelCurrent act on an earlier matching PendingIntent.
        /// </summary>
        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent(intent);
    }
}
