// Stand-in for Android (Xamarin.Android): Android.Content and Android.Content.PM/Res. Not the real API.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Graphics.Drawables;
using Android.Host;
using Android.Runtime;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string PowerService = "power";
        public const string ConnectivityService = "connectivity";
        public const string RestrictionsService = "restrictions";
        public const string InputMethodService = "input_method";
        public const string NotificationService = "notification";
        public const string WifiService = "wifi";

        protected Context() { }
        protected Context(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual Context ApplicationContext => Android.App.Application.Context;
        public virtual string PackageName => Os.PackageName;
        public virtual PM.PackageManager PackageManager => Os.PackageManager;
        public virtual Res.Resources Resources => Res.Resources.System;

        public virtual Java.Lang.Object GetSystemService(string name) => Os.GetSystemService(name);
        public virtual void StartActivity(Intent intent) => Os.StartActivity(this, intent, -1);
        public virtual void StartService(Intent service) => Os.StartService(service);
        public virtual bool StopService(Intent service) => Os.StopService(service);
        public virtual void SendBroadcast(Intent intent) => Os.SendBroadcast(this, intent);
        public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter) => Os.RegisterReceiver(this, receiver, filter);
        public virtual void UnregisterReceiver(BroadcastReceiver receiver) => Os.UnregisterReceiver(receiver);
        // The device grants every permission the app asks for.
        public virtual PM.Permission CheckSelfPermission(string permission) => PM.Permission.Granted;
        /// <summary>
        /// The mode is ignored here, unlike Android, which applies it. Every call with the same
        /// name returns the same shared instance, whose XML file is under a host folder.
        /// </summary>
        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => SharedPreferences.Open(name);
        /// <summary>
        /// This stub returns a placeholder carrying any id it is given. Android loads the resource
        /// instead, and throws Resources.NotFoundException when the id does not exist.
        /// </summary>
        public Drawable GetDrawable(int id) => new Drawable { ResourceId = id };
    }

    public class Intent : Java.Lang.Object
    {
        internal readonly Dictionary<string, object> extras = new Dictionary<string, object>();

        public Intent() { }
        public Intent(string action) { Action = action; }
        public Intent(Context packageContext, Type type) { Component = type; }

        public string Action { get; set; }
        public ActivityFlags Flags { get; set; }
        public Android.Net.Uri Data { get; set; }
        public string Package { get; set; }
        /// <summary>The activity or service class the intent names (explicit intent).</summary>
        internal Type Component { get; set; }

        public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }
        public Intent SetFlags(ActivityFlags flags) { Flags = flags; return this; }
        public Intent SetAction(string action) { Action = action; return this; }
        public Intent SetData(Android.Net.Uri data) { Data = data; return this; }
        public Intent SetPackage(string packageName) { Package = packageName; return this; }

        public Intent PutExtra(string name, bool value) { extras[name] = value; return this; }
        public Intent PutExtra(string name, int value) { extras[name] = value; return this; }
        public Intent PutExtra(string name, long value) { extras[name] = value; return this; }
        public Intent PutExtra(string name, string value) { extras[name] = value; return this; }
        public Intent PutExtra(string name, byte[] value) { extras[name] = value; return this; }

        public bool GetBooleanExtra(string name, bool defaultValue) => extras.TryGetValue(name, out var v) && v is bool b ? b : defaultValue;
        public int GetIntExtra(string name, int defaultValue) => extras.TryGetValue(name, out var v) && v is int i ? i : defaultValue;
        public long GetLongExtra(string name, long defaultValue) => extras.TryGetValue(name, out var v) && v is long l ? l : defaultValue;
        public string GetStringExtra(string name) => extras.TryGetValue(name, out var v) ? v as string : null;
        public byte[] GetByteArrayExtra(string name) => extras.TryGetValue(name, out var v) ? v as byte[] : null;

        public override string ToString() => "Intent { " + (Action ?? Component?.Name) + " }";
    }

    [Flags]
    public enum ActivityFlags
    {
        ClearTop = 0x04000000,
        NewTask = 0x10000000,
        ClearTask = 0x00008000,
        SingleTop = 0x20000000,
        NoHistory = 0x40000000,
    }

    public enum FileCreationMode { Private = 0, Append = 32768 }

    public class IntentFilter : Java.Lang.Object
    {
        internal readonly List<string> actions = new List<string>();
        public IntentFilter() { }
        public IntentFilter(string action) { actions.Add(action); }
        public void AddAction(string action) => actions.Add(action);
        public bool HasAction(string action) => actions.Contains(action);
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        protected BroadcastReceiver() { }
        public abstract void OnReceive(Context context, Intent intent);
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BroadcastReceiverAttribute : Attribute
    {
        public bool Enabled { get; set; }
        public bool Exported { get; set; }
        public string Name { get; set; }
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) { Which = which; }
        public int Which { get; }
    }

    public interface ISharedPreferences : IJavaObject
    {
        ISharedPreferencesEditor Edit();
        string GetString(string key, string defValue);
        bool GetBoolean(string key, bool defValue);
    }

    public interface ISharedPreferencesEditor : IJavaObject
    {
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        void Apply();
        bool Commit();
    }

    /// <summary>
    /// Preferences kept as an XML file per name, in the folder named by ANDROID_PREFS_DIR (default:
    /// &lt;app data&gt;/AndroidStandIn/shared_prefs).
    /// </summary>
    internal sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        static readonly Dictionary<string, SharedPreferences> open = new Dictionary<string, SharedPreferences>();
        readonly string file;
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        internal static string Folder =>
            Environment.GetEnvironmentVariable("ANDROID_PREFS_DIR") ??
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "AndroidStandIn", "shared_prefs");

        internal static SharedPreferences Open(string name)
        {
            lock (open)
            {
                string file = Path.Combine(Folder, name + ".xml");
                if (!open.TryGetValue(file, out var prefs))
                    open[file] = prefs = new SharedPreferences(file);
                return prefs;
            }
        }

        SharedPreferences(string file)
        {
            this.file = file;
            if (File.Exists(file))
                foreach (var e in XDocument.Load(file).Root.Elements())
                    values[(string)e.Attribute("name")] = e.Name.LocalName == "boolean" ? (object)((string)e.Attribute("value") == "true") : e.Value;
        }

        public ISharedPreferencesEditor Edit() => new Editor(this);

        public string GetString(string key, string defValue)
        {
            lock (values)
                return key != null && values.TryGetValue(key, out var v) && v is string s ? s : defValue;
        }

        public bool GetBoolean(string key, bool defValue)
        {
            lock (values)
                return key != null && values.TryGetValue(key, out var v) && v is bool b ? b : defValue;
        }

        void Save(Dictionary<string, object> changes)
        {
            lock (values)
            {
                foreach (var c in changes)
                {
                    if (c.Value == null) values.Remove(c.Key);
                    else values[c.Key] = c.Value;
                }
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                new XDocument(new XElement("map", values.Select(v => v.Value is bool b
                    ? new XElement("boolean", new XAttribute("name", v.Key), new XAttribute("value", b ? "true" : "false"))
                    : new XElement("string", new XAttribute("name", v.Key), v.Value)))).Save(file);
            }
        }

        sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            readonly SharedPreferences prefs;
            readonly Dictionary<string, object> changes = new Dictionary<string, object>();
            public Editor(SharedPreferences prefs) { this.prefs = prefs; }
            public ISharedPreferencesEditor PutString(string key, string value) { changes[key ?? ""] = value; return this; }
            public ISharedPreferencesEditor PutBoolean(string key, bool value) { changes[key ?? ""] = value; return this; }
            /// <summary>
            /// In this stub, Apply writes the file synchronously before returning. Android updates
            /// memory at once and writes to disk in the background.
            /// </summary>
            public void Apply() => prefs.Save(changes);
            /// <summary>
            /// The stub returns true whenever it returns, and an I/O failure throws from Save.
            /// Android's Commit reports a failed write by returning false.
            /// </summary>
            public bool Commit() { prefs.Save(changes); return true; }
        }
    }

    public class RestrictionsManager : Java.Lang.Object
    {
        /// <summary>The managed configuration (MDM) bundle the host has set, or null.</summary>
        public Android.OS.Bundle ApplicationRestrictions => Os.Restrictions;
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges
    {
        Keyboard = 16,
        KeyboardHidden = 32,
        Orientation = 128,
        ScreenLayout = 256,
        ScreenSize = 1024,
    }

    public enum LaunchMode { Multiple = 0, SingleTop = 1, SingleTask = 2, SingleInstance = 3 }

    public enum Permission { Denied = -1, Granted = 0 }

    [Flags]
    public enum PackageInfoFlags { MatchDefaultOnly = 65536 }

    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; internal set; }
        public string VersionName { get; internal set; }
    }

    public class ResolveInfo : Java.Lang.Object { }

    public class PackageManager : Java.Lang.Object
    {
        /// <summary>
        /// This stub answers for any package name with the host's version. Android throws
        /// PackageManager.NameNotFoundException for a package that is not installed.
        /// </summary>
        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags) =>
            new PackageInfo { PackageName = packageName, VersionName = Os.VersionName };

        /// <summary>The app's activities whose filter names the action; the device's camera answers ActionImageCapture.</summary>
        public IList<ResolveInfo> QueryIntentActivities(Intent intent, PackageInfoFlags flags)
        {
            var list = new List<ResolveInfo>();
            if (intent.Action == Android.Provider.MediaStore.ActionImageCapture || Os.FindComponent(intent, typeof(Android.App.Activity)) != null)
                list.Add(new ResolveInfo());
            return list;
        }
    }
}

namespace Android.Content.Res
{
    public class ColorStateList : Java.Lang.Object
    {
        public ColorStateList(Android.Graphics.Color color) { DefaultColor = color; }
        public Android.Graphics.Color DefaultColor { get; }
        public static ColorStateList ValueOf(Android.Graphics.Color color) => new ColorStateList(color);
    }

    public class Resources : Java.Lang.Object
    {
        public static Resources System { get; } = new Resources();
        // A 10-inch tablet in landscape.
        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics { WidthPixels = 1920, HeightPixels = 1200, Density = 2f, DensityDpi = 320 };

        public class NotFoundException : Exception
        {
            public NotFoundException(string message) : base(message) { }
        }
    }
}
