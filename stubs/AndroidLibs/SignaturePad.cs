// Stands in for Xamarin.Controls.SignaturePadView (SignaturePad): a view holding the drawn points,
// strokes separated by PointF.Empty; GetImage draws the strokes.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Widget;
using PointF = System.Drawing.PointF;

namespace Xamarin.Controls
{
    public class SignaturePadView : RelativeLayout
    {
        // The pad's size on the tablet screen (the stand-in has no layout pass).
        const int PadWidth = 800, PadHeight = 400;
        readonly List<PointF[]> strokes = new List<PointF[]>();

        public SignaturePadView(Context context) : base(context) { Initialize(context); }
        public SignaturePadView(Context context, IAttributeSet attrs) : base(context, attrs) { Initialize(context); }

        void Initialize(Context context)
        {
            Caption = new TextView(context);
            AddView(Caption);
        }

        public TextView Caption { get; private set; }
        public Color BackgroundColor { get; set; } = Color.White;
        public Color StrokeColor { get; set; } = Color.Black;
        public float StrokeWidth { get; set; } = 2f;
        public bool IsBlank => strokes.Count == 0;

        /// <summary>Every point drawn, the strokes separated by PointF.Empty.</summary>
        public PointF[] Points
        {
            get
            {
                var points = new List<PointF>();
                foreach (var s in strokes)
                {
                    if (points.Count > 0)
                        points.Add(PointF.Empty);
                    points.AddRange(s);
                }
                return points.ToArray();
            }
        }

        public void LoadPoints(PointF[] loadedPoints)
        {
            strokes.Clear();
            var stroke = new List<PointF>();
            foreach (var p in loadedPoints ?? new PointF[0])
            {
                if (p.IsEmpty)
                {
                    if (stroke.Count > 0) strokes.Add(stroke.ToArray());
                    stroke.Clear();
                }
                else
                    stroke.Add(p);
            }
            if (stroke.Count > 0)
                strokes.Add(stroke.ToArray());
        }

        public void Clear() => strokes.Clear();

        /// <summary>The strokes on a transparent bitmap the size of the pad (cropped to the strokes when asked).</summary>
        public Bitmap GetImage(bool shouldCrop, bool keepAspectRatio)
        {
            // keepAspectRatio is never read here, so cropping and sizing do not depend on it,
            // unlike the library, which uses it when sizing the image.
            float left = 0, top = 0;
            int width = PadWidth, height = PadHeight;
            var all = strokes.SelectMany(s => s).ToList();
            if (shouldCrop && all.Count > 0)
            {
                float pad = StrokeWidth;
                left = all.Min(p => p.X) - pad;
                top = all.Min(p => p.Y) - pad;
                width = (int)Math.Ceiling(all.Max(p => p.X) + pad - left);
                height = (int)Math.Ceiling(all.Max(p => p.Y) + pad - top);
            }
            var bitmap = Bitmap.CreateBitmap(Math.Max(1, width), Math.Max(1, height), Bitmap.Config.Argb8888);
            var canvas = new Canvas(bitmap);
            var paint = new Paint { Color = StrokeColor, StrokeWidth = StrokeWidth };
            foreach (var s in strokes)
            {
                if (s.Length == 1)
                    canvas.DrawLine(s[0].X - left, s[0].Y - top, s[0].X - left, s[0].Y - top, paint);
                for (int i = 1; i < s.Length; i++)
                    canvas.DrawLine(s[i - 1].X - left, s[i - 1].Y - top, s[i].X - left, s[i].Y - top, paint);
            }
            return bitmap;
        }
    }
}
