// Stand-in for Android (Xamarin.Android): the device itself (activity stack, services, broadcasts,
// system services) and the host's handle on it (AndroidHost). Not the real API.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Webkit;
using Android.Widget;

namespace Android.Host
{
    /// <summary>The device's state. Lifecycle work runs on the UI loop, as on Android.</summary>
    internal static class Os
    {
        internal static readonly UiLoop Loop = new UiLoop();
        internal static Application App;
        internal static readonly List<Activity> Stack = new List<Activity>();
        internal static readonly List<Dialog> Dialogs = new List<Dialog>();
        internal static readonly List<Snackbar> Snackbars = new List<Snackbar>();
        internal static readonly List<Intent> ExternalIntents = new List<Intent>();
        internal static readonly Dictionary<Type, Service> Services = new Dictionary<Type, Service>();
        static readonly List<Tuple<Context, BroadcastReceiver, IntentFilter>> receivers = new List<Tuple<Context, BroadcastReceiver, IntentFilter>>();
        static readonly Dictionary<string, Java.Lang.Object> systemServices = new Dictionary<string, Java.Lang.Object>();
        static int startId;
        internal static volatile bool NetworkConnected = true;
        internal static volatile bool ExternalOpen;
        internal static Bundle Restrictions;
        internal static readonly Android.Content.PM.PackageManager PackageManager = new Android.Content.PM.PackageManager();

        internal static string StorageFolder =>
            System.Environment.GetEnvironmentVariable("ANDROID_STORAGE") ??
            Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "AndroidStandIn", "storage");

        static XElement manifest;
        static XElement Manifest
        {
            get
            {
                if (manifest == null)
                {
                    string dir = Path.GetDirectoryName(AppAssembly.Location);
                    string file = new[] { Path.Combine(dir, "AndroidManifest.xml"), Path.Combine(dir, "Properties", "AndroidManifest.xml") }.FirstOrDefault(File.Exists);
                    manifest = file != null ? XDocument.Load(file).Root : new XElement("manifest");
                }
                return manifest;
            }
        }

        static Assembly AppAssembly => App != null ? App.GetType().Assembly : AppResources.App;

        internal static string PackageName => (string)Manifest.Attribute("package") ?? AppAssembly.GetName().Name.ToLowerInvariant();
        internal static string VersionName => (string)Manifest.Attribute(XName.Get("versionName", "http://schemas.android.com/apk/res/android")) ?? AppAssembly.GetName().Version.ToString();

        internal static Java.Lang.Object GetSystemService(string name)
        {
            lock (systemServices)
            {
                if (!systemServices.TryGetValue(name, out var service))
                {
                    switch (name)
                    {
                        case Context.PowerService: service = new PowerManager(); break;
                        case Context.ConnectivityService: service = new Android.Net.ConnectivityManager(); break;
                        case Context.RestrictionsService: service = new RestrictionsManager(); break;
                        case Context.InputMethodService: service = new Android.Views.InputMethods.InputMethodManager(); break;
                        case Context.NotificationService: service = new NotificationManager(); break;
                        case Context.WifiService: service = new Android.Net.Wifi.WifiManager(); break;
                        default: return null;
                    }
                    systemServices[name] = service;
                }
                return service;
            }
        }

        /// <summary>The class an intent names: its component, or the app's class whose [IntentFilter] lists its action.</summary>
        internal static Type FindComponent(Intent intent, Type kind)
        {
            if (intent.Component != null)
                return kind.IsAssignableFrom(intent.Component) ? intent.Component : null;
            if (intent.Action == null)
                return null;
            return AppAssembly.GetTypes().FirstOrDefault(t => kind.IsAssignableFrom(t) && !t.IsAbstract &&
                t.GetCustomAttributes<IntentFilterAttribute>().Any(f => f.Actions.Contains(intent.Action)));
        }

        // ---- activities ----

        internal static Activity Top()
        {
            lock (Stack)
                return Stack.LastOrDefault(a => !a.IsFinishing);
        }

        internal static bool IsTaskRoot(Activity activity)
        {
            lock (Stack)
                return Stack.FirstOrDefault(a => !a.IsFinishing) == activity;
        }

        internal static void StartActivity(Context from, Intent intent, int requestCode)
        {
            var type = FindComponent(intent, typeof(Activity));
            // An intent that names no activity of the app is always taken as another app's screen
            // opening over this one. Android instead throws ActivityNotFoundException when nothing
            // on the device resolves the intent.
            if (type == null)
            {
                // Another app's screen (system settings...) comes over the app: the top activity
                // pauses until Back returns to it.
                lock (ExternalIntents)
                    ExternalIntents.Add(intent);
                Loop.Post(() =>
                {
                    var top = Top();
                    ExternalOpen = true;
                    if (top != null && top.state == Activity.State.Resumed)
                    {
                        top.PerformPause();
                        top.state = Activity.State.Paused;
                    }
                });
                return;
            }
            Loop.Post(() => Launch(from as Activity, type, intent, requestCode));
        }

        static void Launch(Activity from, Type type, Intent intent, int requestCode)
        {
            var flags = intent.Flags;
            var attr = type.GetCustomAttribute<ActivityAttribute>();
            bool singleTop = (flags & ActivityFlags.SingleTop) != 0 || attr?.LaunchMode == Android.Content.PM.LaunchMode.SingleTop;
            lock (Stack)
            {
                if ((flags & ActivityFlags.NewTask) != 0 && (flags & ActivityFlags.ClearTask) != 0)
                    Stack.ForEach(a => a.IsFinishing = true);
                else if ((flags & ActivityFlags.ClearTop) != 0)
                {
                    int index = Stack.FindLastIndex(a => a.GetType() == type && !a.IsFinishing);
                    if (index >= 0)
                    {
                        for (int i = index + 1; i < Stack.Count; i++)
                            Stack[i].IsFinishing = true;
                        // With ClearTop plus single-top, the activities above are finished and the
                        // existing instance stays, but the new intent is dropped. Android would
                        // deliver it to that instance through OnNewIntent.
                        if (singleTop)
                        {
                            Reconcile();
                            return;
                        }
                        Stack[index].IsFinishing = true;
                    }
                }
                else if (singleTop && Top()?.GetType() == type)
                    return;
            }

            ExternalOpen = false;
            var previous = Top();
            if (previous != null && previous.state == Activity.State.Resumed)
            {
                previous.PerformPause();
                previous.state = Activity.State.Paused;
            }
            var activity = (Activity)Activator.CreateInstance(type);
            activity.Intent = intent;
            if (requestCode >= 0)
            {
                activity.caller = from;
                activity.requestCode = requestCode;
            }
            lock (Stack)
                Stack.Add(activity);
            activity.state = Activity.State.Created;
            activity.PerformCreate();
            activity.PerformStart();
            if (!activity.IsFinishing)
            {
                activity.PerformResume();
                activity.state = Activity.State.Resumed;
            }
            if (previous != null && !previous.IsFinishing && previous.state == Activity.State.Paused)
            {
                // The saved bundle is thrown away in this stub. Nothing is stored, and it is never
                // handed back through OnCreate or OnRestoreInstanceState, unlike Android, which
                // keeps it for re-creating the activity.
                previous.PerformSaveInstanceState(new Bundle());
                previous.PerformStop();
                previous.state = Activity.State.Stopped;
            }
            Reconcile();
        }

        internal static void Finish(Activity activity)
        {
            activity.IsFinishing = true;
            Loop.Post(Reconcile);
        }

        internal static void FinishAffinity(Activity activity)
        {
            lock (Stack)
            {
                int index = Stack.IndexOf(activity);
                for (int i = 0; i <= index; i++)
                    Stack[i].IsFinishing = true;
                activity.IsFinishing = true;
            }
            Loop.Post(Reconcile);
        }

        /// <summary>Takes finished activities off the stack (pause, result to the caller, stop, destroy) and resumes the new top.</summary>
        static void Reconcile()
        {
            List<Activity> finished;
            lock (Stack)
                finished = Stack.Where(a => a.IsFinishing).Reverse().ToList();
            foreach (var a in finished.Where(a => a.state == Activity.State.Resumed))
            {
                a.PerformPause();
                a.state = Activity.State.Paused;
            }
            foreach (var a in finished.Where(a => a.caller != null && !a.caller.IsFinishing))
                a.caller.PerformActivityResult(a.requestCode, a.resultCode, a.resultData);
            var top = Top();
            if (top != null && top.state != Activity.State.Resumed && !ExternalOpen)
            {
                if (top.state == Activity.State.Stopped)
                {
                    top.PerformRestart();
                    top.PerformStart();
                }
                top.PerformResume();
                top.state = Activity.State.Resumed;
            }
            foreach (var a in finished)
            {
                if (a.state != Activity.State.Stopped)
                    a.PerformStop();
                a.PerformDestroy();
                a.state = Activity.State.Destroyed;
                lock (Stack)
                    Stack.Remove(a);
                lock (Dialogs)
                    Dialogs.RemoveAll(d => d.Context == a);
            }
        }

        // ---- services and broadcasts ----

        internal static void StartService(Intent intent)
        {
            var type = FindComponent(intent, typeof(Service));
            if (type == null)
                return;
            Loop.Post(() =>
            {
                Service service;
                lock (Services)
                    Services.TryGetValue(type, out service);
                if (service == null)
                {
                    service = (Service)Activator.CreateInstance(type);
                    lock (Services)
                        Services[type] = service;
                    service.OnCreate();
                }
                service.OnStartCommand(intent, 0, ++startId);
            });
        }

        internal static bool StopService(Intent intent)
        {
            var type = FindComponent(intent, typeof(Service));
            lock (Services)
                return type != null && Services.TryGetValue(type, out var s) && StopService(s);
        }

        internal static bool StopService(Service service)
        {
            lock (Services)
            {
                var type = service.GetType();
                if (!Services.TryGetValue(type, out var running) || running != service)
                    return false;
                Services.Remove(type);
            }
            Loop.Post(service.OnDestroy);
            return true;
        }

        internal static Intent RegisterReceiver(Context context, BroadcastReceiver receiver, IntentFilter filter)
        {
            lock (receivers)
                receivers.Add(Tuple.Create(context, receiver, filter));
            // Always null in this stub. Android returns the current sticky broadcast that matches
            // the filter, for example the battery status, so code that reads the returned intent
            // right away gets nothing here.
            return null;
        }

        internal static void UnregisterReceiver(BroadcastReceiver receiver)
        {
            lock (receivers)
                if (receivers.RemoveAll(r => r.Item2 == receiver) == 0)
                    throw new ArgumentException("Receiver not registered: " + receiver);
        }

        internal static void SendBroadcast(Context from, Intent intent)
        {
            Loop.Post(() =>
            {
                List<Tuple<Context, BroadcastReceiver, IntentFilter>> targets;
                lock (receivers)
                    targets = receivers.Where(r => r.Item3.HasAction(intent.Action)).ToList();
                foreach (var r in targets)
                    r.Item2.OnReceive(r.Item1, intent);
            });
        }

        /// <summary>Wake and wifi locks the app holds now (by lock object, named by kind and tag).</summary>
        internal static readonly Dictionary<object, string> HeldLocks = new Dictionary<object, string>();

        internal static void Hold(object wakeOrWifiLock, string name, bool held)
        {
            lock (HeldLocks)
                if (held)
                    HeldLocks[wakeOrWifiLock] = name;
                else
                    HeldLocks.Remove(wakeOrWifiLock);
        }

        // ---- dialogs and snackbars ----

        internal static void ShowDialog(Dialog dialog)
        {
            lock (Dialogs)
                if (!Dialogs.Contains(dialog))
                    Dialogs.Add(dialog);
        }

        internal static void DismissDialog(Dialog dialog)
        {
            lock (Dialogs)
                Dialogs.Remove(dialog);
        }

        internal static void ShowSnackbar(Snackbar snackbar)
        {
            lock (Snackbars)
                Snackbars.Add(snackbar);
        }

        internal static void Reset()
        {
            lock (Stack)
            {
                Stack.ForEach(a => a.IsFinishing = true);
            }
            Loop.Invoke(Reconcile);
            List<Service> running;
            lock (Services)
                running = Services.Values.ToList();
            running.ForEach(s => StopService(s));
            lock (Dialogs) Dialogs.Clear();
            lock (Snackbars) Snackbars.Clear();
            lock (HeldLocks) HeldLocks.Clear();
            lock (ExternalIntents) ExternalIntents.Clear();
            lock (receivers) receivers.Clear();
            lock (Loop.Errors) Loop.Errors.Clear();
        }
    }

    /// <summary>
    /// The host's handle on the stand-in device (used by stubs/Device and the tests): start the app,
    /// look at the screen, press things. Every action runs on the UI loop.
    /// </summary>
    public static class AndroidHost
    {
        public static UiLoop Loop => Os.Loop;

        /// <summary>Runs the action on the UI loop and waits for it.</summary>
        public static void Run(Action action) => Os.Loop.Invoke(action);
        public static T Run<T>(Func<T> func) => Os.Loop.Invoke(func);

        /// <summary>Waits until the UI loop has been idle for settleMillis; false on timeout.</summary>
        public static bool WaitIdle(int settleMillis = 200, int timeoutMillis = 30000) => Os.Loop.WaitIdle(settleMillis, timeoutMillis);

        /// <summary>Waits (letting the loop run) until the condition holds; false on timeout.</summary>
        public static bool WaitFor(Func<bool> condition, int timeoutMillis = 30000)
        {
            var end = DateTime.UtcNow.AddMilliseconds(timeoutMillis);
            while (DateTime.UtcNow < end)
            {
                if (Run(condition))
                    return true;
                System.Threading.Thread.Sleep(50);
            }
            return false;
        }

        /// <summary>Exceptions thrown on the UI loop so far.</summary>
        public static IList<Exception> Errors { get { lock (Os.Loop.Errors) return Os.Loop.Errors.ToList(); } }

        public static bool NetworkConnected { get => Os.NetworkConnected; set => Os.NetworkConnected = value; }

        /// <summary>The managed configuration RestrictionsManager hands out (null: none).</summary>
        public static Bundle Restrictions { get => Os.Restrictions; set => Os.Restrictions = value; }

        /// <summary>The picture file the camera returns next (null: the user cancels).</summary>
        public static string CameraPicture { get; set; }

        public static string StorageFolder => Os.StorageFolder;
        public static string PreferencesFolder => SharedPreferences.Folder;

        /// <summary>Creates the [Application] class with (IntPtr.Zero, DoNotTransfer) and runs OnCreate on the UI loop.</summary>
        public static Application StartApplication(Type applicationType)
        {
            AppResources.Use(applicationType.Assembly);
            var app = Run(() => (Application)Activator.CreateInstance(applicationType, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
                new object[] { IntPtr.Zero, JniHandleOwnership.DoNotTransfer }, null));
            Os.App = app;
            Run(app.OnCreate);
            WaitIdle();
            return app;
        }

        public static Type ApplicationClass(Assembly app) =>
            app.GetTypes().FirstOrDefault(t => typeof(Application).IsAssignableFrom(t) && t.GetCustomAttribute<ApplicationAttribute>() != null);

        public static Type MainLauncher(Assembly app) =>
            app.GetTypes().FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t) && t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);

        /// <summary>Starts the activity as the launcher does and waits for the loop to settle.</summary>
        public static Activity StartActivity(Type activityType, Intent intent = null)
        {
            intent = intent ?? new Intent();
            intent.Component = activityType;
            intent.AddFlags(ActivityFlags.NewTask);
            Os.StartActivity(Os.App, intent, -1);
            WaitIdle();
            return CurrentActivity;
        }

        public static Activity CurrentActivity => Os.Top();
        public static IList<Activity> Activities { get { lock (Os.Stack) return Os.Stack.Where(a => !a.IsFinishing).ToList(); } }
        public static IList<Service> Services { get { lock (Os.Services) return Os.Services.Values.ToList(); } }

        /// <summary>The status bar: the notification text of each service running in the foreground, unless its channel blocks it (importance None).</summary>
        public static IList<string> Notifications => Services.Where(s => s.foreground != null && !((NotificationManager)Os.GetSystemService(Context.NotificationService)).channels.Any(c => c.Id == s.foreground.ChannelId && c.Importance == NotificationImportance.None))
            .Select(s => s.foreground.ContentText).ToList();
        public static IList<string> HeldLocks { get { lock (Os.HeldLocks) return Os.HeldLocks.Values.ToList(); } }

        public static IList<Dialog> Dialogs { get { lock (Os.Dialogs) return Os.Dialogs.ToList(); } }
        public static Dialog TopDialog => Dialogs.LastOrDefault();
        public static IList<Snackbar> Snackbars { get { lock (Os.Snackbars) return Os.Snackbars.ToList(); } }
        /// <summary>Intents for other apps' screens (e.g. battery settings) the app started.</summary>
        public static IList<Intent> ExternalIntents { get { lock (Os.ExternalIntents) return Os.ExternalIntents.ToList(); } }

        /// <summary>Finishes every activity and service and forgets dialogs, snackbars and errors.</summary>
        public static void Reset() { Os.Reset(); WaitIdle(); }

        // ---- reading the screen ----

        /// <summary>The const name in Resource.Id of an id (null if none).</summary>
        public static string IdName(int id) => id == View.NoId ? null : AppResources.NameOf(id);
        public static int IdValue(string name) => name == "content" ? global::Android.Resource.Id.Content : AppResources.ValueOf("Id", name);

        /// <summary>The children of a view group (for a RecyclerView: its item views, after laying it out).</summary>
        public static IList<View> Children(View view)
        {
            if (view is RecyclerView rv)
                Run(rv.LayoutChildren);
            return view is ViewGroup g ? Run(() => g.children.ToList()) : new List<View>();
        }

        /// <summary>The drawable resource a view's background was set from (null if none).</summary>
        public static string BackgroundName(View view) => view.Background == null || view.Background.ResourceId == 0 ? null : AppResources.NameOf(view.Background.ResourceId);

        /// <summary>The layout element name for a view the inflater had no class for.</summary>
        public static string ElementName(View view) => (view as FrameView)?.ElementName;

        public static RecyclerView.ViewHolder HolderAt(RecyclerView list, int index)
        {
            Run(list.LayoutChildren);
            return Run(() => index >= 0 && index < list.holders.Count ? list.holders[index] : null);
        }

        public static string DialogTitle(Dialog dialog) => dialog.title;
        public static string DialogMessage(Dialog dialog) => dialog.message;
        public static View DialogView(Dialog dialog) => dialog.view;
        public static IList<string> DialogButtons(Dialog dialog) => dialog.buttons.OrderBy(b => -b.Which).Select(b => b.Text).ToList();
        public static bool DialogCancelable(Dialog dialog) => dialog.cancelable;

        public static string WebViewHtml(WebView view) => view.Html;
        public static Android.Graphics.Bitmap ImageBitmap(ImageView view) => view.Bitmap;
        public static string SnackbarAction(Snackbar snackbar) => snackbar.ActionText;

        /// <summary>The options menu as the action bar builds it (plus "up" when the home button shows).</summary>
        public static IList<IMenuItem> OptionsMenu(Activity activity)
        {
            return Run(() =>
            {
                var menu = new Menu();
                if (activity.HomeAsUp)
                    menu.items.Add(new MenuItem(global::Android.Resource.Id.Home, "up"));
                activity.OnCreateOptionsMenu(menu);
                return (IList<IMenuItem>)menu.items.Cast<IMenuItem>().ToList();
            });
        }

        public static string MenuTitle(IMenuItem item) => (item as MenuItem)?.Title ?? item.TitleFormatted?.ToString();

        // ---- acting ----

        static void Interact() => CurrentActivity?.OnUserInteraction();

        public static void Click(View view) => Run(() => { Interact(); view.PerformClick(); });

        /// <summary>Focuses the field and sets its text, as typing does.</summary>
        public static void Type(TextView view, string text) => Run(() => { Interact(); view.RequestFocus(); view.Text = text; });

        public static void Key(View view, Keycode code) => Run(() =>
        {
            Interact();
            view.DispatchKey(new KeyEvent(KeyEventActions.Down, code));
            view.DispatchKey(new KeyEvent(KeyEventActions.Up, code));
        });

        public static void Focus(View view) => Run(() => view.RequestFocus());

        public static bool SelectMenuItem(Activity activity, IMenuItem item) => Run(() => { Interact(); return activity.OnOptionsItemSelected(item); });

        /// <summary>Presses a dialog button by its text or by "positive"/"negative": the handler runs, then the dialog closes.</summary>
        public static bool PressDialogButton(Dialog dialog, string button)
        {
            return Run(() =>
            {
                var b = dialog.buttons.FirstOrDefault(x => string.Equals(x.Text, button, StringComparison.OrdinalIgnoreCase))
                    ?? dialog.buttons.FirstOrDefault(x => (button == "positive" && x.Which == Android.App.AlertDialog.ButtonPositive) || (button == "negative" && x.Which == Android.App.AlertDialog.ButtonNegative));
                if (b == null)
                    return false;
                Interact();
                b.Handler?.Invoke(dialog, new DialogClickEventArgs(b.Which));
                dialog.Dismiss();
                return true;
            });
        }

        public static void PressSnackbarAction(Snackbar snackbar) => Run(() =>
        {
            lock (Os.Snackbars)
                Os.Snackbars.Remove(snackbar);
            snackbar.Action?.Invoke(snackbar.View);
        });

        /// <summary>Another app's screen the app opened is in front (Back returns to the app).</summary>
        public static bool OtherAppOpen => Os.ExternalOpen;

        /// <summary>Back: leaves another app's screen, cancels a cancelable dialog, else the current activity's OnBackPressed.</summary>
        public static void Back() => Run(() =>
        {
            if (Os.ExternalOpen)
            {
                Os.ExternalOpen = false;
                var top = CurrentActivity;
                if (top != null && top.state == Activity.State.Paused)
                {
                    top.PerformResume();
                    top.state = Activity.State.Resumed;
                }
                return;
            }
            var dialog = TopDialog;
            if (dialog != null)
            {
                if (dialog.cancelable)
                    dialog.Dismiss();
                return;
            }
            Interact();
            CurrentActivity?.OnBackPressed();
        });
    }
}
