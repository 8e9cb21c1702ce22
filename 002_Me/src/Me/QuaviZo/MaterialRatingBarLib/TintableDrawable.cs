/*
 * Describes a Java interface with three tint setters, taking a single color, a ColorStateList or a
 * PorterDuff mode. It also provides the invoker that calls them on any Java object implementing
 * the interface. The interface's Register attribute names that invoker, and the runtime uses it
 * whenever a Java object is known only as this interface. Each invoker keeps a global reference to
 * the wrapped object's concrete Java class and caches each method id against that class on its
 * first call. The static n_ handlers carry calls the other way, from Java into a managed
 * implementation of the interface.
 */
using System;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;
using Java.Lang;
using Boolean = Java.Lang.Boolean;
using Float = Java.Lang.Float;

namespace Me.QuaviZo.MaterialRatingBarLib {
	// Metadata.xml XPath interface reference: path="/api/package[@name='me.quavizo.android.materialratingbar']/interface[@name='TintableDrawable']"
	[Register ("me/quavizo/android/materialratingbar/TintableDrawable", "", "Me.QuaviZo.MaterialRatingBarLib.ITintableDrawableInvoker")]
	public interface ITintableDrawable : IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='me.quavizo.android.materialratingbar']/interface[@name='TintableDrawable']/method[@name='setTint' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setTint", "(I)V", "GetSetTint_IHandler:Me.QuaviZo.MaterialRatingBarLib.ITintableDrawableInvoker, MaterialRatingBar")]
		void SetTint (int tintColor);

		// Metadata.xml XPath method reference: path="/api/package[@name='me.quavizo.android.materialratingbar']/interface[@name='TintableDrawable']/method[@name='setTintList' and count(parameter)=1 and parameter[1][@type='android.content.res.ColorStateList']]"
		[Register ("setTintList", "(Landroid/content/res/ColorStateList;)V", "GetSetTintList_Landroid_content_res_ColorStateList_Handler:Me.QuaviZo.MaterialRatingBarLib.ITintableDrawableInvoker, MaterialRatingBar")]
		void SetTintList (Android.Content.Res.ColorStateList tint);

		// Metadata.xml XPath method reference: path="/api/package[@name='me.quavizo.android.materialratingbar']/interface[@name='TintableDrawable']/method[@name='setTintMode' and count(parameter)=1 and parameter[1][@type='android.graphics.PorterDuff.Mode']]"
		[Register ("setTintMode", "(Landroid/graphics/PorterDuff$Mode;)V", "GetSetTintMode_Landroid_graphics_PorterDuff_Mode_Handler:Me.QuaviZo.MaterialRatingBarLib.ITintableDrawableInvoker, MaterialRatingBar")]
		void SetTintMode (Android.Graphics.PorterDuff.Mode tintMode);

	}

	/// <summary>
	/// The runtime uses this type to wrap Java objects seen only as ITintableDrawable.
	/// DoNotGenerateAcw is set because the Java type already exists and needs no Java-side
	/// counterpart.
	/// </summary>
	[global::Android.Runtime.Register ("me/quavizo/android/materialratingbar/TintableDrawable", DoNotGenerateAcw=true)]
	internal class ITintableDrawableInvoker : global::Java.Lang.Object, ITintableDrawable {

		/// <summary>
		/// Global reference to the wrapped object's concrete Java class. It is created in the
		/// constructor and deleted in Dispose, and it differs from java_class_ref, which is the
		/// interface.
		/// </summary>
		private IntPtr class_ref;
		internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Java.Interop.JniPeerMembers ("me/quavizo/android/materialratingbar/TintableDrawable", typeof (ITintableDrawableInvoker));

		/// <summary>
		/// Handle of the interface class itself. Only Validate uses it, to check that an object
		/// implements the interface.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Returns the object's concrete class rather than the interface, so type checks made by
		/// the runtime compare against the real class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Turns a raw handle into an ITintableDrawable view. Transfer decides whether the returned
		/// wrapper owns that reference.
		/// </summary>
		public static ITintableDrawable GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<ITintableDrawable> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the constructor's base call, before the handle is adopted. An object that
		/// does not implement the interface is rejected with an InvalidCastException naming its
		/// actual Java class, and no wrapper is built for it.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "me.quavizo.android.materialratingbar.TintableDrawable"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The class reference is deleted only while it is set and is then zeroed, so a
			// repeated Dispose cannot delete it twice. The base call releases the object handle
			// afterwards.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ITintableDrawableInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that is valid only in the current JNI
			// frame. It is therefore promoted to a global reference, and only then is the local
			// one dropped.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_setTint_I;
#pragma warning disable 0169
		/// <summary>
		/// Delegate created on first request and cached in cb_setTint_I. The runtime registers it
		/// when a managed class implements SetTint.
		/// </summary>
		static Delegate GetSetTint_IHandler ()
		{
			if (cb_setTint_I == null)
				cb_setTint_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetTint_I);
			return cb_setTint_I;
		}

		/// <summary>
		/// Called from Java on an object implemented in managed code. It looks up the managed peer
		/// without taking over the reference and forwards the color unchanged.
		/// </summary>
		static void n_SetTint_I (IntPtr jnienv, IntPtr native__this, int tintColor)
		{
			global::Me.QuaviZo.MaterialRatingBarLib.ITintableDrawable __this = global::Java.Lang.Object.GetObject<global::Me.QuaviZo.MaterialRatingBarLib.ITintableDrawable> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetTint (tintColor);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method id for setTint, cached per instance. It stays zero until the first SetTint call
		/// and is tied to class_ref, the class it was looked up on.
		/// </summary>
		IntPtr id_setTint_I;
		public unsafe void SetTint (int tintColor)
		{
			if (id_setTint_I == IntPtr.Zero)
				id_setTint_I = JNIEnv.GetMethodID (class_ref, "setTint", "(I)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (tintColor);
			// JValue arguments and CallVoidMethod make a virtual Java call on the wrapped object
			// with the cached id.
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setTint_I, __args);
		}

		static Delegate cb_setTintList_Landroid_content_res_ColorStateList_;
#pragma warning disable 0169
		static Delegate GetSetTintList_Landroid_content_res_ColorStateList_Handler ()
		{
			if (cb_setTintList_Landroid_content_res_ColorStateList_ == null)
				cb_setTintList_Landroid_content_res_ColorStateList_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetTintList_Landroid_content_res_ColorStateList_);
			return cb_setTintList_Landroid_content_res_ColorStateList_;
		}

		static void n_SetTintList_Landroid_content_res_ColorStateList_ (IntPtr jnienv, IntPtr native__this, IntPtr native_tint)
		{
			global::Me.QuaviZo.MaterialRatingBarLib.ITintableDrawable __this = global::Java.Lang.Object.GetObject<global::Me.QuaviZo.MaterialRatingBarLib.ITintableDrawable> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The ColorStateList handle is wrapped without taking ownership, because the reference
			// belongs to the Java caller.
			global::Android.Content.Res.ColorStateList tint = global::Java.Lang.Object.GetObject<Android.Content.Res.ColorStateList> (native_tint, JniHandleOwnership.DoNotTransfer);
			__this.SetTintList (tint);
		}
#pragma warning restore 0169

		IntPtr id_setTintList_Landroid_content_res_ColorStateList_;
		public unsafe void SetTintList (Android.Content.Res.ColorStateList tint)
		{
			if (id_setTintList_Landroid_content_res_ColorStateList_ == IntPtr.Zero)
				id_setTintList_Landroid_content_res_ColorStateList_ = JNIEnv.GetMethodID (class_ref, "setTintList", "(Landroid/content/res/ColorStateList;)V");
			JValue* __args = stackalloc JValue [1];
			// A null list is sent to Java as a null reference.
			__args [0] = new JValue ((tint == null) ? IntPtr.Zero : ((global::Java.Lang.Object) tint).Handle);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setTintList_Landroid_content_res_ColorStateList_, __args);
		}

		static Delegate cb_setTintMode_Landroid_graphics_PorterDuff_Mode_;
#pragma warning disable 0169
		static Delegate GetSetTintMode_Landroid_graphics_PorterDuff_Mode_Handler ()
		{
			if (cb_setTintMode_Landroid_graphics_PorterDuff_Mode_ == null)
				cb_setTintMode_Landroid_graphics_PorterDuff_Mode_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetTintMode_Landroid_graphics_PorterDuff_Mode_);
			return cb_setTintMode_Landroid_graphics_PorterDuff_Mode_;
		}

		static void n_SetTintMode_Landroid_graphics_PorterDuff_Mode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_tintMode)
		{
			global::Me.QuaviZo.MaterialRatingBarLib.ITintableDrawable __this = global::Java.Lang.Object.GetObject<global::Me.QuaviZo.MaterialRatingBarLib.ITintableDrawable> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The mode handle is wrapped without ownership before it is passed to the managed
			// SetTintMode.
			global::Android.Graphics.PorterDuff.Mode tintMode = global::Java.Lang.Object.GetObject<Android.Graphics.PorterDuff.Mode> (native_tintMode, JniHandleOwnership.DoNotTransfer);
			__this.SetTintMode (tintMode);
		}
#pragma warning restore 0169

		IntPtr id_setTintMode_Landroid_graphics_PorterDuff_Mode_;
		public unsafe void SetTintMode (Android.Graphics.PorterDuff.Mode tintMode)
		{
			if (id_setTintMode_Landroid_graphics_PorterDuff_Mode_ == IntPtr.Zero)
				id_setTintMode_Landroid_graphics_PorterDuff_Mode_ = JNIEnv.GetMethodID (class_ref, "setTintMode", "(Landroid/graphics/PorterDuff$Mode;)V");
			JValue* __args = stackalloc JValue [1];
			// A null mode is sent to Java as a null reference.
			__args [0] = new JValue ((tintMode == null) ? IntPtr.Zero : ((global::Java.Lang.Object) tintMode).Handle);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_setTintMode_Landroid_graphics_PorterDuff_Mode_, __args);
		}

	}

}
