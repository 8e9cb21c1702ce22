/*
 * Binds the library's Java rating drawable, a LayerDrawable subclass, so managed code can create
 * one, read its tile ratio and set its star count. A managed subclass can also override those two
 * members. Managed calls reach Java through _members by name and JNI signature. Java calls into an
 * overriding subclass arrive through the static n_ methods, which the runtime finds from the
 * handler names in the Register attributes. Both directions end in the same virtual members, so an
 * override answers callers on either side.
 */
using System;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;
using Java.Interop;
using Java.Lang;
using Me.QuaviZo.MaterialRatingBarLib.Internal;
using static Android.Graphics.PorterDuff;

namespace Me.QuaviZo.MaterialRatingBarLib {
	// Metadata.xml XPath class reference: path="/api/package[@name='me.quavizo.android.materialratingbar']/class[@name='MaterialRatingDrawable']"
	[global::Android.Runtime.Register ("me/quavizo/android/materialratingbar/MaterialRatingDrawable", DoNotGenerateAcw=true)]
	public class MaterialRatingDrawable : global::Android.Graphics.Drawables.LayerDrawable {
		public virtual unsafe float TileRatio {
			// Metadata.xml XPath method reference: path="/api/package[@name='me.quavizo.android.materialratingbar']/class[@name='MaterialRatingDrawable']/method[@name='getTileRatio' and count(parameter)=0]"
			[Register ("getTileRatio", "()F", "GetGetTileRatioHandler")]
			get {
				const string __id = "getTileRatio.()F";
				// The ratio is read from the Java object on each access and never cached. Virtual
				// invocation lets the runtime pick Java dispatch by comparing this object's type
				// with ThresholdType.
				return _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='me.quavizo.android.materialratingbar']/class[@name='MaterialRatingDrawable']/method[@name='setStarCount' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setStarCount", "(I)V", "GetSetStarCount_IHandler")]
		public virtual unsafe void SetStarCount (int count)
		{
			// Signature (I)V: one int in, no result. The count goes to Java unchanged, with no
			// range check on the managed side.
			const string __id = "setStarCount.(I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (count);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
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

		internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("me/quavizo/android/materialratingbar/MaterialRatingDrawable", typeof (MaterialRatingDrawable));


		// This constructor is not called by managed code. You still need to call IDisposable.Dispose,
		// as this call exposes the same communication channel used by this object's constructors.
		protected MaterialRatingDrawable (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='me.quavizo.android.materialratingbar']/class[@name='MaterialRatingDrawable']/constructor[@name='MaterialRatingDrawable' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='boolean']]"
		[Register (".ctor", "(Landroid/content/Context;Z)V", "")]
		public unsafe MaterialRatingDrawable (global::Android.Content.Context context, bool fillBackgroundStars) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means the wrapper is already bound, so no Java object is created.
			if (Handle != IntPtr.Zero)
				return;

			// The arguments are packed in the order of the Java signature (Context, then boolean),
			// with a null context sent as a Java null. The same array serves both creation steps.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			__args [1] = new JniArgumentValue (fillBackgroundStars);
			global::Java.Interop.JniObjectReference _o = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Z)V", GetType (), __args);
			SetHandle (_o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Z)V", this, __args);
			// Keeps the context wrapper alive until the Java constructor has finished using its
			// handle.
			GC.KeepAlive (context);
		}

		/// <summary>
		/// Holds the delegate after its first creation, so the handler below returns the same
		/// instance every time and never rebuilds it.
		/// </summary>
		static Delegate cb_getTileRatio;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on TileRatio. The runtime calls it to get the delegate
		/// it registers for the Java method when a managed subclass overrides TileRatio.
		/// </summary>
		static Delegate GetGetTileRatioHandler ()
		{
			if (cb_getTileRatio == null)
				cb_getTileRatio = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetTileRatio);
			return cb_getTileRatio;
		}

		/// <summary>
		/// Entry point from Java. It finds the managed wrapper for the Java object without taking
		/// over the reference, which stays owned by Java, then reads the virtual TileRatio so that
		/// an override supplies the value.
		/// </summary>
		static float n_GetTileRatio (IntPtr jnienv, IntPtr native__this)
		{
			MaterialRatingDrawable __this = global::Java.Lang.Object.GetObject<MaterialRatingDrawable> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.TileRatio;
		}
#pragma warning restore 0169

		static Delegate cb_setStarCount_I;
#pragma warning disable 0169
		static Delegate GetSetStarCount_IHandler ()
		{
			if (cb_setStarCount_I == null)
				cb_setStarCount_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetStarCount_I);
			return cb_setStarCount_I;
		}

		/// <summary>
		/// Same route for setStarCount: the int arrives from Java unchanged and is forwarded to the
		/// virtual SetStarCount.
		/// </summary>
		static void n_SetStarCount_I (IntPtr jnienv, IntPtr native__this, int count)
		{
			MaterialRatingDrawable __this = global::Java.Lang.Object.GetObject<MaterialRatingDrawable> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetStarCount (count);
		}
#pragma warning restore 0169
	}
}
