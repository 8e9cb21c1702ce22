/*
 * Adapts three plain delegates to the ITintableDrawable interface, forwarding each setter's
 * argument to its matching delegate. Deriving from Java.Lang.Object lets the instance be passed
 * where a Java object is expected.
 */
using System;
using Android.Content.Res;
using Android.Graphics;
using Java.Lang;

namespace Me.QuaviZo.MaterialRatingBarLib
{
	public sealed class TintableDrawableCallback : Java.Lang.Object, ITintableDrawable
	{
		/// <summary>
		/// Any delegate may be null, which makes the matching setter a no-op instead of throwing.
		/// </summary>
		public TintableDrawableCallback(Action<int> setTintAction, Action<ColorStateList> setTintListAction, Action<PorterDuff.Mode> setTintModeAction)
		{
			_setTintAction = setTintAction;
			_setTintListAction = setTintListAction;
			_setTintModeAction = setTintModeAction;
		}

		public void SetTint(int tintColor) => _setTintAction?.Invoke(tintColor);

		public void SetTintList(ColorStateList tint) => _setTintListAction?.Invoke(tint);

		public void SetTintMode(PorterDuff.Mode tintMode) => _setTintModeAction?.Invoke(tintMode);

		readonly Action<int> _setTintAction;
		readonly Action<ColorStateList> _setTintListAction;
		readonly Action<PorterDuff.Mode> _setTintModeAction;
	}
}
