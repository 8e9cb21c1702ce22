// Stand-in for Android (Xamarin.Android support libraries): Android.Support.*. Not the real API.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Host;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Support.V7.Widget
{
    /// <summary>
    /// Shows every item of its adapter: a layout pass (posted to the UI loop after SetAdapter or a
    /// Notify*) asks the adapter for a holder per position (reusing the one at that position when
    /// the view type is the same) and binds it.
    /// </summary>
    public class RecyclerView : ViewGroup
    {
        public const int NoPosition = -1;
        Adapter adapter;
        LayoutManager layout;
        readonly Observer observer;
        internal readonly List<ViewHolder> holders = new List<ViewHolder>();
        bool layoutPosted, rebindAll;
        readonly HashSet<int> rebind = new HashSet<int>();

        public RecyclerView(Context context) : base(context) { observer = new Observer(this); }
        public RecyclerView(Context context, IAttributeSet attrs) : base(context, attrs) { observer = new Observer(this); }
        public RecyclerView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { observer = new Observer(this); }

        public bool HasFixedSize { get; set; }
        public bool IsComputingLayout { get; private set; }

        public void SetAdapter(Adapter adapter)
        {
            this.adapter?.UnregisterAdapterDataObserver(observer);
            this.adapter = adapter;
            adapter?.RegisterAdapterDataObserver(observer);
            holders.Clear();
            RemoveAllViews();
            RequestLayout(-1);
        }

        public Adapter GetAdapter() => adapter;
        public void SetLayoutManager(LayoutManager layout) { this.layout = layout; RequestLayout(-1); }
        public LayoutManager GetLayoutManager() => layout;

        /// <summary>position -1: every item.</summary>
        void RequestLayout(int position)
        {
            lock (rebind)
            {
                if (position < 0) rebindAll = true;
                else rebind.Add(position);
                if (layoutPosted)
                    return;
                layoutPosted = true;
            }
            Os.Loop.Post(LayoutChildren);
        }

        /// <summary>Runs the pending layout pass now (the host calls it before reading the items).</summary>
        internal void LayoutChildren()
        {
            bool all;
            HashSet<int> positions;
            lock (rebind)
            {
                if (!layoutPosted)
                    return;
                layoutPosted = false;
                all = rebindAll;
                rebindAll = false;
                positions = new HashSet<int>(rebind);
                rebind.Clear();
            }
            if (adapter == null || layout == null)
                return;
            IsComputingLayout = true;
            try
            {
                int count = adapter.ItemCount;
                if (count != holders.Count)
                    all = true;
                for (int i = 0; i < count; i++)
                {
                    int type = adapter.GetItemViewType(i);
                    var holder = i < holders.Count ? holders[i] : null;
                    bool fresh = holder == null || holder.ItemViewType != type;
                    if (fresh)
                    {
                        holder = adapter.OnCreateViewHolder(this, type);
                        holder.ItemViewType = type;
                        if (i < holders.Count) holders[i] = holder;
                        else holders.Add(holder);
                    }
                    if (fresh || all || positions.Contains(i))
                    {
                        holder.AdapterPosition = holder.LayoutPosition = i;
                        adapter.OnBindViewHolder(holder, i);
                    }
                }
                if (holders.Count > count)
                    holders.RemoveRange(count, holders.Count - count);
                RemoveAllViews();
                foreach (var h in holders)
                {
                    h.ItemView.parent?.RemoveView(h.ItemView);
                    AddView(h.ItemView);
                }
            }
            finally
            {
                IsComputingLayout = false;
            }
        }

        sealed class Observer : AdapterDataObserver
        {
            readonly RecyclerView view;
            public Observer(RecyclerView view) { this.view = view; }
            public override void OnChanged() => view.RequestLayout(-1);
            public override void OnItemRangeChanged(int positionStart, int itemCount)
            {
                for (int i = 0; i < itemCount; i++)
                    view.RequestLayout(positionStart + i);
            }
            public override void OnItemRangeInserted(int positionStart, int itemCount) => view.RequestLayout(-1);
            public override void OnItemRangeRemoved(int positionStart, int itemCount) => view.RequestLayout(-1);
        }

        public abstract class Adapter : Java.Lang.Object
        {
            readonly List<AdapterDataObserver> observers = new List<AdapterDataObserver>();

            protected Adapter() { }
            protected Adapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

            public abstract int ItemCount { get; }
            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);
            public abstract void OnBindViewHolder(ViewHolder holder, int position);
            public virtual int GetItemViewType(int position) => 0;

            public void RegisterAdapterDataObserver(AdapterDataObserver observer) { lock (observers) observers.Add(observer); }
            public void UnregisterAdapterDataObserver(AdapterDataObserver observer) { lock (observers) observers.Remove(observer); }

            AdapterDataObserver[] Observers() { lock (observers) return observers.ToArray(); }

            public void NotifyDataSetChanged() { foreach (var o in Observers()) o.OnChanged(); }
            public void NotifyItemChanged(int position) { foreach (var o in Observers()) o.OnItemRangeChanged(position, 1); }
            public void NotifyItemRangeChanged(int positionStart, int itemCount) { foreach (var o in Observers()) o.OnItemRangeChanged(positionStart, itemCount); }
            public void NotifyItemInserted(int position) { foreach (var o in Observers()) o.OnItemRangeInserted(position, 1); }
            public void NotifyItemRangeInserted(int positionStart, int itemCount) { foreach (var o in Observers()) o.OnItemRangeInserted(positionStart, itemCount); }
            public void NotifyItemRemoved(int position) { foreach (var o in Observers()) o.OnItemRangeRemoved(position, 1); }
            public void NotifyItemRangeRemoved(int positionStart, int itemCount) { foreach (var o in Observers()) o.OnItemRangeRemoved(positionStart, itemCount); }
        }

        public abstract class AdapterDataObserver : Java.Lang.Object
        {
            public virtual void OnChanged() { }
            public virtual void OnItemRangeChanged(int positionStart, int itemCount) { }
            public virtual void OnItemRangeInserted(int positionStart, int itemCount) { }
            public virtual void OnItemRangeRemoved(int positionStart, int itemCount) { }
        }

        public abstract class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(View itemView)
            {
                ItemView = itemView ?? throw new ArgumentException("itemView may not be null");
            }

            public View ItemView { get; }
            public int AdapterPosition { get; internal set; } = NoPosition;
            public int LayoutPosition { get; internal set; } = NoPosition;
            public int Position => LayoutPosition;
            public int ItemViewType { get; internal set; }
        }

        public abstract class LayoutManager : Java.Lang.Object { }
    }

    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public const int Horizontal = 0, Vertical = 1;
        public LinearLayoutManager(Context context) : this(context, Vertical, false) { }
        public LinearLayoutManager(Context context, int orientation, bool reverseLayout) { Orientation = orientation; }
        public int Orientation { get; }
    }

    public class GridLayoutManager : LinearLayoutManager
    {
        public GridLayoutManager(Context context, int spanCount) : base(context, Vertical, false) { SpanCount = spanCount; }
        public int SpanCount { get; set; }
        internal SpanSizeLookup Lookup { get; private set; }
        public void SetSpanSizeLookup(SpanSizeLookup spanSizeLookup) => Lookup = spanSizeLookup;

        public abstract class SpanSizeLookup : Java.Lang.Object
        {
            public abstract int GetSpanSize(int position);
        }
    }
}

namespace Android.Support.V7.App
{
    public class AlertDialog : Android.App.Dialog
    {
        protected internal AlertDialog(Context context) : base(context) { }

        public class Builder : Java.Lang.Object
        {
            readonly AlertDialog dialog;
            public Builder(Context context) { dialog = new AlertDialog(context); }
            public Builder SetTitle(string title) { dialog.title = title; return this; }
            public Builder SetMessage(string message) { dialog.message = message; return this; }
            public Builder SetView(View view) { dialog.view = view; return this; }
            public Builder SetCancelable(bool cancelable) { dialog.cancelable = cancelable; return this; }
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { AddButton(dialog, text, Android.App.AlertDialog.ButtonPositive, handler); return this; }
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { AddButton(dialog, text, Android.App.AlertDialog.ButtonNegative, handler); return this; }
            public AlertDialog Create() => dialog;
            public AlertDialog Show() { dialog.Show(); return dialog; }
        }
    }
}

namespace Android.Support.V4.App
{
    public class NotificationCompat : Java.Lang.Object
    {
        public const int PriorityMax = 2;

        public class Builder : Java.Lang.Object
        {
            readonly Notification notification = new Notification();
            public Builder(Context context) { }
            public Builder SetContentIntent(PendingIntent intent) => this;
            public Builder SetContentTitle(string title) { notification.ContentTitle = title; return this; }
            public Builder SetContentText(string text) { notification.ContentText = text; return this; }
            public Builder SetPriority(int pri) => this;
            public Builder SetCategory(string category) => this;
            public Builder SetSmallIcon(int icon) => this;
            public Builder SetAutoCancel(bool autoCancel) => this;
            public Builder SetChannelId(string channelId) { notification.ChannelId = channelId; return this; }
            public Builder SetLargeIcon(Bitmap icon) => this;
            public Notification Build() => notification;
        }
    }
}

namespace Android.Support.Design.Widget
{
    public class TextInputEditText : EditText
    {
        public TextInputEditText(Context context) : base(context) { }
        public TextInputEditText(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public TextInputEditText(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
    }

    /// <summary>A message bar; shown ones are kept by the host (AndroidHost.Snackbars).</summary>
    public sealed class Snackbar : Java.Lang.Object
    {
        public const int LengthIndefinite = -2, LengthShort = -1, LengthLong = 0;

        Snackbar(View view, string text, int duration) { View = view; Text = text; Duration = duration; }

        public View View { get; }
        public string Text { get; }
        public int Duration { get; }
        internal string ActionText { get; private set; }
        internal Action<View> Action { get; private set; }

        public static Snackbar Make(View view, string text, int duration) => new Snackbar(view, text, duration);

        public Snackbar SetAction(string text, Action<View> clickHandler)
        {
            ActionText = text;
            Action = clickHandler;
            return this;
        }

        public void Show() => Os.ShowSnackbar(this);
    }
}
