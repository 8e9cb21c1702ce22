/*
 * Exposes the rating-bar library's Java build-configuration class to managed code as compile-time
 * constants plus the peer plumbing every bound class carries. Reading a constant never touches
 * Java, because C# copies const values into the calling code. Only constructing an instance
 * reaches Java, and it does so through the shared _members table, which resolves the class by its
 * registered name.
 */
using System;
using Android.Runtime;

namespace Me.QuaviZo.MaterialRatingBarLib {

	// Metadata.xml XPath class reference: path="/api/package[@name='me.quavizo.android.materialratingbar']/class[@name='BuildConfig']"
	[global::Android.Runtime.Register ("me/quavizo/android/materialratingbar/BuildConfig", DoNotGenerateAcw=true)]
	public sealed class BuildConfig : global::Java.Lang.Object {
		// The following are fields from: me.quavizo.android.materialratingbar.BuildConfig

		// Metadata.xml XPath field reference: path="/api/package[@name='me.quavizo.android.materialratingbar']/class[@name='BuildConfig']/field[@name='DEBUG']"
		[Register ("DEBUG")]
		public const bool Debug = false;

		// Metadata.xml XPath field reference: path="/api/package[@name='me.quavizo.android.materialratingbar']/class[@name='BuildConfig']/field[@name='APPLICATION_ID']"
		[Register ("APPLICATION_ID")]
		public const string ApplicationId = "me.quavizo.android.materialratingbar";

		// Metadata.xml XPath field reference: path="/api/package[@name='me.quavizo.android.materialratingbar']/class[@name='BuildConfig']/field[@name='BUILD_TYPE']"
		[Register ("BUILD_TYPE")]
		public const string BuildType = "release";

		// Metadata.xml XPath field reference: path="/api/package[@name='me.quavizo.android.materialratingbar']/class[@name='BuildConfig']/field[@name='FLAVOR']"
		[Register ("FLAVOR")]
		public const string Flavor = "";

		// Metadata.xml XPath field reference: path="/api/package[@name='me.quavizo.android.materialratingbar']/class[@name='BuildConfig']/field[@name='VERSION_CODE']"
		[Register ("VERSION_CODE")]
		public const int VersionCode = 8;

		// Metadata.xml XPath field reference: path="/api/package[@name='me.quavizo.android.materialratingbar']/class[@name='BuildConfig']/field[@name='VERSION_NAME']"
		[Register ("VERSION_NAME")]
		public const string VersionName = "1.3.1";
		/// <summary>
		/// Raw JNI handle of the Java class, obtained from the class reference that _members
		/// resolves. The new modifier hides the member of the same name on Java.Lang.Object.
		/// </summary>
		internal  static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType give the runtime the Java class and managed type this
		/// wrapper was bound for, so it can tell a plain instance from a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Per-class cache of JNI class and method lookups, keyed by the Java class name, which
		/// must match the Register attribute on the class.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("me/quavizo/android/materialratingbar/BuildConfig", typeof (BuildConfig));


		internal BuildConfig (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='me.quavizo.android.materialratingbar']/class[@name='BuildConfig']/constructor[@name='BuildConfig' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe BuildConfig () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means this wrapper is already bound to a Java object, so no second
			// object is created.
			if (Handle != IntPtr.Zero)
				return;

			// Creation takes three steps: allocate the Java object for this wrapper's runtime
			// type, adopt its local reference as the handle (TransferLocalRef hands ownership to
			// the wrapper), then run the no-argument Java constructor.
			global::Java.Interop.JniObjectReference _o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (_o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}
	}
}
