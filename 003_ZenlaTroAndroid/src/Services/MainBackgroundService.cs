/*
 * Runs an Android service that is driven by intent actions. Start acquires a Wi-Fi lock and a
 * partial wake lock, promotes the service to the foreground with a notification, and arms an
 * inactivity timer. ResetInactivityTimer re-arms that timer. Stop disposes the timer, releases
 * both locks and removes the notification. When the timer fires, LoginActivity is opened with an
 * InactivityTriger extra. Binding returns a binder that hands clients this service instance.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Media;
using Android.Graphics;
using Android.Net.Wifi;
using Android.Support.V4.App;
using ZenlaTro.Core;
using Android.Runtime;
using Amoenus.PclTimer;

namespace ZenlaTro.Android.Services
{
    /// <summary>
    /// Exported = false means only intents from within this app can start or bind the service.
    /// </summary>
    [Service(Exported = false)]
    [IntentFilter(new string[] { Start, Stop, ResetInactivityTimer, CacheNullAction })]
    public class MainBackgroundService : Service
    {
        // These action strings are used both by the IntentFilter and by the switch in
        // OnStartCommand.
        public const string Start = "com.renralia.cstandards.Start";
        public const string Stop = "com.renralia.cstandards.Stop";
        public const string ResetInactivityTimer = "com.renralia.cstandards.ResetInactivityTimer";
        public const string CacheNullAction = "com.renralia.cstandards.CacheNullAction";

        private const int NotificationId = 149515;

        IBinder binder;
        WifiManager wifiManager;
        WifiManager.WifiLock wifiLock;
        PowerManager.WakeLock wakeLock;

        // The timer is null until the first Start or ResetInactivityTimer. Each re-arm disposes
        // the previous instance before creating a new one.
        PCLTimer _pageTimer = null;

        public override void OnCreate()
        {
            base.OnCreate();

            // AquireWifiLock depends on this manager, so OnCreate must run before any Start
            // action.
            wifiManager = (WifiManager)GetSystemService(WifiService);
        }

        public override void OnTaskRemoved(Intent rootIntent)
        {
            // fires when user closes application from recent applications list.
            base.OnTaskRemoved(rootIntent);

            // destroy service
            StopSelf();
        }

        public override StartCommandResult OnStartCommand(Intent intent, [GeneratedEnum] StartCommandFlags flags, int startId)
        {
            // The system can redeliver a null intent when it restarts a sticky service. In that
            // case nothing changes, and Sticky is returned again.
            if (intent == null || intent.Action == null)
            {
                var argument = (intent == null) ? "intent" : "action";
                return StartCommandResult.Sticky;
            }

            // Unknown actions reach the default branch and do nothing.
            switch (intent.Action)
            {
                case Start:
                    StartService();
                    break;

                case Stop:
                    StopService();
                    break;

                case ResetInactivityTimer:
                    ResetTimer();
                    break;
                case CacheNullAction:
                    InvokeCacheNullAction();
                    break;
                default:
                    break;
            }

            // Sticky asks the system to recreate the service if its process is killed.
            return StartCommandResult.Sticky;
        }

        public override IBinder OnBind(Intent intent)
        {
            // A new binder is created on each bind, and every one wraps this same instance.
            binder = new MainBackgroundServiceBinder(this);
            return binder;
        }

        void StartService()
        {
            global::System.Console.WriteLine("Service Started");
            DataManager.Instance.saveErrorLog("Service Started");

            // Acquire locks here because sometimes the app is in the background,
            // which causes the service to get killed.

            AquireWifiLock();
            AquireWakeLock();
            InitService();

            // A timer is created on every Start, replacing any previous one.
            if (_pageTimer != null)
            {
                _pageTimer.Dispose();
            }
            _pageTimer = new PCLTimer(InvokeTimerCallBack, AppConfigurations.SessionTimeoutInSeconds);
        }

        // Re-arms the timer without touching the locks or the notification. If Start never ran,
        // this creates the first timer.
        void ResetTimer()
        {
            if (_pageTimer != null)
            {
                _pageTimer.Dispose();
            }

            _pageTimer = new PCLTimer(InvokeTimerCallBack, AppConfigurations.SessionTimeoutInSeconds);
        }

        void StopService()
        {
            global::System.Console.WriteLine("Service Stoped");
            DataManager.Instance.saveErrorLog("Service Stoped");

            if (_pageTimer != null)
            {
                _pageTimer.Dispose();
            }

            ReleaseWifiLock();
            ReleaseWakeLock();

            // This removes the foreground notification but does not call StopSelf, so the service
            // instance stays created.
            StopForeground(true);
        }

        public void InvokeTimerCallBack()
        {
            global::System.Console.WriteLine("Inactivity Called");
            DataManager.Instance.saveErrorLog("Inactivity Called");

            Intent intent = new Intent(this, typeof(LoginActivity));
            // NewTask is needed to start an activity from a service context. ClearTop removes any
            // activities stacked above an existing LoginActivity.
            intent.SetFlags(ActivityFlags.ClearTop | ActivityFlags.NewTask);

            //pass InactivityTriger value to login
            intent.PutExtra("InactivityTriger", true);

            StartActivity(intent);
        }

        void InvokeCacheNullAction()
        {
            // The broadcast uses the bare action "CacheNullAction", not the namespaced constant,
            // so receivers must filter on that plain string.
            Intent broadCastIntent = new Intent("CacheNullAction");
            SendBroadcast(broadCastIntent);
        }

        //run notification in forground
        void InitService()
        {
            var NotificationCaption = AppConfigurations.ApplicationTitle + " running";

            // Passes false, so the notification is posted without the sound and vibration branch
            // below.
            this.StartForeground<ZoneActivity>(NotificationCaption, false);
        }

        private void StartForeground<T>(string NotificationCatpion, bool EnableSoundAndVibration)
        {
            // The package name serves as the channel id on both the builder and the channel, which
            // ties them together.
            string NOTIFICATION_CHANNEL_ID = Application.PackageName;
            String NOTIFICATION_CHANNEL_NAME = "DMT_Notification_Channel";

            global::Android.App.PendingIntentFlags pendingIntentFlag = global::Android.App.PendingIntentFlags.UpdateCurrent;
            // From Android 12 (API S), a PendingIntent must declare its mutability, so Immutable
            // is added there.
            if (Build.VERSION.SdkInt >= global::Android.OS.BuildVersionCodes.S)
            {
                pendingIntentFlag = global::Android.App.PendingIntentFlags.UpdateCurrent | global::Android.App.PendingIntentFlags.Immutable;
            }
            // Tapping the notification opens the activity type T, which is ZoneActivity when
            // called from InitService.
            var pendingIntent = PendingIntent.GetActivity(ApplicationContext, 0, new Intent(ApplicationContext, typeof(T)), pendingIntentFlag);

            NotificationCompat.Builder builder = new NotificationCompat.Builder(this)
                .SetContentIntent(pendingIntent)
                .SetContentTitle(AppConfigurations.ApplicationTitle)
                .SetContentText(NotificationCatpion)
                .SetPriority(NotificationCompat.PriorityMax)
                .SetCategory(Notification.CategoryService)
                .SetSmallIcon(Resource.Drawable.ListIcon)
                .SetAutoCancel(false)
                .SetChannelId(NOTIFICATION_CHANNEL_ID)
                .SetLargeIcon(BitmapFactory.DecodeResource(Resources, Resource.Drawable.ListIcon));

            Notification notification = builder.Build();

            if (EnableSoundAndVibration)
            {
                notification.Defaults |= NotificationDefaults.Vibrate;
                notification.Sound = RingtoneManager.GetDefaultUri(RingtoneType.Notification);
            }

            var manager = GetSystemService(Context.NotificationService) as NotificationManager;
            // Notification channels exist only from API 26 (O). Below that, no channel is created
            // here.
            if (Build.VERSION.SdkInt >= global::Android.OS.BuildVersionCodes.O)
            {
                NotificationChannel chan = new NotificationChannel(NOTIFICATION_CHANNEL_ID, NOTIFICATION_CHANNEL_NAME, NotificationImportance.High);

                chan.EnableLights(true);
                chan.EnableVibration(true);
                manager.CreateNotificationChannel(chan);

                MainBackgroundService.ChannelCreated = true;
            }

            // Promotes the service to the foreground under notification id 64.
            // StopForeground(true) in StopService removes it again.
            StartForeground(64, notification);
        }

        private static Boolean ChannelCreated = false;

        void AquireWakeLock()
        {
            // Releasing first keeps a repeated Start from overwriting, and so losing, a wake lock
            // that is still held.
            ReleaseWakeLock();
            PowerManager pm = (PowerManager)GetSystemService(PowerService);
            wakeLock = pm.NewWakeLock(WakeLockFlags.Partial, "PartialWakeLockTag");
            // The lock is acquired with no timeout, so the CPU stays awake until ReleaseWakeLock
            // runs.
            wakeLock.Acquire();
        }

        void ReleaseWakeLock()
        {
            // The null check lets release run when no lock is held, such as on the first Start.
            if (wakeLock == null)
                return;

            wakeLock.Release();
            wakeLock = null;
        }

        void AquireWifiLock()
        {
            // The lock object is created once and reused; it is not reference counted, so the
            // Release in StopService frees it however often it was acquired.
            if (wifiLock == null)
            {
#pragma warning disable CS0618 // Type or member is obsolete
                wifiLock = wifiManager.CreateWifiLock(WifiMode.Full, "menupick_wifi_lock");
                wifiLock.SetReferenceCounted(false);
#pragma warning restore CS0618 // Type or member is obsolete
            }
            wifiLock.Acquire();
        }

        void ReleaseWifiLock()
        {
            if (wifiLock == null)
                return;

            wifiLock.Release();
            // Clearing the field makes the next AquireWifiLock create a new lock object.
            wifiLock = null;
        }
    }

    /// <summary>
    /// Bound clients cast the returned IBinder to this type and call GetMainBackgroundService to
    /// reach the running service directly.
    /// </summary>
    public class MainBackgroundServiceBinder : Binder
    {
        readonly MainBackgroundService service;

        public MainBackgroundServiceBinder(MainBackgroundService service)
        {
            this.service = service;
        }

        public MainBackgroundService GetMainBackgroundService()
        {
            return service;
        }
    }
}
