/*
 * Gives managed code two Java helper classes that expose only static methods. The first converts
 * an integer tint-mode value into a PorterDuff mode and takes a fallback mode. The second reads a
 * color or a float from a theme attribute through a context. Each wrapper packs its arguments into
 * a stack-allocated JNI argument array and invokes the static method through its class's _members
 * cache. That method is found by the string name.signature, and the Java result is converted back.
 * ThemeUtils has no public constructor, so managed code reaches it only through its static
 * methods.
 */
using System;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;
using Java.Interop;
using Java.Lang;
using Boolean = Java.Lang.Boolean;
using static Android.Graphics.PorterDuff;
using Float = Java.Lang.Float;
using Object = Java.Lang.Object;
using String = Java.Lang.String;

namespace Me.QuaviZo.MaterialRatingBarLib.Internal {
	// Metadata.xml XPath class reference: path="/api/package[@name='me.quavizo.android.materialratingbar.internal']/class[@name='DrawableCompat']"
	[global::Android.Runtime.Register ("me/quavizo/android/materialratingbar/internal/DrawableCompat", DoNotGenerateAcw=true)]
	public class DrawableCompat : global::Java.Lang.Object {
		// Metadata.xml XPath method reference: path="/api/package[@name='me.quavizo.android.materialratingbar.internal']/class[@name='DrawableCompat']/method[@name='parseTintMode' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='android.graphics.PorterDuff.Mode']]"
		[Register ("parseTintMode", "(ILandroid/graphics/PorterDuff$Mode;)Landroid/graphics/PorterDuff$Mode;", "")]
		public static unsafe global::Android.Graphics.PorterDuff.Mode ParseTintMode (int value, global::Android.Graphics.PorterDuff.Mode defaultMode)
		{
			// The id joins the Java method name, a dot and the JNI signature: an int and a
			// PorterDuff.Mode in, a PorterDuff.Mode out. Both parts must match the Java
			// declaration exactly, or the lookup fails when the method is called.
			const string __id = "parseTintMode.(ILandroid/graphics/PorterDuff$Mode;)Landroid/graphics/PorterDuff$Mode;";

				// The two-slot argument array lives on the stack and exists only for this call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (value);
				// A null defaultMode is sent to Java as a null reference (zero handle) instead of
				// failing on the managed side.
				__args [1] = new JniArgumentValue ((defaultMode == null) ? IntPtr.Zero : ((global::Java.Lang.Object) defaultMode).Handle);
				// The method returns a local reference, which GetObject takes over with
				// TransferLocalRef. The managed Mode wrapper then owns and later releases it.
				global::Android.Graphics.PorterDuff.Mode __retval = global::Java.Lang.Object.GetObject<global::Android.Graphics.PorterDuff.Mode> (_members.StaticMethods.InvokeObjectMethod (__id, __args).Handle, JniHandleOwnership.TransferLocalRef);
				// Keeps defaultMode reachable until the Java call has returned, so a collection
				// cannot release its handle while Java is still using it.
				GC.KeepAlive (defaultMode);
				return __retval;
		}

		internal  static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Lookup cache for the DrawableCompat Java class, used by the static call above and by the
		/// constructor below.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("me/quavizo/android/materialratingbar/internal/DrawableCompat", typeof (DrawableCompat));


		// This constructor is not called by managed code. You still need to call IDisposable.Dispose,
		// as this call exposes the same communication channel used by this object's constructors.
		protected DrawableCompat (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='me.quavizo.android.materialratingbar.internal']/class[@name='DrawableCompat']/constructor[@name='DrawableCompat' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe DrawableCompat () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If the handle is already set, a Java object exists for this wrapper and construction
			// stops here.
			if (Handle != IntPtr.Zero)
				return;

			// The local reference from StartCreateInstance becomes this wrapper's handle before
			// the Java constructor runs in FinishCreateInstance.
			global::Java.Interop.JniObjectReference _o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (_o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='me.quavizo.android.materialratingbar.internal']/class[@name='ThemeUtils']"
	[global::Android.Runtime.Register ("me/quavizo/android/materialratingbar/internal/ThemeUtils", DoNotGenerateAcw=true)]
	public class ThemeUtils : global::Java.Lang.Object {
		// Metadata.xml XPath method reference: path="/api/package[@name='me.quavizo.android.materialratingbar.internal']/class[@name='ThemeUtils']/method[@name='getColorFromAttrRes' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='android.content.Context']]"
		[Register ("getColorFromAttrRes", "(ILandroid/content/Context;)I", "")]
		public static unsafe int GetColorFromAttrRes (int attrRes, global::Android.Content.Context context)
		{
			// Signature (ILandroid/content/Context;)I: an attribute id and a Context go in, and an
			// int color comes out. The color is returned as a plain value, with no wrapper object
			// to own.
			const string __id = "getColorFromAttrRes.(ILandroid/content/Context;)I";

				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (attrRes);
				// A null context is passed to Java as a null reference, and whatever happens next
				// is decided by the Java method.
				__args [1] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				var __rm = _members.StaticMethods.InvokeInt32Method (__id, __args);
				// Keeps the context wrapper alive across the call so its handle stays valid until
				// Java returns.
				GC.KeepAlive (context);
				return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='me.quavizo.android.materialratingbar.internal']/class[@name='ThemeUtils']/method[@name='getFloatFromAttrRes' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='android.content.Context']]"
		[Register ("getFloatFromAttrRes", "(ILandroid/content/Context;)F", "")]
		public static unsafe float GetFloatFromAttrRes (int attrRes, global::Android.Content.Context context)
		{
			// Same call shape as GetColorFromAttrRes, but the F return in the signature requires
			// InvokeSingleMethod, which yields a C# float.
			const string __id = "getFloatFromAttrRes.(ILandroid/content/Context;)F";

				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (attrRes);
				__args [1] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				var __rm = _members.StaticMethods.InvokeSingleMethod (__id, __args);
				GC.KeepAlive (context);
				return __rm;
		}

		internal  static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Returns the handle of the ThemeUtils Java class that the runtime checks instances
		/// against.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Lookup cache for the ThemeUtils Java class; its name must match the Register attribute
		/// above the class.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("me/quavizo/android/materialratingbar/internal/ThemeUtils", typeof (ThemeUtils));


		// This constructor is not called by managed code. You still need to call IDisposable.Dispose,
		// as this call exposes the same communication channel used by this object's constructors.
		protected ThemeUtils (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
