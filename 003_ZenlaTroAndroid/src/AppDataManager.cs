/*
 * Sets up the process when the app starts. It starts crash and usage reporting, stores the
 * connectivity manager in a static field and picks the active build from managed configuration or
 * a saved preference. It then builds the hierarchy and sync service clients, switches SQLite to
 * the SQLCipher provider, removes the local database once per install and registers the services.
 * The cache is initialized last. GenericMethods reads the static connectivity manager, so its
 * connection check depends on OnCreate having run.
 */
using System;
using Android.App;
using System.Net;
using ZenlaTro.Android.HierarchyReference;
using ZenlaTro.Android.SynchReference;
using ZenlaTro.Core;
using ZenlaTro.Linked;
using SQLitePCL;
using Android.Content;

namespace ZenlaTro.Android
{
    [Application(Theme = "@style/AppTheme")]
    public class MainApplication : Application
    {
        private WebProxy curWebProxy;
        public static global::Android.Net.ConnectivityManager conManager;
        public MainApplication(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>
        /// This value is applied unchanged as the Timeout of both service clients.
        /// </summary>
        int timeout = -1;
        public override void OnCreate()
        {
            base.OnCreate();

            #region Activity Lifecycle Handling
            string HockeyAppKey = ZenlaTro.Core.CrashAnalyticsConfig.GetHockeyAppKey(ZenlaTro.Core.CrashAnalyticsConfig.Platform.WCF_Android);
            // The key returned for this platform starts App Center with the Analytics and Crashes
            // modules.
            Microsoft.AppCenter.AppCenter.Start(HockeyAppKey, typeof(Microsoft.AppCenter.Analytics.Analytics), typeof(Microsoft.AppCenter.Crashes.Crashes));

            System.AppDomain.CurrentDomain.UnhandledException += (o, e) =>
            {
            };
            System.Threading.Tasks.TaskScheduler.UnobservedTaskException += (o, e) =>
            {
            };
            #endregion
            // This is kept static so that GenericMethods.hasInternetConnection can reach it
            // without a context.
            conManager = (global::Android.Net.ConnectivityManager)GetSystemService(global::Android.Content.Context.ConnectivityService);

            // The build is chosen first so the configuration data and service URLs read afterwards
            // match it.
            ApplyMDMRestrictions();
            AppConfigurations.setCurrentBuildConfigData();
            var GM = new GenericMethods(false);


            Hierarchy _hierarch = new Hierarchy(AppConfigurations.HierarchyURL, AppConfigurations.trustId) { Timeout = timeout };
            Synch _synch = new Synch(AppConfigurations.SynchURL, AppConfigurations.trustId) { Timeout = timeout };

            // Credentials are set only when the current build has a config entry marked as
            // secured. Each password comes from GetLicenseString applied to that client's URL.
            ZenlaTro.Core.WebProperties cfg; bool b = ZenlaTro.Core.WebservicesConfigs.Configs.TryGetValue(AppConfigurations.CurrentBuild, out cfg);
            if (b && cfg.SecuredWebservices)
            {
                _hierarch.Credentials = new NetworkCredential("renraliawsapi", GM.GetLicenseString(_hierarch.Url.ToString()), cfg.Domain);
                _synch.Credentials = new NetworkCredential("renraliawsapi", GM.GetLicenseString(_synch.Url.ToString()), cfg.Domain);
            }

            if (curWebProxy != null)
            {
                _hierarch.Proxy = curWebProxy;
                _synch.Proxy = curWebProxy;
            }

            // The SQLite provider is set up and switched to SQLCipher before any database is
            // opened, including by InitCache at the end of this method.
            SQLitePCL.Batteries_V2.Init();
            SQLitePCL.raw.sqlite3_config(3);
            SQLitePCL.raw.SetProvider(new SQLitePCL.SQLite3Provider_sqlcipher());

            // myActivity is given the application context, which InvokeCacheNullAction needs to
            // start its service.
            GenericMethods GM1 = new GenericMethods(AppConfigurations.SimulateOffline) { myActivity = ApplicationContext };
            // This runs before the services are registered and the cache is initialized, so an old
            // database is removed before anything opens it.
            RemoveDBFileIfNeeded(GM1.GetLocalDBPath());
            // The hierarchy, sync and GenericMethods factories return the same captured instance,
            // while the image factory builds a new ImageConversion each time it runs.
            ServiceContainer.Register<IHierarchy>(() => _hierarch);
            ServiceContainer.Register<ISynch>(() => _synch);
            ServiceContainer.Register<IGenericMethods>(() => GM1);
            ServiceContainer.Register<IImageConversion>(() => { return new ImageConversion(); });
            DataManager.Instance.InitCache();
            AppConfigurations.setTrustName(AppConfigurations.trustId);
        }

        /// <summary>
        /// A managed restriction named "ConfigKey" takes priority. Without one, the saved
        /// preference of the same name is used. If neither is set, the active build stays
        /// unchanged.
        /// </summary>
        void ApplyMDMRestrictions()
        {
            var restrictions = (global::Android.Content.RestrictionsManager)global::Android.App.Application
            .Context.GetSystemService(global::Android.Content.Context.RestrictionsService);
            var restrictionsBundle = restrictions.ApplicationRestrictions;
            if ((restrictionsBundle != null) && (restrictionsBundle.ContainsKey("ConfigKey")))
            {
                var Key = restrictionsBundle.GetString("ConfigKey");
                AppConfigurations.SetActiveBuildFromURL(Key);
                return;
            }
            else
            {
                var KeyFromDefaultPreference = GetStringFromPreference("ConfigKey");
                if (!string.IsNullOrEmpty(KeyFromDefaultPreference))
                {
                    AppConfigurations.SetActiveBuildFromURL(KeyFromDefaultPreference);
                }
            }
        }

        /// <summary>
        /// Drops db file on install or update.
        /// </summary>
        void RemoveDBFileIfNeeded(string DBPath)
        {
            try
            {
                string SQLCipher_Update = GetStringFromPreference("SQLCipher_Update");
                // Runs once per install: after the "SQLCipher_Update" flag is saved as "1", the
                // file is left alone. A database already there is copied to ".old" and then
                // deleted; a fresh install has none and only saves the flag. If the copy throws,
                // for example because ".old" is already there, the delete is skipped and the flag
                // is not saved, so the step runs again on the next start.
                if (string.IsNullOrEmpty(SQLCipher_Update) || SQLCipher_Update != "1")
                {
                    if (System.IO.File.Exists(DBPath))
                    {
#pragma warning disable CA1416 // This call site is reachable on all platforms. 'File.Copy(string, string)' is unsupported on: 'android' 21.0 and later
                    System.IO.File.Copy(DBPath, DBPath + ".old");
#pragma warning restore CA1416 // This call site is reachable on all platforms. 'File.Copy(string, string)' is unsupported on: 'android' 21.0 and later
                    var isDeleted = global::Android.Database.Sqlite.SQLiteDatabase.DeleteDatabase(new Java.IO.File(DBPath));
                    }
                    SaveStringToPreference("SQLCipher_Update", "1");
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Save a key/value pair in the preference
        /// </summary>
        /// <param name="Key">Key. Can be null or empty</param>
        /// <param name="TheValue">Value. Can be null or empty to remove the key</param>
        public static void SaveStringToPreference(string Key, string TheValue)
        {
            try
            {
                ISharedPreferences prefs = global::Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(global::Android.App.Application.Context);
                ISharedPreferencesEditor edit = prefs.Edit();
                edit.PutString(Key, TheValue);
                // Apply writes in the background and reports no result, and any exception is
                // swallowed, so callers cannot tell whether the save worked.
                edit.Apply();

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Get a key/value pair in the preference
        /// </summary>
        /// <param name="Key">Key. Can be null or empty</param>
        /// <returns>The value as string</returns>
        public static string GetStringFromPreference(string Key)
        {
            ISharedPreferences prefs = global::Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(global::Android.App.Application.Context);
            // A missing key gives an empty string, never null from this default, which is why
            // callers test with IsNullOrEmpty.
            string value = prefs.GetString(Key, string.Empty);
            return value;
        }

    }

    public class GenericMethods : GenericMethodsBase
    {
        private bool SimulateOffline = false;
        public Context myActivity { get; set; }
        public GenericMethods(bool SimulateOffline)
        {
            this.SimulateOffline = SimulateOffline;
        }

        public override bool hasInternetConnection()
        {
            // The result only says whether a network is connected, not whether a server can be
            // reached. MainApplication.OnCreate must already have set conManager.
            global::Android.Net.NetworkInfo netInfo = MainApplication.conManager.ActiveNetworkInfo;
            if (netInfo != null && netInfo.IsConnected)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public override void InvokeCacheNullAction()
        {
            // This explicit intent is limited to one package and started as a service through
            // myActivity. That context must be set first, as it is for the instance registered in
            // MainApplication.
            Intent intent = new Intent("com.renralia.cstandards.CacheNullAction");
            intent.SetPackage("com.renralia.ecam.android.domestic_monitoring");
            myActivity.StartService(intent);
        }
    }
}
