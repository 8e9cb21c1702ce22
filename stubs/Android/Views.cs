// Stand-in for Android (Xamarin.Android): Android.Views. Not the real API.
// Views keep their state in managed code; there is no drawing and no layout pass.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Host;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

    public enum MeasureSpecMode { Unspecified = 0, Exactly = 1073741824, AtMost = -2147483648 }

    public enum ImportantForAutofill { Auto = 0, Yes = 1, No = 2, YesExcludeDescendants = 4, NoExcludeDescendants = 8 }

    [Flags]
    public enum GravityFlags { NoGravity = 0, Left = 3, Right = 5, Top = 48, Bottom = 80, CenterVertical = 16, CenterHorizontal = 1, Center = 17, Start = 8388611, End = 8388613 }

    public enum ShowAsAction { Never = 0, IfRoom = 1, Always = 2, WithText = 4, CollapseActionView = 8 }

    [Flags]
    public enum SoftInput { StateUnspecified = 0, StateHidden = 2, StateVisible = 4, AdjustResize = 16, AdjustPan = 32 }

    [Flags]
    public enum WindowManagerFlags { KeepScreenOn = 128, NotFocusable = 8, AltFocusableIm = 131072, Secure = 8192 }

    public enum KeyEventActions { Down = 0, Up = 1, Multiple = 2 }

    public enum Keycode { Unknown = 0, Back = 4, Tab = 61, Space = 62, Enter = 66, Del = 67 }

    public class KeyEvent : Java.Lang.Object
    {
        public KeyEvent(KeyEventActions action, Keycode code) { Action = action; KeyCode = code; }
        public KeyEventActions Action { get; }
        public Keycode KeyCode { get; }
    }

    public class View : Java.Lang.Object
    {
        public const int NoId = -1;
        internal ViewGroup parent;
        Java.Lang.Object tag;

        public View(Context context) { Context = context; }
        public View(Context context, IAttributeSet attrs) : this(context) { }
        public View(Context context, IAttributeSet attrs, int defStyleAttr) : this(context) { }
        protected View(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public Context Context { get; internal set; }
        public virtual int Id { get; set; } = NoId;
        public virtual ViewStates Visibility { get; set; }
        public virtual bool Enabled { get; set; } = true;
        public float Alpha { get; set; } = 1f;
        public Drawable Background { get; set; }
        public ViewGroup.LayoutParams LayoutParameters { get; set; }
        public ImportantForAutofill ImportantForAutofill { get; set; }
        public int Width { get; internal set; }
        public int Height { get; internal set; }
        public int MeasuredWidth { get; private set; }
        public int MeasuredHeight { get; private set; }
        public bool IsFocused { get; private set; }
        public ViewGroup Parent => parent;

        public Java.Lang.Object Tag
        {
            get => tag;
            set => tag = value;
        }

        public event EventHandler Click;
        public event EventHandler<KeyEventArgs> KeyPress;
        public event EventHandler<FocusChangeEventArgs> FocusChange;

        public T FindViewById<T>(int id) where T : View => (T)FindViewTraversal(id);

        internal virtual View FindViewTraversal(int id) => id == Id ? this : null;

        /// <summary>
        /// No drawable is loaded: the background only records the resource id, and 0 clears it, as
        /// on Android.
        /// </summary>
        public void SetBackgroundResource(int resid) => Background = resid == 0 ? null : new Drawable { ResourceId = resid };

        /// <summary>A size and a mode packed into one int: the mode in the top two bits.</summary>
        public static class MeasureSpec
        {
            const int ModeMask = 3 << 30;
            public static int MakeMeasureSpec(int size, MeasureSpecMode mode) => (size & ~ModeMask) | ((int)mode & ModeMask);
            public static int GetSize(int measureSpec) => measureSpec & ~ModeMask;
        }

        /// <summary>
        /// Measured sizes come straight from the specs whatever their mode, so an Unspecified spec
        /// of 0 gives 0; Android calls OnMeasure, which picks the view's own size.
        /// </summary>
        public void Measure(int widthMeasureSpec, int heightMeasureSpec)
        {
            MeasuredWidth = MeasureSpec.GetSize(widthMeasureSpec);
            MeasuredHeight = MeasureSpec.GetSize(heightMeasureSpec);
        }

        /// <summary>
        /// Any view takes focus and true is always returned, even when the view is hidden or
        /// disabled; Android returns false for a view that is not focusable or not visible.
        /// </summary>
        public bool RequestFocus()
        {
            if (IsFocused)
                return true;
            var root = this;
            while (root.parent != null)
                root = root.parent;
            var old = root.Descendants().FirstOrDefault(v => v.IsFocused);
            old?.ClearFocus();
            IsFocused = true;
            FocusChange?.Invoke(this, new FocusChangeEventArgs(true));
            return true;
        }

        public void ClearFocus()
        {
            if (!IsFocused)
                return;
            IsFocused = false;
            FocusChange?.Invoke(this, new FocusChangeEventArgs(false));
        }

        public virtual bool PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
            return Click != null;
        }

        /// <summary>Delivers a key to the view's KeyPress handlers; unhandled keys go to OnKeyDown.</summary>
        internal bool DispatchKey(KeyEvent e)
        {
            if (KeyPress != null)
            {
                var args = new KeyEventArgs(true, e.KeyCode, e);
                KeyPress(this, args);
                if (args.Handled)
                    return true;
            }
            return OnKey(e);
        }

        internal virtual bool OnKey(KeyEvent e) => false;

        internal IEnumerable<View> Descendants()
        {
            yield return this;
            if (this is ViewGroup g)
                foreach (var c in g.children.ToArray())
                    foreach (var d in c.Descendants())
                        yield return d;
        }

        public static View Inflate(Context context, int resource, ViewGroup root) => LayoutInflater.From(context).Inflate(resource, root);

        public class KeyEventArgs : EventArgs
        {
            public KeyEventArgs(bool handled, Keycode keyCode, KeyEvent e) { Handled = handled; KeyCode = keyCode; Event = e; }
            public bool Handled { get; set; }
            public Keycode KeyCode { get; }
            public KeyEvent Event { get; }
        }

        public class FocusChangeEventArgs : EventArgs
        {
            public FocusChangeEventArgs(bool hasFocus) { HasFocus = hasFocus; }
            public bool HasFocus { get; }
        }
    }

    public abstract class ViewGroup : View
    {
        internal readonly List<View> children = new List<View>();

        protected ViewGroup(Context context) : base(context) { }
        protected ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected ViewGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public int ChildCount => children.Count;
        public View GetChildAt(int index) => index >= 0 && index < children.Count ? children[index] : null;

        public virtual void AddView(View child) => AddView(child, child.LayoutParameters ?? GenerateLayoutParams());

        public virtual void AddView(View child, LayoutParams @params)
        {
            if (child.parent != null)
                throw new InvalidOperationException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            child.LayoutParameters = @params;
            child.parent = this;
            children.Add(child);
            OnChildAdded(child);
        }

        public void RemoveView(View child)
        {
            if (children.Remove(child))
                child.parent = null;
        }

        public void RemoveAllViews()
        {
            foreach (var c in children)
                c.parent = null;
            children.Clear();
        }

        internal virtual void OnChildAdded(View child) { }
        internal virtual LayoutParams GenerateLayoutParams() => new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);

        internal override View FindViewTraversal(int id)
        {
            if (id == Id)
                return this;
            foreach (var c in children)
            {
                var v = c.FindViewTraversal(id);
                if (v != null)
                    return v;
            }
            return null;
        }

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1, FillParent = -1, WrapContent = -2;
            public LayoutParams(int width, int height) { Width = width; Height = height; }
            public int Width { get; set; }
            public int Height { get; set; }
        }
    }

    /// <summary>Plain container the inflater uses for layout elements the stand-in has no class for, and for the window's content frame.</summary>
    internal sealed class FrameView : ViewGroup
    {
        internal string ElementName;
        public FrameView(Context context) : base(context) { }
    }

    public class Window : Java.Lang.Object
    {
        internal Window(Context context)
        {
            // The decor view itself carries the content id here, while on Android the content
            // frame is a child inside the decor view.
            DecorView = new FrameView(context) { Id = global::Android.Resource.Id.Content };
        }

        public ViewGroup DecorView { get; }
        internal WindowManagerFlags flags;
        internal SoftInput softInput;

        public void AddFlags(WindowManagerFlags flags) => this.flags |= flags;
        public void ClearFlags(WindowManagerFlags flags) => this.flags &= ~flags;
        public void SetSoftInputMode(SoftInput mode) => softInput = mode;
    }

    public class LayoutInflater : Java.Lang.Object
    {
        readonly Context context;
        LayoutInflater(Context context) { this.context = context; }

        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot) => Inflater.Inflate(context, resource, root, attachToRoot);
    }

    public interface IMenu : IJavaObject
    {
        IMenuItem Add(int groupId, int itemId, int order, string title);
        IMenuItem FindItem(int id);
        int Size();
        IMenuItem GetItem(int index);
    }

    public interface IMenuItem : IJavaObject
    {
        int ItemId { get; }
        Java.Lang.ICharSequence TitleFormatted { get; }
        void SetShowAsAction(ShowAsAction actionEnum);
    }

    internal sealed class Menu : Java.Lang.Object, IMenu
    {
        internal readonly List<MenuItem> items = new List<MenuItem>();

        public IMenuItem Add(int groupId, int itemId, int order, string title)
        {
            // groupId and order are ignored, so items keep insertion order; Android sorts items by
            // their order value.
            var item = new MenuItem(itemId, title);
            items.Add(item);
            return item;
        }

        public IMenuItem FindItem(int id) => items.FirstOrDefault(i => i.ItemId == id);
        public int Size() => items.Count;
        public IMenuItem GetItem(int index) => items[index];
    }

    internal sealed class MenuItem : Java.Lang.Object, IMenuItem
    {
        public MenuItem(int id, string title) { ItemId = id; Title = title; }
        public int ItemId { get; }
        public string Title { get; }
        public ShowAsAction ShowAsAction { get; private set; }
        public Java.Lang.ICharSequence TitleFormatted => Title == null ? null : new Java.Lang.String(Title);
        public void SetShowAsAction(ShowAsAction actionEnum) => ShowAsAction = actionEnum;
    }

    public class MenuInflater : Java.Lang.Object
    {
        readonly Context context;
        internal MenuInflater(Context context) { this.context = context; }

        /// <summary>Adds the items of Resources/menu/&lt;name&gt;.xml to the menu.</summary>
        public void Inflate(int menuRes, IMenu menu)
        {
            var root = AppResources.LoadXml("Menu", menuRes);
            // Every item element at any depth, including those in nested submenus, becomes a
            // top-level item with only its id and title; Android builds submenus and reads
            // attributes such as showAsAction.
            foreach (var item in root.Descendants().Where(e => e.Name.LocalName == "item"))
                menu.Add(0, AppResources.IdOf(Inflater.Attr(item, "id")), 0, Inflater.Attr(item, "title"));
        }
    }
}

namespace Android.Views.InputMethods
{
    [Flags]
    public enum HideSoftInputFlags { None = 0, ImplicitOnly = 1, NotAlways = 2 }

    [Flags]
    public enum ShowFlags { Implicit = 1, Forced = 2 }

    public class InputMethodManager : Java.Lang.Object { }
}

namespace Android
{
    /// <summary>The framework's own resource ids.</summary>
    public sealed partial class Resource
    {
        public sealed class Id
        {
            public const int Home = 16908332;
            public const int Content = 16908290;
        }
    }

    public sealed class Manifest
    {
        public sealed class Permission
        {
            public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
            public const string ReadExternalStorage = "android.permission.READ_EXTERNAL_STORAGE";
            public const string Camera = "android.permission.CAMERA";
            public const string Internet = "android.permission.INTERNET";
            public const string AccessNetworkState = "android.permission.ACCESS_NETWORK_STATE";
            public const string AccessWifiState = "android.permission.ACCESS_WIFI_STATE";
            public const string ReadPhoneState = "android.permission.READ_PHONE_STATE";
        }
    }
}
