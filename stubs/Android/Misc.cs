// Stand-in for Android (Xamarin.Android): Android.Text, Util, OS, Net, Media, Provider, Database, Preferences. Not the real API.
using System;
using System.Collections.Generic;
using System.IO;
using Android.Content;
using Android.Host;
using Android.Runtime;

namespace Android.Text
{
    public enum SpanTypes { ExclusiveExclusive = 33, ExclusiveInclusive = 34, InclusiveExclusive = 17, InclusiveInclusive = 18 }

    public interface IInputFilter : IJavaObject { }

    public class InputFilterLengthFilter : Java.Lang.Object, IInputFilter
    {
        public InputFilterLengthFilter(int max) { Max = max; }
        public int Max { get; }
    }

    public class SpannableString : Java.Lang.Object, Java.Lang.ICharSequence
    {
        readonly string text;
        internal readonly List<Tuple<Java.Lang.Object, int, int>> spans = new List<Tuple<Java.Lang.Object, int, int>>();

        public SpannableString(string source) { text = source ?? string.Empty; }

        public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags)
        {
            // A bad range throws System.IndexOutOfRangeException here, not
            // Java.Lang.IndexOutOfBoundsException as on Xamarin.Android, and the flags are not
            // kept.
            if (start < 0 || end > text.Length || start > end)
                throw new IndexOutOfRangeException("setSpan (" + start + " ... " + end + ") ends beyond length " + text.Length);
            spans.Add(Tuple.Create(what, start, end));
        }

        public char CharAt(int index) => text[index];
        public int Length() => text.Length;
        public override string ToString() => text;
        public IEnumerator<char> GetEnumerator() => text.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => text.GetEnumerator();
    }

    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(IEnumerable<char> text, int start, int before, int after) { Text = text; Start = start; BeforeCount = before; AfterCount = after; }
        public IEnumerable<char> Text { get; }
        public int Start { get; }
        public int BeforeCount { get; }
        public int AfterCount { get; }
    }
}

namespace Android.Text.Style
{
    public class ForegroundColorSpan : Java.Lang.Object
    {
        public ForegroundColorSpan(Android.Graphics.Color color) { ForegroundColor = color; }
        public Android.Graphics.Color ForegroundColor { get; }
    }

    public class StyleSpan : Java.Lang.Object
    {
        public StyleSpan(Android.Graphics.TypefaceStyle style) { Style = style; }
        public Android.Graphics.TypefaceStyle Style { get; }
    }

    public class AbsoluteSizeSpan : Java.Lang.Object
    {
        public AbsoluteSizeSpan(int size) { Size = size; }
        /// <summary>
        /// The dip argument is ignored; on Android, true makes the size density-independent pixels
        /// rather than pixels.
        /// </summary>
        public AbsoluteSizeSpan(int size, bool dip) { Size = size; }
        public int Size { get; }
    }
}

namespace Android.Util
{
    [Flags]
    public enum Base64Flags { Default = 0, NoPadding = 1, NoWrap = 2, Crlf = 4, UrlSafe = 8 }

    public static class Base64
    {
        /// <summary>Default flags wrap lines at 76 characters with "\n", as Android does.</summary>
        public static string EncodeToString(byte[] input, Base64Flags flags)
        {
            string s = Convert.ToBase64String(input);
            if ((flags & Base64Flags.UrlSafe) != 0)
                s = s.Replace('+', '-').Replace('/', '_');
            if ((flags & Base64Flags.NoPadding) != 0)
                s = s.TrimEnd('=');
            if ((flags & Base64Flags.NoWrap) != 0)
                return s;
            var sb = new System.Text.StringBuilder();
            string eol = (flags & Base64Flags.Crlf) != 0 ? "\r\n" : "\n";
            for (int i = 0; i < s.Length; i += 76)
                sb.Append(s, i, Math.Min(76, s.Length - i)).Append(eol);
            return sb.ToString();
        }

        public static byte[] Decode(string str, Base64Flags flags)
        {
            // Flags are ignored, so '-' and '_' decode as URL-safe characters whatever the flags,
            // while Android accepts them only with UrlSafe.
            var s = str.Replace("\r", "").Replace("\n", "").Replace(" ", "").Replace('-', '+').Replace('_', '/');
            while (s.Length % 4 != 0)
                s += "=";
            return Convert.FromBase64String(s);
        }
    }

    public class DisplayMetrics : Java.Lang.Object
    {
        public int WidthPixels { get; set; }
        public int HeightPixels { get; set; }
        public float Density { get; set; }
        public int DensityDpi { get; set; }
    }

    public interface IAttributeSet : IJavaObject
    {
        int AttributeCount { get; }
        string GetAttributeValue(string namespaceUri, string name);
    }
}

namespace Android.OS
{
    public enum BuildVersionCodes { M = 23, N = 24, NMr1 = 25, O = 26, OMr1 = 27, P = 28, Q = 29, R = 30, S = 31 }

    public static class Build
    {
        public static class VERSION
        {
            /// <summary>
            /// Fixed here; on a device this is the device's own API level.
            /// </summary>
            public static BuildVersionCodes SdkInt => BuildVersionCodes.Q;
        }
    }

    public interface IBinder : IJavaObject { }

    public class Binder : Java.Lang.Object, IBinder { }

    public class Bundle : Java.Lang.Object
    {
        readonly Dictionary<string, object> map = new Dictionary<string, object>();

        public bool ContainsKey(string key) => map.ContainsKey(key);
        public void Clear() => map.Clear();
        public void PutString(string key, string value) => map[key] = value;
        public void PutInt(string key, int value) => map[key] = value;
        public void PutLong(string key, long value) => map[key] = value;
        public void PutByteArray(string key, byte[] value) => map[key] = value;
        public string GetString(string key) => map.TryGetValue(key, out var v) ? v as string : null;
        public int GetInt(string key) => map.TryGetValue(key, out var v) && v is int i ? i : 0;
        public byte[] GetByteArray(string key) => map.TryGetValue(key, out var v) ? v as byte[] : null;
        public long GetLong(string key, long defaultValue) => map.TryGetValue(key, out var v) && v is long l ? l : defaultValue;
    }

    public static class Environment
    {
        public static string DirectoryPictures => "Pictures";

        /// <summary>&lt;storage&gt;/&lt;type&gt;: the storage folder is ANDROID_STORAGE, default &lt;app data&gt;/AndroidStandIn/storage.</summary>
        public static Java.IO.File GetExternalStoragePublicDirectory(string type) => new Java.IO.File(Path.Combine(Os.StorageFolder, type));
    }

    [Flags]
    public enum WakeLockFlags { Partial = 1, Full = 26, ScreenBright = 10, ScreenDim = 6 }

    public class PowerManager : Java.Lang.Object
    {
        // A new install is not exempt, and nothing here grants the exemption (the settings screen's
        // back declines it).
        public bool IsIgnoringBatteryOptimizations(string packageName) => false;
        /// <summary>
        /// The level flags are ignored. Android's wake lock counts acquires by default, but this
        /// one is freed by one Release, and a second Release throws.
        /// </summary>
        public WakeLock NewWakeLock(WakeLockFlags levelAndFlags, string tag) => new WakeLock { tag = "wake lock " + tag };

        public class WakeLock : Java.Lang.Object
        {
            internal string tag;
            public bool IsHeld { get; private set; }
            public void Acquire() { IsHeld = true; Os.Hold(this, tag, true); }
            public void Release()
            {
                if (!IsHeld)
                    throw new InvalidOperationException("WakeLock under-locked");
                IsHeld = false;
                Os.Hold(this, tag, false);
            }
        }
    }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        readonly string value;
        Uri(string value) { this.value = value; }
        public static Uri Parse(string uriString) => new Uri(uriString);
        public override string ToString() => value;
    }

    public class NetworkInfo : Java.Lang.Object
    {
        public bool IsConnected { get; internal set; }
    }

    public class ConnectivityManager : Java.Lang.Object
    {
        /// <summary>Null when the host has the network off.</summary>
        public NetworkInfo ActiveNetworkInfo => Os.NetworkConnected ? new NetworkInfo { IsConnected = true } : null;
    }
}

namespace Android.Net.Wifi
{
    public enum WifiMode { Full = 1, ScanOnly = 2, FullHighPerf = 3 }

    public class WifiManager : Java.Lang.Object
    {
        public WifiLock CreateWifiLock(WifiMode lockType, string tag) => new WifiLock { tag = "wifi lock " + tag };

        public class WifiLock : Java.Lang.Object
        {
            internal string tag;
            bool referenceCounted = true;
            int count;
            public bool IsHeld => count > 0;
            // A reference-counted lock (the default) is freed only by as many releases as acquires.
            public void SetReferenceCounted(bool value) => referenceCounted = value;
            public void Acquire() { count = referenceCounted ? count + 1 : 1; Os.Hold(this, tag, true); }
            public void Release()
            {
                // Releasing a counted lock more times than it was acquired leaves the count below
                // zero without error, where Android throws.
                count = referenceCounted ? count - 1 : 0;
                if (!IsHeld)
                    Os.Hold(this, tag, false);
            }
        }
    }
}

namespace Android.Media
{
    public enum RingtoneType { Ringtone = 1, Notification = 2, Alarm = 4, All = 7 }

    public static class RingtoneManager
    {
        /// <summary>
        /// The path is the lowercased type name plus _sound, so Alarm gives alarm_sound and All
        /// gives all_sound. Android's alarm default ends in alarm_alert, its ringtone default ends
        /// in ringtone, and All gives null.
        /// </summary>
        public static Android.Net.Uri GetDefaultUri(RingtoneType type) => Android.Net.Uri.Parse("content://settings/system/" + type.ToString().ToLowerInvariant() + "_sound");
    }
}

namespace Android.Provider
{
    public static class MediaStore
    {
        public const string ActionImageCapture = "android.media.action.IMAGE_CAPTURE";

        public static class Images
        {
            public static class Media
            {
                public static class InterfaceConsts
                {
                    public const string Data = "_data";
                }
            }
        }
    }

    public static class Settings
    {
        public const string ActionRequestIgnoreBatteryOptimizations = "android.settings.REQUEST_IGNORE_BATTERY_OPTIMIZATIONS";
    }
}

namespace Android.Database
{
    public interface ICursor : IJavaObject
    {
        int GetColumnIndexOrThrow(string columnName);
        bool MoveToFirst();
        string GetString(int columnIndex);
    }
}

namespace Android.Database.Sqlite
{
    public static class SQLiteDatabase
    {
        /// <summary>Deletes the database file with its journal, shm and wal files.</summary>
        public static bool DeleteDatabase(Java.IO.File file)
        {
            // Returns true only if the main file was there, while Android returns true when any of
            // the files was deleted.
            bool deleted = false;
            foreach (var suffix in new[] { "", "-journal", "-shm", "-wal" })
            {
                string path = file.Path + suffix;
                if (System.IO.File.Exists(path))
                {
                    System.IO.File.Delete(path);
                    deleted |= suffix == "";
                }
            }
            return deleted;
        }
    }
}

namespace Android.Preferences
{
    public static class PreferenceManager
    {
        public static ISharedPreferences GetDefaultSharedPreferences(Context context) => context.GetSharedPreferences(context.PackageName + "_preferences", FileCreationMode.Private);
    }
}
