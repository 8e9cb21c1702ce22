/*
 * Exposes a Java rating bar widget, derived from Android's RatingBar, to C# over JNI. Constructors
 * create the Java peer, and each property forwards to a Java getter or setter identified by its
 * method signature string. Calls also flow from Java into C# through the static n_ callbacks,
 * which Java reaches via the connector methods named in the Register attributes; each connector
 * builds its delegate once and caches it in a static field. Rating changes reach C# through
 * IOnRatingChangeListener, which a lambda adapter, the implementor behind the RatingChange event,
 * or the invoker for Java-created listeners can supply.
 */
using Android.Runtime;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Widget;
using Java.Interop;
using Java.Lang;
using System;
using Me.QuaviZo.MaterialRatingBarLib;

namespace Me.QuaviZo.MaterialRatingBarLib
{
    /// <summary>
    /// The Register attribute ties this managed type to the Java class path shown. DoNotGenerateAcw
    /// tells the build not to emit a Java callable wrapper for it, because the Java class already
    /// exists.
    /// </summary>
    [Register("me/quavizo/android/materialratingbar/MaterialRatingBar", DoNotGenerateAcw = true)]
    public class MaterialRatingBar : Android.Widget.RatingBar
    {
        /// <summary>
        /// Adapts a plain C# delegate to the listener interface, so callers can pass a lambda to
        /// the OnRatingChangeListener property instead of writing a Java.Lang.Object subclass.
        /// Deriving from Java.Lang.Object gives it a Java peer, which is what lets the setter pass
        /// its Handle to Java.
        /// </summary>
        public sealed class RatingChangeListener : Java.Lang.Object, IOnRatingChangeListener
        {
            /// <summary>
            /// May be null. OnRatingChanged checks for that and then does nothing, so a null action
            /// produces a listener that silently ignores every change.
            /// </summary>
            readonly Action<MaterialRatingBar, float> _actionOnRatingChanged;

            public RatingChangeListener(Action<MaterialRatingBar, float> actionOnRatingChanged)
            {
                _actionOnRatingChanged = actionOnRatingChanged;
            }

            /// <summary>
            /// Called with the bar that changed and its new rating. It forwards both arguments
            /// unchanged to the stored action.
            /// </summary>
            public void OnRatingChanged(MaterialRatingBar ratingBar, float rating)
            {
                if (_actionOnRatingChanged!=null)
                {
                    _actionOnRatingChanged(ratingBar, rating);
                }
            }
        }

        /// <summary>
        /// Wraps a listener object that was created on the Java side, so C# code can hold it as an
        /// IOnRatingChangeListener and call onRatingChanged on it. The interface's Register
        /// attribute names this type as its invoker, which is how the runtime knows to pick it.
        /// </summary>
        [Register("me/quavizo/android/materialratingbar/MaterialRatingBar$OnRatingChangeListener", DoNotGenerateAcw = true)]
        internal class IOnRatingChangeListenerInvoker : Java.Lang.Object, IOnRatingChangeListener
        {
            /// <summary>
            /// Returns the managed wrapper for a JNI handle. The transfer value decides whether the
            /// wrapper takes over the reference (TransferLocalRef) or leaves it with the caller
            /// (DoNotTransfer).
            /// </summary>
            public static IOnRatingChangeListener GetObject(IntPtr handle, JniHandleOwnership transfer)
            {
                return Java.Lang.Object.GetObject<IOnRatingChangeListener>(handle, transfer);
            }

            /// <summary>
            /// Runs before the base constructor stores the handle, so a Java object that does not
            /// implement the listener interface is rejected with InvalidCastException and never
            /// wrapped. The message names both the object's actual Java class and the expected
            /// interface.
            /// </summary>
            static IntPtr Validate(IntPtr handle)
            {
                if (!JNIEnv.IsInstanceOf(handle, java_class_ref))
                    throw new InvalidCastException(string.Format("Unable to convert instance of type '{0}' to type '{1}'.",
                            JNIEnv.GetClassNameFromInstance(handle), "me.quavizo.android.materialratingbar.MaterialRatingBar.OnRatingChangeListener"));
                return handle;
            }

            /// <summary>
            /// Releases the global class reference taken in the constructor before base disposal.
            /// Zeroing the field afterwards makes a second Dispose call skip DeleteGlobalRef, so
            /// the same reference is never deleted twice.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if(this.class_ref != IntPtr.Zero)
                {
                    JNIEnv.DeleteGlobalRef(this.class_ref);
                }
                    

                this.class_ref = IntPtr.Zero;
                base.Dispose(disposing);
            }

            /// <summary>
            /// Global reference to the wrapped object's concrete Java class, not the interface.
            /// OnRatingChanged resolves its method ID against this class, and Dispose deletes it.
            /// </summary>
            IntPtr class_ref;
            /// <summary>
            /// Handle of the interface class itself. Validate uses it for the instanceof check.
            /// </summary>
            static IntPtr java_class_ref => _members.JniPeerType.PeerReference.Handle;

            public override JniPeerMembers JniPeerMembers => _members;
            /// <summary>
            /// Reports the wrapped object's own class, so the runtime compares calls against the
            /// concrete Java type rather than the interface.
            /// </summary>
            protected override IntPtr ThresholdClass => class_ref;
            protected override Type ThresholdType => _members.ManagedPeerType;
            
            /// <summary>
            /// Binds the JNI name of the nested Java interface, written with a $ separator, to this
            /// invoker type. JniPeerMembers and the threshold properties read from it.
            /// </summary>
            internal static readonly JniPeerMembers _members = new JniPeerMembers("me/quavizo/android/materialratingbar/MaterialRatingBar$OnRatingChangeListener", typeof(IOnRatingChangeListenerInvoker));

            /// <summary>
            /// Validate runs inside the base-call argument, so an invalid handle throws before any
            /// state is set.
            /// </summary>
            public IOnRatingChangeListenerInvoker(IntPtr handle, JniHandleOwnership transfer) : base(Validate(handle), transfer)
            {
                // GetObjectClass returns a local reference, which only lives until the current
                // native frame returns. Promoting it to a global reference keeps it usable in
                // later calls on other frames. The local reference is deleted at once so repeated
                // construction does not fill the local reference table.
                var c = JNIEnv.GetObjectClass(Handle);
                this.class_ref = JNIEnv.NewGlobalRef(c);
                JNIEnv.DeleteLocalRef(c);
            }

            /// <summary>
            /// Caches the delegate for the Java-to-C# callback. It is created at most once, and the
            /// static field keeps it reachable for as long as the native side may call it.
            /// </summary>
            static Delegate cb_onRatingChanged_Lme_quavizo_android_materialratingbar_MaterialRatingBar_F;

            /// <summary>
            /// Connector named in the interface method's Register attribute. The runtime calls it
            /// when registering native methods for a managed implementation of the listener, and it
            /// lazily creates the wrapped delegate around n_OnRatingChanged.
            /// JNINativeWrapper.CreateDelegate wraps the target so that managed exceptions are
            /// handled before control returns to native code.
            /// </summary>
            static Delegate GetOnRatingChanged_Lme_quavizo_android_materialratingbar_MaterialRatingBar_FHandler()
            {
                if (cb_onRatingChanged_Lme_quavizo_android_materialratingbar_MaterialRatingBar_F == null)
                    cb_onRatingChanged_Lme_quavizo_android_materialratingbar_MaterialRatingBar_F = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr, float>)n_OnRatingChanged_Lme_quavizo_android_materialratingbar_MaterialRatingBar_F);
                return cb_onRatingChanged_Lme_quavizo_android_materialratingbar_MaterialRatingBar_F;
            }

            /// <summary>
            /// Entry point from Java when onRatingChanged is invoked on a Java object whose
            /// implementation is managed. It maps the receiver handle and the bar handle back to
            /// their managed wrappers and dispatches through the interface. DoNotTransfer is used
            /// because Java still owns both references for the length of the call.
            /// </summary>
            static void n_OnRatingChanged_Lme_quavizo_android_materialratingbar_MaterialRatingBar_F(IntPtr jnienv, IntPtr native__this, IntPtr native_ratingBar, float rating)
            {
                var __this = Java.Lang.Object.GetObject<Me.QuaviZo.MaterialRatingBarLib.MaterialRatingBar.IOnRatingChangeListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                var ratingBar = Java.Lang.Object.GetObject<Me.QuaviZo.MaterialRatingBarLib.MaterialRatingBar>(native_ratingBar, JniHandleOwnership.DoNotTransfer);
                __this.OnRatingChanged(ratingBar, rating);
            }

            /// <summary>
            /// Method ID cache. It is per instance, because it is resolved against this instance's
            /// class_ref. The lookup happens on the first call only.
            /// </summary>
            IntPtr id_onRatingChanged_Lme_quavizo_android_materialratingbar_MaterialRatingBar_F;
            /// <summary>
            /// Calls the Java implementation from C#. It builds a two-slot JNI argument array on
            /// the stack (the bar object and the float) and invokes the void method on the wrapped
            /// handle.
            /// </summary>
            public unsafe void OnRatingChanged(Me.QuaviZo.MaterialRatingBarLib.MaterialRatingBar ratingBar, float rating)
            {
                if (id_onRatingChanged_Lme_quavizo_android_materialratingbar_MaterialRatingBar_F == IntPtr.Zero)
                    id_onRatingChanged_Lme_quavizo_android_materialratingbar_MaterialRatingBar_F = JNIEnv.GetMethodID(class_ref, "onRatingChanged", "(Lme/quavizo/android/materialratingbar/MaterialRatingBar;F)V");
                JValue* __args = stackalloc JValue[2];
                // A null bar is passed as a zero handle, which Java receives as null.
                __args[0] = new JValue(ratingBar == null ? IntPtr.Zero : ((Java.Lang.Object)ratingBar).Handle);
                __args[1] = new JValue(rating);
                JNIEnv.CallVoidMethod(Handle, id_onRatingChanged_Lme_quavizo_android_materialratingbar_MaterialRatingBar_F, __args);
            }

        }

        /// <summary>
        /// Immutable payload for the RatingChange event, carrying the bar that changed and its new
        /// rating as passed by Java.
        /// </summary>
        public class RatingChangeEventArgs : EventArgs
        {
            MaterialRatingBar ratingBar;
            float rating;
            public RatingChangeEventArgs(MaterialRatingBar ratingBar, float rating)
            {
                this.ratingBar = ratingBar;
                this.rating = rating;
            }


            public MaterialRatingBar RatingBar
            {
                get { return this.ratingBar; }
            }

            public float Rating
            {
                get { return this.rating; }
            }
        }

        /// <summary>
        /// Java-visible listener that backs the RatingChange C# event. The mono/ Java class path
        /// names its callable wrapper, whose onRatingChanged routes into the managed
        /// OnRatingChanged below.
        /// </summary>
        [Register("mono/me/quavizo/android/materialratingbar/MaterialRatingBar_OnRatingChangeListenerImplementor")]
        internal sealed class IOnRatingChangeListenerImplementor : Java.Lang.Object, IOnRatingChangeListener
        {
            /// <summary>
            /// The object reported as the event sender. __CreateIOnRatingChangeListenerImplementor
            /// passes the owning MaterialRatingBar.
            /// </summary>
            object sender;

            /// <summary>
            /// Multicast handler list that the event's add and remove accessors combine into or out
            /// of. It is public so EventHelper's lambdas can modify it.
            /// </summary>
            public EventHandler<RatingChangeEventArgs> Handler;

            /// <summary>
            /// Creates the Java peer first by calling its no-argument constructor in two steps:
            /// StartCreateInstance allocates the object and hands the local reference to the
            /// wrapper, and FinishCreateInstance then runs the Java constructor on that handle.
            /// </summary>
            public IOnRatingChangeListenerImplementor(object sender)
                : base(
                    JNIEnv.StartCreateInstance("mono/me/quavizo/android/materialratingbar/MaterialRatingBar_OnRatingChangeListenerImplementor", "()V"),
                    JniHandleOwnership.TransferLocalRef)
            {
                JNIEnv.FinishCreateInstance(Handle, "()V");
                this.sender = sender;
            }

            public void OnRatingChanged(Me.QuaviZo.MaterialRatingBarLib.MaterialRatingBar ratingBar, float rating)
            {
                // Copies the delegate to a local first, so that a handler removed on another
                // thread between the null check and the call cannot cause a null invocation. With
                // no handlers attached, the change is dropped.
                EventHandler<RatingChangeEventArgs> h = Handler;
                if (h != null)
                    h(sender, new RatingChangeEventArgs(ratingBar, rating));
            }

            /// <summary>
            /// EventHelper calls this after each removal. A true result means the last handler is
            /// gone, and the remove accessor then clears the Java listener.
            /// </summary>
            internal static bool __IsEmpty (IOnRatingChangeListenerImplementor value)
            {
                return value.Handler == null;
            }
        }

        /// <summary>
        /// Holds the event's implementor only weakly, so this bar does not by itself keep the
        /// implementor alive. Add reuses the implementor while the reference still resolves;
        /// otherwise it creates a new one.
        /// </summary>
        WeakReference weak_implementor___SetOnRatingChangeListener;

        /// <summary>
        /// Event view of the listener property. The first add creates an implementor and installs
        /// it via the OnRatingChangeListener setter. Later adds only append to its Handler.
        /// </summary>
        public event EventHandler<RatingChangeEventArgs> RatingChange
        {
            add
            {
                Java.Interop.EventHelper.AddEventHandler<MaterialRatingBar.IOnRatingChangeListener, MaterialRatingBar.IOnRatingChangeListenerImplementor>(
                        ref weak_implementor___SetOnRatingChangeListener,
                        __CreateIOnRatingChangeListenerImplementor,
                        __v => OnRatingChangeListener = __v,
                        __h => __h.Handler += value);
            }

            remove
            {
                // Removes the handler from the live implementor. Once __IsEmpty reports no
                // handlers left, it sets the Java listener to null, so Java stops calling back
                // into an empty implementor.
                Java.Interop.EventHelper.RemoveEventHandler<MaterialRatingBar.IOnRatingChangeListener, MaterialRatingBar.IOnRatingChangeListenerImplementor>(
                        ref weak_implementor___SetOnRatingChangeListener,
                        MaterialRatingBar.IOnRatingChangeListenerImplementor.__IsEmpty,
                        __v => OnRatingChangeListener = null,
                        __h => __h.Handler -= value);
            }
        }

        /// <summary>
        /// Factory used by EventHelper on the first subscription. Passing this makes the bar the
        /// sender seen by every RatingChange handler.
        /// </summary>
        MaterialRatingBar.IOnRatingChangeListenerImplementor __CreateIOnRatingChangeListenerImplementor()
        {
            return new MaterialRatingBar.IOnRatingChangeListenerImplementor(this);
        }

        /// <summary>
        /// Peer member table for the Java class. Every constructor and property below resolves its
        /// Java method through it by the signature strings. XAPeerMembers is the Android runtime's
        /// variant of JniPeerMembers.
        /// </summary>
        internal static readonly JniPeerMembers _members = new Android.Runtime.XAPeerMembers("me/quavizo/android/materialratingbar/MaterialRatingBar", typeof(MaterialRatingBar));
        /// <summary>
        /// Global handle of the Java class. It comes from the shared member table, so it is not
        /// owned or released per instance.
        /// </summary>
        internal static IntPtr class_ref
        {
            get
            {
                return MaterialRatingBar._members.JniPeerType.PeerReference.Handle;
            }
        }

        public override JniPeerMembers JniPeerMembers
        {
            get
            {
                return MaterialRatingBar._members;
            }
        }

        /// <summary>
        /// The runtime compares calls against this class and ThresholdType to tell whether a
        /// managed subclass is the one calling, which affects whether methods are dispatched
        /// virtually.
        /// </summary>
        protected override IntPtr ThresholdClass
        {
            get
            {
                return MaterialRatingBar._members.JniPeerType.PeerReference.Handle;
            }
        }

        protected override Type ThresholdType
        {
            get
            {
                return MaterialRatingBar._members.ManagedPeerType;
            }
        }

        /// <summary>
        /// Used when the runtime wraps a Java object that already exists. No new Java instance is
        /// created, and the transfer value decides who releases the incoming reference.
        /// </summary>
        protected MaterialRatingBar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// The base is called with a zero handle so that no Java object exists yet. The body then
        /// creates one, matching the Java constructor that takes only a Context.
        /// </summary>
        [Register(".ctor", "(Landroid/content/Context;)V", "")]
        public MaterialRatingBar(Android.Content.Context context) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // The handle is non-zero only if the runtime assigned one before this body ran. In
            // that case a Java object already exists, and creating a second one would orphan it.
            if (Handle != IntPtr.Zero)
                return;

            unsafe
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                // A null context is passed as a zero handle, so Java receives null instead of the
                // managed code throwing.
                __args[0] = new JniArgumentValue((context == null) ? IntPtr.Zero : ((Java.Lang.Object)context).Handle);
                // Passes the runtime type rather than MaterialRatingBar. When a managed subclass
                // is being constructed, the Java object created then matches that subclass.
                var __r = _members.InstanceMethods.StartCreateInstance("(Landroid/content/Context;)V", ((object)this).GetType(), __args);
                // The handle is stored before FinishCreateInstance runs the Java constructor, so
                // that any callbacks the Java constructor makes into managed code find this
                // wrapper already bound.
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("(Landroid/content/Context;)V", this, __args);
                // Keeps the managed context wrapper from being collected, and its Java reference
                // from being released, until the Java constructor has returned.
                GC.KeepAlive(context);
            }
        }

        /// <summary>
        /// Inflation-style constructor. Here attrs carries attribute values for the Java
        /// constructor. Creation follows the same two-step pattern and guard as the one-argument
        /// constructor.
        /// </summary>
        [Register(".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
        public MaterialRatingBar(Android.Content.Context context, Android.Util.IAttributeSet attrs) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            unsafe
            {
                // Two slots, in the order required by the signature (Context, then AttributeSet).
                // Reordering them would break the match with the signature string.
                JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                __args[0] = new JniArgumentValue((context == null) ? IntPtr.Zero : ((Java.Lang.Object)context).Handle);
                __args[1] = new JniArgumentValue((attrs == null) ? IntPtr.Zero : ((Java.Lang.Object)attrs).Handle);
                var __r = _members.InstanceMethods.StartCreateInstance("(Landroid/content/Context;Landroid/util/AttributeSet;)V", ((object)this).GetType(), __args);
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("(Landroid/content/Context;Landroid/util/AttributeSet;)V", this, __args);
                GC.KeepAlive(context);
                GC.KeepAlive(attrs);
            }
        }

        /// <summary>
        /// Adds a default style attribute, passed as a raw int resource attribute ID. The int needs
        /// no KeepAlive, which is why only context and attrs are kept alive.
        /// </summary>
        [Register(".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;I)V", "")]
        public MaterialRatingBar(Android.Content.Context context, Android.Util.IAttributeSet attrs, int defStyleAttr) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            unsafe
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[3];
                __args[0] = new JniArgumentValue((context == null) ? IntPtr.Zero : ((Java.Lang.Object)context).Handle);
                __args[1] = new JniArgumentValue((attrs == null) ? IntPtr.Zero : ((Java.Lang.Object)attrs).Handle);
                __args[2] = new JniArgumentValue(defStyleAttr);
                var __r = _members.InstanceMethods.StartCreateInstance("(Landroid/content/Context;Landroid/util/AttributeSet;I)V", ((object)this).GetType(), __args);
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("(Landroid/content/Context;Landroid/util/AttributeSet;I)V", this, __args);
                GC.KeepAlive(context);
                GC.KeepAlive(attrs);
            }
        }

        /// <summary>
        /// Callback delegate cache for the listener getter. Like the other cb_ fields, it is filled
        /// once by its connector and then reused.
        /// </summary>
        static Delegate cb_getOnRatingChangeListener;

        /// <summary>
        /// Connector for getOnRatingChangeListener. Java uses it when a managed subclass overrides
        /// the getter, so that Java calls reach the override.
        /// </summary>
        static Delegate GetGetOnRatingChangeListenerHandler()
        {
            if (cb_getOnRatingChangeListener == null)
                cb_getOnRatingChangeListener = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetOnRatingChangeListener);
            return cb_getOnRatingChangeListener;
        }

        /// <summary>
        /// Reads the managed property, which may be overridden, and returns a new local JNI
        /// reference for Java to own. A null result becomes a zero handle.
        /// </summary>
        static IntPtr n_GetOnRatingChangeListener(IntPtr jnienv, IntPtr native__this)
        {
            return JNIEnv.ToLocalJniHandle(Java.Lang.Object.GetObject<MaterialRatingBar>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).OnRatingChangeListener);
        }

        static Delegate cb_setOnRatingChangeListener_Lme_quavizo_android_materialratingbar_MaterialRatingBar_OnRatingChangeListener_;

        static Delegate GetSetOnRatingChangeListener_Lme_quavizo_android_materialratingbar_MaterialRatingBar_OnRatingChangeListener_Handler()
        {
            if (cb_setOnRatingChangeListener_Lme_quavizo_android_materialratingbar_MaterialRatingBar_OnRatingChangeListener_ == null)
                cb_setOnRatingChangeListener_Lme_quavizo_android_materialratingbar_MaterialRatingBar_OnRatingChangeListener_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetOnRatingChangeListener_Lme_quavizo_android_materialratingbar_MaterialRatingBar_OnRatingChangeListener_);
            return cb_setOnRatingChangeListener_Lme_quavizo_android_materialratingbar_MaterialRatingBar_OnRatingChangeListener_;
        }

        /// <summary>
        /// Java-to-managed path for the setter. The incoming listener handle is wrapped, or if it
        /// is a Java-created object it goes through the invoker, and is then assigned through the
        /// possibly overridden managed property.
        /// </summary>
        static void n_SetOnRatingChangeListener_Lme_quavizo_android_materialratingbar_MaterialRatingBar_OnRatingChangeListener_(IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
        {
            MaterialRatingBar __this = Java.Lang.Object.GetObject<MaterialRatingBar>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            Me.QuaviZo.MaterialRatingBarLib.MaterialRatingBar.IOnRatingChangeListener listener = Java.Lang.Object.GetObject<Me.QuaviZo.MaterialRatingBarLib.MaterialRatingBar.IOnRatingChangeListener>(native_listener, JniHandleOwnership.DoNotTransfer);
            __this.OnRatingChangeListener = listener;
        }

        /// <summary>
        /// Gets or sets the Java listener for rating changes. Setting it directly installs exactly
        /// the object passed in, whether that is a RatingChangeListener, an implementor or a
        /// Java-created listener. A null value sends Java a null listener.
        /// </summary>
        public virtual unsafe MaterialRatingBar.IOnRatingChangeListener OnRatingChangeListener
        {
            [Register("getOnRatingChangeListener", "()Lme/quavizo/android/materialratingbar/MaterialRatingBar$OnRatingChangeListener;", "GetGetOnRatingChangeListenerHandler")]
            get
            {
                const string __id = "getOnRatingChangeListener.()Lme/quavizo/android/materialratingbar/MaterialRatingBar$OnRatingChangeListener;";
                // The Java call returns a local reference that the wrapper takes over. If the
                // listener is Java-created, the result is wrapped through
                // IOnRatingChangeListenerInvoker.
                return Java.Lang.Object.GetObject<Me.QuaviZo.MaterialRatingBarLib.MaterialRatingBar.IOnRatingChangeListener>(_members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }

            [Register("setOnRatingChangeListener", "(Lme/quavizo/android/materialratingbar/MaterialRatingBar$OnRatingChangeListener;)V", "GetSetOnRatingChangeListener_Lme_quavizo_android_materialratingbar_MaterialRatingBar_OnRatingChangeListener_Handler")]
            set
            {
                const string __id = "setOnRatingChangeListener.(Lme/quavizo/android/materialratingbar/MaterialRatingBar$OnRatingChangeListener;)V";
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                // Only the handle goes to Java, so the value must be a Java.Lang.Object with a
                // live peer. A null value becomes a zero handle, which Java sees as null.
                __args[0] = new JniArgumentValue((value == null) ? IntPtr.Zero : ((Java.Lang.Object)value).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
                // Stops the managed wrapper from being collected, and its handle released, while
                // the Java setter is still running.
                GC.KeepAlive(value);
            }
        }

        /// <summary>
        /// The remaining properties are six tint accessors that all follow the same shape: a cached
        /// getter callback, a cached setter callback, and a virtual property that calls the Java
        /// method by its id string. This one caches the getter callback for the indeterminate tint
        /// list.
        /// </summary>
        static Delegate cb_getSupportIndeterminateTintList;
        static Delegate GetGetSupportIndeterminateTintListHandler()
        {
            if (cb_getSupportIndeterminateTintList == null)
                cb_getSupportIndeterminateTintList = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetSupportIndeterminateTintList);
            return cb_getSupportIndeterminateTintList;
        }

        /// <summary>
        /// Returns the managed value to Java as a new local reference. A null ColorStateList
        /// becomes a zero handle.
        /// </summary>
        static IntPtr n_GetSupportIndeterminateTintList(IntPtr jnienv, IntPtr native__this)
        {
            return JNIEnv.ToLocalJniHandle(Java.Lang.Object.GetObject<MaterialRatingBar>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).SupportIndeterminateTintList);
        }

        static Delegate cb_setSupportIndeterminateTintList_Landroid_content_res_ColorStateList_;
        static Delegate GetSetSupportIndeterminateTintList_Landroid_content_res_ColorStateList_Handler()
        {
            if (cb_setSupportIndeterminateTintList_Landroid_content_res_ColorStateList_ == null)
                cb_setSupportIndeterminateTintList_Landroid_content_res_ColorStateList_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetSupportIndeterminateTintList_Landroid_content_res_ColorStateList_);
            return cb_setSupportIndeterminateTintList_Landroid_content_res_ColorStateList_;
        }

        /// <summary>
        /// Wraps the incoming ColorStateList without taking ownership, because Java keeps its
        /// reference, and routes it through the virtual setter.
        /// </summary>
        static void n_SetSupportIndeterminateTintList_Landroid_content_res_ColorStateList_(IntPtr jnienv, IntPtr native__this, IntPtr native_tint)
        {
            MaterialRatingBar __this = Java.Lang.Object.GetObject<MaterialRatingBar>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            Android.Content.Res.ColorStateList tint = Java.Lang.Object.GetObject<Android.Content.Res.ColorStateList>(native_tint, JniHandleOwnership.DoNotTransfer);
            __this.SupportIndeterminateTintList = tint;
        }

        /// <summary>
        /// Color state list applied to the indeterminate drawing. Java applies it; this property
        /// only transfers the object across JNI.
        /// </summary>
        public virtual unsafe Android.Content.Res.ColorStateList SupportIndeterminateTintList
        {
            [Register("getSupportIndeterminateTintList", "()Landroid/content/res/ColorStateList;", "GetGetSupportIndeterminateTintListHandler")]
            get
            {
                const string __id = "getSupportIndeterminateTintList.()Landroid/content/res/ColorStateList;";
                // The id string combines the method name and the JNI signature. It must match the
                // Java method exactly, or the lookup in _members fails at call time.
                return Java.Lang.Object.GetObject<Android.Content.Res.ColorStateList>(_members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }

            [Register("setSupportIndeterminateTintList", "(Landroid/content/res/ColorStateList;)V", "GetSetSupportIndeterminateTintList_Landroid_content_res_ColorStateList_Handler")]
            set
            {
                const string __id = "setSupportIndeterminateTintList.(Landroid/content/res/ColorStateList;)V";
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                // A null tint list is passed to Java as null. What the Java side does with null is
                // decided there.
                __args[0] = new JniArgumentValue((value == null) ? IntPtr.Zero : ((Java.Lang.Object)value).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
                GC.KeepAlive(value);
            }
        }

        /// <summary>
        /// Callback cache for the indeterminate tint mode getter.
        /// </summary>
        static Delegate cb_getSupportIndeterminateTintMode;
        static Delegate GetGetSupportIndeterminateTintModeHandler()
        {
            if (cb_getSupportIndeterminateTintMode == null)
                cb_getSupportIndeterminateTintMode = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetSupportIndeterminateTintMode);
            return cb_getSupportIndeterminateTintMode;
        }

        /// <summary>
        /// PorterDuff.Mode is bound as a Java object here, not a C# enum, so it crosses JNI as a
        /// reference the same way a ColorStateList does.
        /// </summary>
        static IntPtr n_GetSupportIndeterminateTintMode(IntPtr jnienv, IntPtr native__this)
        {
            return JNIEnv.ToLocalJniHandle(Java.Lang.Object.GetObject<MaterialRatingBar>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).SupportIndeterminateTintMode);
        }

        static Delegate cb_setSupportIndeterminateTintMode_Landroid_graphics_PorterDuff_Mode_;
        static Delegate GetSetSupportIndeterminateTintMode_Landroid_graphics_PorterDuff_Mode_Handler()
        {
            if (cb_setSupportIndeterminateTintMode_Landroid_graphics_PorterDuff_Mode_ == null)
                cb_setSupportIndeterminateTintMode_Landroid_graphics_PorterDuff_Mode_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetSupportIndeterminateTintMode_Landroid_graphics_PorterDuff_Mode_);
            return cb_setSupportIndeterminateTintMode_Landroid_graphics_PorterDuff_Mode_;
        }

        /// <summary>
        /// Resolves the incoming handle to the managed PorterDuff.Mode instance for that Java enum
        /// constant, then assigns it through the property.
        /// </summary>
        static void n_SetSupportIndeterminateTintMode_Landroid_graphics_PorterDuff_Mode_(IntPtr jnienv, IntPtr native__this, IntPtr native_tintMode)
        {
            MaterialRatingBar __this = Java.Lang.Object.GetObject<MaterialRatingBar>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            Android.Graphics.PorterDuff.Mode tintMode = Java.Lang.Object.GetObject<Android.Graphics.PorterDuff.Mode>(native_tintMode, JniHandleOwnership.DoNotTransfer);
            __this.SupportIndeterminateTintMode = tintMode;
        }

        /// <summary>
        /// Blend mode paired with SupportIndeterminateTintList. Because the type is a reference,
        /// null can be passed and returned.
        /// </summary>
        public virtual unsafe Android.Graphics.PorterDuff.Mode SupportIndeterminateTintMode
        {
            [Register("getSupportIndeterminateTintMode", "()Landroid/graphics/PorterDuff$Mode;", "GetGetSupportIndeterminateTintModeHandler")]
            get
            {
                const string __id = "getSupportIndeterminateTintMode.()Landroid/graphics/PorterDuff$Mode;";
                // TransferLocalRef lets the wrapper take over the local reference, so repeated
                // reads do not leak local references.
                return Java.Lang.Object.GetObject<Android.Graphics.PorterDuff.Mode>(_members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }

            [Register("setSupportIndeterminateTintMode", "(Landroid/graphics/PorterDuff$Mode;)V", "GetSetSupportIndeterminateTintMode_Landroid_graphics_PorterDuff_Mode_Handler")]
            set
            {
                const string __id = "setSupportIndeterminateTintMode.(Landroid/graphics/PorterDuff$Mode;)V";
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                // Same null rule as the other setters: a missing mode is sent as a zero handle.
                __args[0] = new JniArgumentValue((value == null) ? IntPtr.Zero : ((Java.Lang.Object)value).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
                GC.KeepAlive(value);
            }
        }

        /// <summary>
        /// Callback cache for the progress background tint list getter.
        /// </summary>
        static Delegate cb_getSupportProgressBackgroundTintList;
        static Delegate GetGetSupportProgressBackgroundTintListHandler()
        {
            if (cb_getSupportProgressBackgroundTintList == null)
                cb_getSupportProgressBackgroundTintList = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetSupportProgressBackgroundTintList);
            return cb_getSupportProgressBackgroundTintList;
        }

        /// <summary>
        /// Java calls this only when a managed override must be reached. The base behaviour stays
        /// on the Java side.
        /// </summary>
        static IntPtr n_GetSupportProgressBackgroundTintList(IntPtr jnienv, IntPtr native__this)
        {
            return JNIEnv.ToLocalJniHandle(Java.Lang.Object.GetObject<MaterialRatingBar>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).SupportProgressBackgroundTintList);
        }

        static Delegate cb_setSupportProgressBackgroundTintList_Landroid_content_res_ColorStateList_;
        static Delegate GetSetSupportProgressBackgroundTintList_Landroid_content_res_ColorStateList_Handler()
        {
            if (cb_setSupportProgressBackgroundTintList_Landroid_content_res_ColorStateList_ == null)
                cb_setSupportProgressBackgroundTintList_Landroid_content_res_ColorStateList_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetSupportProgressBackgroundTintList_Landroid_content_res_ColorStateList_);
            return cb_setSupportProgressBackgroundTintList_Landroid_content_res_ColorStateList_;
        }

        /// <summary>
        /// Bridges a Java call to setSupportProgressBackgroundTintList into the managed property,
        /// without taking ownership of the incoming reference.
        /// </summary>
        static void n_SetSupportProgressBackgroundTintList_Landroid_content_res_ColorStateList_(IntPtr jnienv, IntPtr native__this, IntPtr native_tint)
        {
            MaterialRatingBar __this = Java.Lang.Object.GetObject<MaterialRatingBar>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            Android.Content.Res.ColorStateList tint = Java.Lang.Object.GetObject<Android.Content.Res.ColorStateList>(native_tint, JniHandleOwnership.DoNotTransfer);
            __this.SupportProgressBackgroundTintList = tint;
        }

        /// <summary>
        /// Tint list applied to the background layer of the progress drawing.
        /// </summary>
        public virtual unsafe Android.Content.Res.ColorStateList SupportProgressBackgroundTintList
        {
            [Register("getSupportProgressBackgroundTintList", "()Landroid/content/res/ColorStateList;", "GetGetSupportProgressBackgroundTintListHandler")]
            get
            {
                const string __id = "getSupportProgressBackgroundTintList.()Landroid/content/res/ColorStateList;";
                // Reads the current list from Java. A null Java result comes back as a null
                // managed reference.
                return Java.Lang.Object.GetObject<Android.Content.Res.ColorStateList>(_members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }

            [Register("setSupportProgressBackgroundTintList", "(Landroid/content/res/ColorStateList;)V", "GetSetSupportProgressBackgroundTintList_Landroid_content_res_ColorStateList_Handler")]
            set
            {
                const string __id = "setSupportProgressBackgroundTintList.(Landroid/content/res/ColorStateList;)V";
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                // Passes the list's handle, or zero for null, as the single JNI argument.
                __args[0] = new JniArgumentValue((value == null) ? IntPtr.Zero : ((Java.Lang.Object)value).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
                GC.KeepAlive(value);
            }
        }

        /// <summary>
        /// Callback cache for the progress background tint mode getter.
        /// </summary>
        static Delegate cb_getSupportProgressBackgroundTintMode;
        static Delegate GetGetSupportProgressBackgroundTintModeHandler()
        {
            if (cb_getSupportProgressBackgroundTintMode == null)
                cb_getSupportProgressBackgroundTintMode = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetSupportProgressBackgroundTintMode);
            return cb_getSupportProgressBackgroundTintMode;
        }

        /// <summary>
        /// Converts the managed mode to a local JNI reference for Java to own.
        /// </summary>
        static IntPtr n_GetSupportProgressBackgroundTintMode(IntPtr jnienv, IntPtr native__this)
        {
            return JNIEnv.ToLocalJniHandle(Java.Lang.Object.GetObject<MaterialRatingBar>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).SupportProgressBackgroundTintMode);
        }

        static Delegate cb_setSupportProgressBackgroundTintMode_Landroid_graphics_PorterDuff_Mode_;
        static Delegate GetSetSupportProgressBackgroundTintMode_Landroid_graphics_PorterDuff_Mode_Handler()
        {
            if (cb_setSupportProgressBackgroundTintMode_Landroid_graphics_PorterDuff_Mode_ == null)
                cb_setSupportProgressBackgroundTintMode_Landroid_graphics_PorterDuff_Mode_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetSupportProgressBackgroundTintMode_Landroid_graphics_PorterDuff_Mode_);
            return cb_setSupportProgressBackgroundTintMode_Landroid_graphics_PorterDuff_Mode_;
        }

        /// <summary>
        /// Bridges Java's setter call for the progress background tint mode into the managed
        /// property.
        /// </summary>
        static void n_SetSupportProgressBackgroundTintMode_Landroid_graphics_PorterDuff_Mode_(IntPtr jnienv, IntPtr native__this, IntPtr native_tintMode)
        {
            MaterialRatingBar __this = Java.Lang.Object.GetObject<MaterialRatingBar>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            Android.Graphics.PorterDuff.Mode tintMode = Java.Lang.Object.GetObject<Android.Graphics.PorterDuff.Mode>(native_tintMode, JniHandleOwnership.DoNotTransfer);
            __this.SupportProgressBackgroundTintMode = tintMode;
        }

        /// <summary>
        /// Blend mode paired with SupportProgressBackgroundTintList.
        /// </summary>
        public virtual unsafe Android.Graphics.PorterDuff.Mode SupportProgressBackgroundTintMode
        {
            [Register("getSupportProgressBackgroundTintMode", "()Landroid/graphics/PorterDuff$Mode;", "GetGetSupportProgressBackgroundTintModeHandler")]
            get
            {
                const string __id = "getSupportProgressBackgroundTintMode.()Landroid/graphics/PorterDuff$Mode;";
                // Invokes the Java getter virtually, so a Java subclass override is honoured.
                return Java.Lang.Object.GetObject<Android.Graphics.PorterDuff.Mode>(_members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }

            [Register("setSupportProgressBackgroundTintMode", "(Landroid/graphics/PorterDuff$Mode;)V", "GetSetSupportProgressBackgroundTintMode_Landroid_graphics_PorterDuff_Mode_Handler")]
            set
            {
                const string __id = "setSupportProgressBackgroundTintMode.(Landroid/graphics/PorterDuff$Mode;)V";
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                // Null is sent to Java as a zero handle.
                __args[0] = new JniArgumentValue((value == null) ? IntPtr.Zero : ((Java.Lang.Object)value).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
                GC.KeepAlive(value);
            }
        }

        /// <summary>
        /// Callback cache for the progress tint list getter.
        /// </summary>
        static Delegate cb_getSupportProgressTintList;
        static Delegate GetGetSupportProgressTintListHandler()
        {
            if (cb_getSupportProgressTintList == null)
                cb_getSupportProgressTintList = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetSupportProgressTintList);
            return cb_getSupportProgressTintList;
        }

        /// <summary>
        /// Hands Java a fresh local reference for the managed progress tint list.
        /// </summary>
        static IntPtr n_GetSupportProgressTintList(IntPtr jnienv, IntPtr native__this)
        {
            return JNIEnv.ToLocalJniHandle(Java.Lang.Object.GetObject<MaterialRatingBar>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).SupportProgressTintList);
        }

        static Delegate cb_setSupportProgressTintList_Landroid_content_res_ColorStateList_;
        static Delegate GetSetSupportProgressTintList_Landroid_content_res_ColorStateList_Handler()
        {
            if (cb_setSupportProgressTintList_Landroid_content_res_ColorStateList_ == null)
                cb_setSupportProgressTintList_Landroid_content_res_ColorStateList_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetSupportProgressTintList_Landroid_content_res_ColorStateList_);
            return cb_setSupportProgressTintList_Landroid_content_res_ColorStateList_;
        }

        /// <summary>
        /// Bridges Java's setter call for the progress tint list into the managed property.
        /// </summary>
        static void n_SetSupportProgressTintList_Landroid_content_res_ColorStateList_(IntPtr jnienv, IntPtr native__this, IntPtr native_tint)
        {
            MaterialRatingBar __this = Java.Lang.Object.GetObject<MaterialRatingBar>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            Android.Content.Res.ColorStateList tint = Java.Lang.Object.GetObject<Android.Content.Res.ColorStateList>(native_tint, JniHandleOwnership.DoNotTransfer);
            __this.SupportProgressTintList = tint;
        }

        /// <summary>
        /// Tint list applied to the filled part of the progress drawing.
        /// </summary>
        public virtual unsafe Android.Content.Res.ColorStateList SupportProgressTintList
        {
            [Register("getSupportProgressTintList", "()Landroid/content/res/ColorStateList;", "GetGetSupportProgressTintListHandler")]
            get
            {
                const string __id = "getSupportProgressTintList.()Landroid/content/res/ColorStateList;";
                // The wrapper takes ownership of the returned local reference.
                return Java.Lang.Object.GetObject<Android.Content.Res.ColorStateList>(_members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }

            [Register("setSupportProgressTintList", "(Landroid/content/res/ColorStateList;)V", "GetSetSupportProgressTintList_Landroid_content_res_ColorStateList_Handler")]
            set
            {
                const string __id = "setSupportProgressTintList.(Landroid/content/res/ColorStateList;)V";
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                // Passes the list's handle, or zero when null.
                __args[0] = new JniArgumentValue((value == null) ? IntPtr.Zero : ((Java.Lang.Object)value).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
                GC.KeepAlive(value);
            }
        }

        /// <summary>
        /// Callback cache for the progress tint mode getter.
        /// </summary>
        static Delegate cb_getSupportProgressTintMode;
        static Delegate GetGetSupportProgressTintModeHandler()
        {
            if (cb_getSupportProgressTintMode == null)
                cb_getSupportProgressTintMode = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetSupportProgressTintMode);
            return cb_getSupportProgressTintMode;
        }

        /// <summary>
        /// Hands Java a fresh local reference for the managed progress tint mode.
        /// </summary>
        static IntPtr n_GetSupportProgressTintMode(IntPtr jnienv, IntPtr native__this)
        {
            return JNIEnv.ToLocalJniHandle(Java.Lang.Object.GetObject<MaterialRatingBar>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).SupportProgressTintMode);
        }

        static Delegate cb_setSupportProgressTintMode_Landroid_graphics_PorterDuff_Mode_;
        static Delegate GetSetSupportProgressTintMode_Landroid_graphics_PorterDuff_Mode_Handler()
        {
            if (cb_setSupportProgressTintMode_Landroid_graphics_PorterDuff_Mode_ == null)
                cb_setSupportProgressTintMode_Landroid_graphics_PorterDuff_Mode_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetSupportProgressTintMode_Landroid_graphics_PorterDuff_Mode_);
            return cb_setSupportProgressTintMode_Landroid_graphics_PorterDuff_Mode_;
        }

        /// <summary>
        /// Bridges Java's setter call for the progress tint mode into the managed property.
        /// </summary>
        static void n_SetSupportProgressTintMode_Landroid_graphics_PorterDuff_Mode_(IntPtr jnienv, IntPtr native__this, IntPtr native_tintMode)
        {
            MaterialRatingBar __this = Java.Lang.Object.GetObject<MaterialRatingBar>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            Android.Graphics.PorterDuff.Mode tintMode = Java.Lang.Object.GetObject<Android.Graphics.PorterDuff.Mode>(native_tintMode, JniHandleOwnership.DoNotTransfer);
            __this.SupportProgressTintMode = tintMode;
        }

        /// <summary>
        /// Blend mode paired with SupportProgressTintList.
        /// </summary>
        public virtual unsafe Android.Graphics.PorterDuff.Mode SupportProgressTintMode
        {
            [Register("getSupportProgressTintMode", "()Landroid/graphics/PorterDuff$Mode;", "GetGetSupportProgressTintModeHandler")]
            get
            {
                const string __id = "getSupportProgressTintMode.()Landroid/graphics/PorterDuff$Mode;";
                // Reads the current mode from Java. The wrapper takes over the local reference.
                return Java.Lang.Object.GetObject<Android.Graphics.PorterDuff.Mode>(_members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }

            [Register("setSupportProgressTintMode", "(Landroid/graphics/PorterDuff$Mode;)V", "GetSetSupportProgressTintMode_Landroid_graphics_PorterDuff_Mode_Handler")]
            set
            {
                const string __id = "setSupportProgressTintMode.(Landroid/graphics/PorterDuff$Mode;)V";
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                // Null is sent to Java as a zero handle.
                __args[0] = new JniArgumentValue((value == null) ? IntPtr.Zero : ((Java.Lang.Object)value).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
                GC.KeepAlive(value);
            }
        }

        /// <summary>
        /// Callback cache for the secondary progress tint list getter.
        /// </summary>
        static Delegate cb_getSupportSecondaryProgressTintList;
        static Delegate GetGetSupportSecondaryProgressTintListHandler()
        {
            if (cb_getSupportSecondaryProgressTintList == null)
                cb_getSupportSecondaryProgressTintList = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetSupportSecondaryProgressTintList);
            return cb_getSupportSecondaryProgressTintList;
        }

        /// <summary>
        /// Hands Java a fresh local reference for the managed secondary progress tint list.
        /// </summary>
        static IntPtr n_GetSupportSecondaryProgressTintList(IntPtr jnienv, IntPtr native__this)
        {
            return JNIEnv.ToLocalJniHandle(Java.Lang.Object.GetObject<MaterialRatingBar>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).SupportSecondaryProgressTintList);
        }

        static Delegate cb_setSupportSecondaryProgressTintList_Landroid_content_res_ColorStateList_;
        static Delegate GetSetSupportSecondaryProgressTintList_Landroid_content_res_ColorStateList_Handler()
        {
            if (cb_setSupportSecondaryProgressTintList_Landroid_content_res_ColorStateList_ == null)
                cb_setSupportSecondaryProgressTintList_Landroid_content_res_ColorStateList_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetSupportSecondaryProgressTintList_Landroid_content_res_ColorStateList_);
            return cb_setSupportSecondaryProgressTintList_Landroid_content_res_ColorStateList_;
        }

        /// <summary>
        /// Bridges Java's setter call for the secondary progress tint list into the managed
        /// property.
        /// </summary>
        static void n_SetSupportSecondaryProgressTintList_Landroid_content_res_ColorStateList_(IntPtr jnienv, IntPtr native__this, IntPtr native_tint)
        {
            MaterialRatingBar __this = Java.Lang.Object.GetObject<MaterialRatingBar>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            Android.Content.Res.ColorStateList tint = Java.Lang.Object.GetObject<Android.Content.Res.ColorStateList>(native_tint, JniHandleOwnership.DoNotTransfer);
            __this.SupportSecondaryProgressTintList = tint;
        }

        /// <summary>
        /// Tint list applied to the secondary progress layer.
        /// </summary>
        public virtual unsafe Android.Content.Res.ColorStateList SupportSecondaryProgressTintList
        {
            [Register("getSupportSecondaryProgressTintList", "()Landroid/content/res/ColorStateList;", "GetGetSupportSecondaryProgressTintListHandler")]
            get
            {
                const string __id = "getSupportSecondaryProgressTintList.()Landroid/content/res/ColorStateList;";
                // The wrapper takes ownership of the returned local reference. A null result maps
                // to null.
                return Java.Lang.Object.GetObject<Android.Content.Res.ColorStateList>(_members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }

            [Register("setSupportSecondaryProgressTintList", "(Landroid/content/res/ColorStateList;)V", "GetSetSupportSecondaryProgressTintList_Landroid_content_res_ColorStateList_Handler")]
            set
            {
                const string __id = "setSupportSecondaryProgressTintList.(Landroid/content/res/ColorStateList;)V";
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                // Passes the list's handle, or zero when null.
                __args[0] = new JniArgumentValue((value == null) ? IntPtr.Zero : ((Java.Lang.Object)value).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
                GC.KeepAlive(value);
            }
        }

        /// <summary>
        /// Callback cache for the secondary progress tint mode getter.
        /// </summary>
        static Delegate cb_getSupportSecondaryProgressTintMode;
        static Delegate GetGetSupportSecondaryProgressTintModeHandler()
        {
            if (cb_getSupportSecondaryProgressTintMode == null)
                cb_getSupportSecondaryProgressTintMode = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetSupportSecondaryProgressTintMode);
            return cb_getSupportSecondaryProgressTintMode;
        }

        /// <summary>
        /// Hands Java a fresh local reference for the managed secondary progress tint mode.
        /// </summary>
        static IntPtr n_GetSupportSecondaryProgressTintMode(IntPtr jnienv, IntPtr native__this)
        {
            return JNIEnv.ToLocalJniHandle(Java.Lang.Object.GetObject<MaterialRatingBar>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).SupportSecondaryProgressTintMode);
        }

        static Delegate cb_setSupportSecondaryProgressTintMode_Landroid_graphics_PorterDuff_Mode_;
        static Delegate GetSetSupportSecondaryProgressTintMode_Landroid_graphics_PorterDuff_Mode_Handler()
        {
            if (cb_setSupportSecondaryProgressTintMode_Landroid_graphics_PorterDuff_Mode_ == null)
                cb_setSupportSecondaryProgressTintMode_Landroid_graphics_PorterDuff_Mode_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetSupportSecondaryProgressTintMode_Landroid_graphics_PorterDuff_Mode_);
            return cb_setSupportSecondaryProgressTintMode_Landroid_graphics_PorterDuff_Mode_;
        }

        /// <summary>
        /// Bridges Java's setter call for the secondary progress tint mode into the managed
        /// property.
        /// </summary>
        static void n_SetSupportSecondaryProgressTintMode_Landroid_graphics_PorterDuff_Mode_(IntPtr jnienv, IntPtr native__this, IntPtr native_tintMode)
        {
            MaterialRatingBar __this = Java.Lang.Object.GetObject<MaterialRatingBar>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            Android.Graphics.PorterDuff.Mode tintMode = Java.Lang.Object.GetObject<Android.Graphics.PorterDuff.Mode>(native_tintMode, JniHandleOwnership.DoNotTransfer);
            __this.SupportSecondaryProgressTintMode = tintMode;
        }

        /// <summary>
        /// Blend mode paired with SupportSecondaryProgressTintList.
        /// </summary>
        public virtual unsafe Android.Graphics.PorterDuff.Mode SupportSecondaryProgressTintMode
        {
            [Register("getSupportSecondaryProgressTintMode", "()Landroid/graphics/PorterDuff$Mode;", "GetGetSupportSecondaryProgressTintModeHandler")]
            get
            {
                const string __id = "getSupportSecondaryProgressTintMode.()Landroid/graphics/PorterDuff$Mode;";
                // Reads the mode from Java. The wrapper takes over the local reference.
                return Java.Lang.Object.GetObject<Android.Graphics.PorterDuff.Mode>(_members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }

            [Register("setSupportSecondaryProgressTintMode", "(Landroid/graphics/PorterDuff$Mode;)V", "GetSetSupportSecondaryProgressTintMode_Landroid_graphics_PorterDuff_Mode_Handler")]
            set
            {
                const string __id = "setSupportSecondaryProgressTintMode.(Landroid/graphics/PorterDuff$Mode;)V";
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                // Null is sent to Java as a zero handle.
                __args[0] = new JniArgumentValue((value == null) ? IntPtr.Zero : ((Java.Lang.Object)value).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
                GC.KeepAlive(value);
            }
        }

        /// <summary>
        /// Managed face of the nested Java interface. The third Register argument names
        /// IOnRatingChangeListenerInvoker as the wrapper to use for Java-created implementations.
        /// Implementations must also be IJavaObject, which is why every implementor here derives
        /// from Java.Lang.Object.
        /// </summary>
        [Register("me/quavizo/android/materialratingbar/MaterialRatingBar$OnRatingChangeListener", "", "Me.QuaviZo.MaterialRatingBarLib.MaterialRatingBar/IOnRatingChangeListenerInvoker")]
        public interface IOnRatingChangeListener : IJavaObject, IDisposable
        {

            /// <summary>
            /// The connector string names the handler method, its declaring type and its assembly.
            /// The runtime uses it to bind Java's onRatingChanged to n_OnRatingChanged for managed
            /// implementations.
            /// </summary>
            [Register("onRatingChanged", "(Lme/quavizo/android/materialratingbar/MaterialRatingBar;F)V", "GetOnRatingChanged_Lme_quavizo_android_materialratingbar_MaterialRatingBar_FHandler:Me.QuaviZo.MaterialRatingBarLib.MaterialRatingBar/IOnRatingChangeListenerInvoker, MaterialRatingBar")]
            void OnRatingChanged(Me.QuaviZo.MaterialRatingBarLib.MaterialRatingBar ratingBar, float rating);

        }

    }
}
