// Stands in for Info.Hoang8f.Android.Segmented (SegmentedGroup): a radio group drawn as segments.
using Android.Content;
using Android.Util;
using Android.Widget;

namespace Info.Hoang8f.Android.Segmented
{
    public class SegmentedGroup : RadioGroup
    {
        public SegmentedGroup(Context context) : base(context) { }
        public SegmentedGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }

        // Redraws the segment borders; nothing is drawn on the stand-in.
        public void UpdateBackground() { }
    }
}
