// Stand-in for Android (Xamarin.Android): Android.Widget and Android.Webkit. Not the real API.
using System;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class TextView : View
    {
        string text = string.Empty;
        IInputFilter[] filters = new IInputFilter[0];

        public TextView(Context context) : base(context) { }
        public TextView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public TextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected TextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public enum BufferType { Normal = 0, Spannable = 1, Editable = 2 }

        public event EventHandler<TextChangedEventArgs> TextChanged;

        public string Text
        {
            get => text;
            set => SetTextCore(value, null);
        }

        public Java.Lang.ICharSequence TextFormatted
        {
            get => Formatted ?? new Java.Lang.String(text);
            set => SetTextCore(value?.ToString(), value);
        }

        /// <summary>The styled text last set (spans kept), if any.</summary>
        internal Java.Lang.ICharSequence Formatted { get; private set; }
        public string Hint { get; set; }
        public float TextSize { get; set; } = 14f;
        public GravityFlags Gravity { get; set; }
        internal ColorStateList TextColors { get; private set; }
        internal TypefaceStyle TypefaceStyle { get; private set; }

        /// <summary>
        /// The BufferType argument is ignored in this stub, while Android uses it to choose the
        /// kind of buffer that holds the text.
        /// </summary>
        public void SetText(Java.Lang.ICharSequence text, BufferType type) => SetTextCore(text?.ToString(), text);
        public void Append(string text) => SetTextCore(this.text + text, null);
        /// <summary>
        /// Both Append overloads rebuild the whole string, so TextChanged reports start 0 with the
        /// full old and new lengths and earlier styling is dropped; Android appends to an editable
        /// buffer and reports only the added range.
        /// </summary>
        public void Append(Java.Lang.ICharSequence text) => SetTextCore(this.text + text?.ToString(), null);
        public void SetTextColor(Color color) => TextColors = ColorStateList.ValueOf(color);
        public void SetTextColor(ColorStateList colors) => TextColors = colors;
        /// <summary>
        /// This sets Height at once; Android instead fixes both the minimum and maximum height and
        /// leaves the actual size to the next layout pass.
        /// </summary>
        public void SetHeight(int pixels) => Height = pixels;
        /// <summary>
        /// Only the style is kept and the typeface argument is ignored, whereas Android switches
        /// the drawn font to that typeface.
        /// </summary>
        public void SetTypeface(Typeface tf, TypefaceStyle style) => TypefaceStyle = style;
        public void SetFilters(IInputFilter[] filters) => this.filters = filters ?? new IInputFilter[0];

        void SetTextCore(string value, Java.Lang.ICharSequence formatted)
        {
            value = value ?? string.Empty;
            // Only LengthFilter entries are applied here, cutting the text to Max and dropping any
            // styled text; Android runs every filter given to SetFilters, custom ones included.
            foreach (var f in filters.OfType<InputFilterLengthFilter>())
                if (value.Length > f.Max)
                {
                    value = value.Substring(0, f.Max);
                    formatted = null;
                }
            string old = text;
            text = value;
            Formatted = formatted;
            TextChanged?.Invoke(this, new TextChangedEventArgs(value, 0, old.Length, value.Length));
        }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { }
        public EditText(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public EditText(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected EditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { }
        public Button(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public Button(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected Button(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public abstract class CompoundButton : Button
    {
        bool isChecked;

        protected CompoundButton(Context context) : base(context) { }
        protected CompoundButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected CompoundButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected CompoundButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked == value)
                    return;
                isChecked = value;
                CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
                if (value && Parent is RadioGroup group)
                    group.ChildChecked(this);
            }
        }

        internal Drawable ButtonDrawable { get; private set; }
        public void SetButtonDrawable(Drawable drawable) => ButtonDrawable = drawable;

        public virtual void Toggle() => Checked = !Checked;

        public override bool PerformClick()
        {
            Toggle();
            return base.PerformClick();
        }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked) { IsChecked = isChecked; }
            public bool IsChecked { get; }
        }
    }

    public class ToggleButton : CompoundButton
    {
        public ToggleButton(Context context) : base(context) { }
        public ToggleButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ToggleButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected ToggleButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context) : base(context) { }
        public RadioButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public RadioButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected RadioButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        // A radio button is only turned on by a click; the group turns it off.
        public override void Toggle()
        {
            if (!Checked)
                Checked = true;
        }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context) { }
        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ImageView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected ImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        internal Bitmap Bitmap { get; private set; }
        public void SetImageBitmap(Bitmap bm) => Bitmap = bm;
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context) { }
        public ImageButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ImageButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected ImageButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }
        public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public LinearLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected LinearLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        internal override ViewGroup.LayoutParams GenerateLayoutParams() => new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);

        public new class LayoutParams : ViewGroup.LayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(int width, int height, float weight) : base(width, height) { Weight = weight; }
            public float Weight { get; set; }
        }
    }

    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context) { }
        public RelativeLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public RelativeLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected RelativeLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public class RadioGroup : LinearLayout
    {
        public RadioGroup(Context context) : base(context) { }
        public RadioGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected RadioGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public int CheckedRadioButtonId { get; private set; } = NoId;

        /// <summary>
        /// An id that matches no view leaves the selection as it is here; Android treats NoId (-1)
        /// as clearing the selection.
        /// </summary>
        public void Check(int id)
        {
            var button = FindViewById<CompoundButton>(id);
            if (button != null)
                button.Checked = true;
        }

        internal override void OnChildAdded(View child)
        {
            if (child is RadioButton rb && rb.Checked)
                ChildChecked(rb);
        }

        internal void ChildChecked(CompoundButton button)
        {
            foreach (var other in Descendants().OfType<RadioButton>())
                if (other != button)
                    other.Checked = false;
            CheckedRadioButtonId = button.Id;
            CheckedChange?.Invoke(this, new CheckedChangeEventArgs(button.Id));
        }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(int checkedId) { CheckedId = checkedId; }
            public int CheckedId { get; }
        }
    }

    public class ProgressBar : View
    {
        public ProgressBar(Context context) : base(context) { }
        public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ProgressBar(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected ProgressBar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual int Max { get; set; } = 100;
        /// <summary>
        /// The setters keep any value here, even above Max or below 0, and lowering Max leaves
        /// Progress as it is; Android clamps progress into range, as SetProgress below does.
        /// </summary>
        public virtual int Progress { get; set; }
        public void SetProgress(int progress, bool animate) => Progress = Math.Max(0, Math.Min(progress, Max));
    }

    public abstract class AbsSeekBar : ProgressBar
    {
        protected AbsSeekBar(Context context) : base(context) { }
        protected AbsSeekBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected AbsSeekBar(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected AbsSeekBar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    /// <summary>Stars as a progress bar: Max = NumStars / StepSize, Rating = Progress * NumStars / Max.</summary>
    public class RatingBar : AbsSeekBar
    {
        float stepSize = 0.5f;

        public RatingBar(Context context) : base(context) { Max = 10; }
        public RatingBar(Context context, IAttributeSet attrs) : base(context, attrs) { Max = 10; }
        public RatingBar(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { Max = 10; }
        protected RatingBar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { Max = 10; }

        public virtual int NumStars { get; set; } = 5;

        public virtual float StepSize
        {
            get => stepSize;
            set
            {
                if (value <= 0)
                    return;
                int newMax = (int)(NumStars / value);
                Progress = Max == 0 ? 0 : (int)((float)newMax / Max * Progress);
                Max = newMax;
                stepSize = value;
            }
        }

        public virtual float Rating
        {
            get => Max == 0 ? 0 : Progress * (float)NumStars / Max;
            set => Progress = (int)Math.Round(value * Max / NumStars);
        }
    }

    public class Toolbar : ViewGroup
    {
        public Toolbar(Context context) : base(context) { }
        public Toolbar(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected Toolbar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public string Title { get; set; }
    }
}

namespace Android.Webkit
{
    public class WebView : View
    {
        public WebView(Context context) : base(context) { }
        public WebView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected WebView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        internal string Html { get; private set; }
        internal string BaseUrl { get; private set; }

        /// <summary>
        /// Only the base URL and the data are stored; the MIME type, encoding and history URL are
        /// ignored and nothing is rendered, where Android loads and displays the content.
        /// </summary>
        public void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding, string historyUrl)
        {
            BaseUrl = baseUrl;
            Html = data;
        }
    }
}
