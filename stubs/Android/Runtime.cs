// Stand-in for Android (Xamarin.Android): Android.Runtime, Java.Interop and Java.Lang peers. Not the real API.
// There is no Java VM: every peer keeps its state in managed code and the JNI members do no Java work.
using System;
using System.Collections.Generic;

namespace Android.Runtime
{
    public enum JniHandleOwnership { DoNotTransfer = 0, TransferLocalRef = 1, DoNotRegister = 16, TransferGlobalRef = 2 }

    public interface IJavaObject : IDisposable
    {
        IntPtr Handle { get; }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name) { Name = name; }
        public RegisterAttribute(string name, string signature, string connector) { Name = name; Signature = signature; Connector = connector; }
        public string Name { get; }
        public string Signature { get; set; }
        public string Connector { get; set; }
        public bool DoNotGenerateAcw { get; set; }
    }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Property)]
    public sealed class GeneratedEnumAttribute : Attribute { }

    /// <summary>Names the app's Resource class (Resource.designer.cs).</summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class ResourceDesignerAttribute : Attribute
    {
        public ResourceDesignerAttribute(string fullName) { FullName = fullName; }
        public string FullName { get; }
        public bool IsApplication { get; set; }
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit)]
    public struct JValue
    {
        [System.Runtime.InteropServices.FieldOffset(0)] long j;
        [System.Runtime.InteropServices.FieldOffset(0)] IntPtr l;
        [System.Runtime.InteropServices.FieldOffset(0)] int i;
        [System.Runtime.InteropServices.FieldOffset(0)] float f;
        public JValue(int value) : this() { i = value; }
        public JValue(float value) : this() { f = value; }
        public JValue(IntPtr value) : this() { l = value; }
        public JValue(bool value) : this() { i = value ? 1 : 0; }
        public JValue(long value) : this() { j = value; }
    }

    /// <summary>No JVM: lookups answer "nothing", calls do nothing.</summary>
    public static unsafe class JNIEnv
    {
        /// <summary>
        /// Always true here, so every type check passes; the real JNIEnv asks the Java VM whether
        /// the object is an instance of the class.
        /// </summary>
        public static bool IsInstanceOf(IntPtr obj, IntPtr clazz) => true;
        public static string GetClassNameFromInstance(IntPtr obj) => "java/lang/Object";
        public static IntPtr GetObjectClass(IntPtr obj) => IntPtr.Zero;
        /// <summary>
        /// Hands back the same pointer, where the real call creates a new global reference.
        /// </summary>
        public static IntPtr NewGlobalRef(IntPtr obj) => obj;
        public static void DeleteGlobalRef(IntPtr obj) { }
        public static void DeleteLocalRef(IntPtr obj) { }
        public static IntPtr GetMethodID(IntPtr clazz, string name, string signature) => IntPtr.Zero;
        public static void CallVoidMethod(IntPtr obj, IntPtr method, JValue* args) { }
        public static IntPtr StartCreateInstance(string className, string signature) => IntPtr.Zero;
        public static void FinishCreateInstance(IntPtr handle, string signature) { }
        /// <summary>
        /// Returns the object's own Handle, which is zero unless one was given; the real call makes
        /// a new local reference.
        /// </summary>
        public static IntPtr ToLocalJniHandle(IJavaObject value) => value == null ? IntPtr.Zero : value.Handle;
    }

    public static class JNINativeWrapper
    {
        /// <summary>
        /// Returns the delegate itself, while Xamarin.Android wraps it in an exception handler
        /// before Java calls it.
        /// </summary>
        public static Delegate CreateDelegate(Delegate dlg) => dlg;
    }

    public class XAPeerMembers : Java.Interop.JniPeerMembers
    {
        public XAPeerMembers(string jniPeerTypeName, Type managedPeerType) : base(jniPeerTypeName, managedPeerType) { }
    }
}

namespace Java.Interop
{
    using Android.Runtime;

    public interface IJavaPeerable : IDisposable { }

    public struct JniObjectReference
    {
        public JniObjectReference(IntPtr handle) { Handle = handle; }
        public IntPtr Handle { get; }
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit)]
    public struct JniArgumentValue
    {
        [System.Runtime.InteropServices.FieldOffset(0)] long j;
        [System.Runtime.InteropServices.FieldOffset(0)] IntPtr l;
        [System.Runtime.InteropServices.FieldOffset(0)] int i;
        [System.Runtime.InteropServices.FieldOffset(0)] float f;
        public JniArgumentValue(int value) : this() { i = value; }
        public JniArgumentValue(bool value) : this() { i = value ? 1 : 0; }
        public JniArgumentValue(float value) : this() { f = value; }
        public JniArgumentValue(long value) : this() { j = value; }
        public JniArgumentValue(IntPtr value) : this() { l = value; }
    }

    public sealed class JniType
    {
        internal JniType(string name) { Name = name; }
        public string Name { get; }
        public JniObjectReference PeerReference => default(JniObjectReference);
    }

    public class JniPeerMembers
    {
        public JniPeerMembers(string jniPeerTypeName, Type managedPeerType)
        {
            JniPeerTypeName = jniPeerTypeName;
            ManagedPeerType = managedPeerType;
            JniPeerType = new JniType(jniPeerTypeName);
            InstanceMethods = new JniInstanceMethods();
            StaticMethods = new JniStaticMethods();
        }
        public string JniPeerTypeName { get; }
        public Type ManagedPeerType { get; }
        public JniType JniPeerType { get; }
        public JniInstanceMethods InstanceMethods { get; }
        public JniStaticMethods StaticMethods { get; }
    }

    /// <summary>Calls into Java: there is no Java side, so each does nothing and answers the default.</summary>
    public sealed unsafe class JniInstanceMethods
    {
        public JniObjectReference StartCreateInstance(string constructorSignature, Type declaringType, JniArgumentValue* parameters) => default(JniObjectReference);
        public void FinishCreateInstance(string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters) { }
        public void InvokeVirtualVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { }
        public JniObjectReference InvokeVirtualObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default(JniObjectReference);
        public float InvokeVirtualSingleMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => 0f;
    }

    public sealed unsafe class JniStaticMethods
    {
        public JniObjectReference InvokeObjectMethod(string encodedMember, JniArgumentValue* parameters) => default(JniObjectReference);
        public int InvokeInt32Method(string encodedMember, JniArgumentValue* parameters) => 0;
        public float InvokeSingleMethod(string encodedMember, JniArgumentValue* parameters) => 0f;
    }

    public static class EventHelper
    {
        public static void AddEventHandler<TInterface, TImplementor>(ref WeakReference implementor, Func<TImplementor> creator,
            Action<TInterface> setListener, Action<TImplementor> add)
            where TImplementor : Java.Lang.Object, TInterface
        {
            TImplementor impl = null;
            if (implementor == null || (impl = implementor.Target as TImplementor) == null)
            {
                impl = creator();
                implementor = new WeakReference(impl, true);
                setListener(impl);
            }
            add(impl);
        }

        public static void RemoveEventHandler<TInterface, TImplementor>(ref WeakReference implementor, Func<TImplementor, bool> empty,
            Action<TInterface> unsetListener, Action<TImplementor> remove)
            where TImplementor : Java.Lang.Object, TInterface
        {
            TImplementor impl = implementor?.Target as TImplementor;
            if (impl == null)
                return;
            remove(impl);
            if (empty(impl))
            {
                unsetListener(impl);
                implementor = null;
            }
        }
    }

    public static class TypeManager
    {
        static readonly List<KeyValuePair<string, Converter<string, Type>>> packages = new List<KeyValuePair<string, Converter<string, Type>>>();

        public static void RegisterPackages(string[] packageNames, Converter<string, Type>[] lookups)
        {
            lock (packages)
                for (int i = 0; i < packageNames.Length; i++)
                    packages.Add(new KeyValuePair<string, Converter<string, Type>>(packageNames[i], lookups[i]));
        }

        public static string LookupTypeMapping(string[] mappings, string javaType)
        {
            foreach (var m in mappings)
            {
                int colon = m.IndexOf(':');
                if (colon > 0 && m.Substring(0, colon) == javaType)
                    return m.Substring(colon + 1);
            }
            return null;
        }
    }
}

namespace Java.Lang
{
    using Android.Runtime;
    using Java.Interop;

    public class Object : IJavaObject, IJavaPeerable
    {
        // The value a plain Java box (Integer, String...) carries, e.g. View.Tag = position.
        internal object boxed;

        public Object() { }
        public Object(IntPtr handle, JniHandleOwnership transfer) { Handle = handle; }

        public IntPtr Handle { get; private set; }

        protected void SetHandle(IntPtr value, JniHandleOwnership transfer) { Handle = value; }

        public virtual JniPeerMembers JniPeerMembers => null;
        protected virtual IntPtr ThresholdClass => IntPtr.Zero;
        protected virtual Type ThresholdType => GetType();

        public void Dispose()
        {
            // Handle keeps its value after disposal, while Xamarin.Android releases the Java
            // reference and sets Handle to zero.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing) { }

        // No Java object has a handle here, so a handle never names a peer.
        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject => null;
        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject => null;

        /// <summary>
        /// With nothing boxed, this gives the .NET type name; the real ToString asks Java's
        /// toString.
        /// </summary>
        public override string ToString() => boxed != null ? boxed.ToString() : base.ToString();

        public static implicit operator Object(int value) => new Object { boxed = value };
        public static implicit operator Object(string value) => value == null ? null : new Object { boxed = value };
        public static explicit operator int(Object value) => Convert.ToInt32(value.boxed);
        public static explicit operator string(Object value) => value?.ToString();
    }

    public interface ICharSequence : IJavaObject, IEnumerable<char>
    {
        char CharAt(int index);
        int Length();
        string ToString();
    }

    public sealed class String : Object, ICharSequence
    {
        readonly string value;
        public String(string value) { this.value = value ?? string.Empty; boxed = this.value; }
        public char CharAt(int index) => value[index];
        public int Length() => value.Length;
        public override string ToString() => value;
        public IEnumerator<char> GetEnumerator() => value.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => value.GetEnumerator();
    }

    public sealed class Boolean : Object
    {
        public Boolean(bool value) { boxed = value; }
        public bool BooleanValue() => (bool)boxed;
    }

    public sealed class Float : Object
    {
        public Float(float value) { boxed = value; }
        public float FloatValue() => (float)boxed;
    }
}

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        public File(string path) { Path = path; }
        public File(File parent, string child) { Path = System.IO.Path.Combine(parent.Path, child); }
        public File(string parent, string child) { Path = System.IO.Path.Combine(parent, child); }
        public string Path { get; }
        /// <summary>
        /// GetFullPath also resolves '.' and '..' segments, which Java's getAbsolutePath leaves in
        /// place.
        /// </summary>
        public string AbsolutePath => System.IO.Path.GetFullPath(Path);
        public bool Exists() => System.IO.File.Exists(Path) || System.IO.Directory.Exists(Path);
        public bool Mkdirs()
        {
            if (Exists()) return false;
            // A failure throws here, where Java's mkdirs returns false.
            System.IO.Directory.CreateDirectory(Path);
            return true;
        }
        public override string ToString() => Path;
    }
}

// Namespaces the app names only in a using.
namespace Java.Util { internal static class NamespaceAnchor { } }
namespace Java.Security { internal static class NamespaceAnchor { } }
namespace Java.Security.Cert { internal static class NamespaceAnchor { } }
namespace Android.Locations { internal static class NamespaceAnchor { } }
namespace Android.Text.Format { internal static class NamespaceAnchor { } }
namespace Android.Support.V4.Content { internal static class NamespaceAnchor { } }
namespace Android.Support.V4.Widget { internal static class NamespaceAnchor { } }
