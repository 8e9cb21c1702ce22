// Stand-in for Android (Xamarin.Android): the app's resources (R) and the layout inflater. Not the real API.
// The app's Resource class is found through [assembly: ResourceDesigner("...", IsApplication = true)];
// its files are read from <folder of that assembly>/Resources/<kind>/<const name>.xml.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android
{
    internal static class AppResources
    {
        static readonly object gate = new object();
        static Assembly app;
        static readonly Dictionary<string, Dictionary<string, int>> byKind = new Dictionary<string, Dictionary<string, int>>();
        static readonly Dictionary<int, string> names = new Dictionary<int, string>();
        static int nextId = 0x7e000001;

        /// <summary>Uses the given assembly's Resource class (the first one found when not called).</summary>
        internal static void Use(Assembly assembly)
        {
            var attr = assembly.GetCustomAttribute<ResourceDesignerAttribute>();
            var type = attr == null ? null : assembly.GetType(attr.FullName);
            if (type == null)
                return;
            lock (gate)
            {
                app = assembly;
                byKind.Clear();
                names.Clear();
                foreach (var nested in type.GetNestedTypes())
                {
                    var map = new Dictionary<string, int>();
                    foreach (var f in nested.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
                    {
                        int value = (int)f.GetValue(null);
                        map[f.Name] = value;
                        if (!names.ContainsKey(value))
                            names[value] = f.Name;
                    }
                    byKind[nested.Name] = map;
                }
                names[global::Android.Resource.Id.Content] = "content";
                names[global::Android.Resource.Id.Home] = "home";
            }
        }

        static void Ensure()
        {
            if (app != null)
                return;
            foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
            {
                var attr = a.GetCustomAttribute<ResourceDesignerAttribute>();
                if (attr != null && attr.IsApplication)
                {
                    Use(a);
                    return;
                }
            }
            throw new InvalidOperationException("No assembly with [assembly: ResourceDesigner(..., IsApplication = true)] is loaded.");
        }

        internal static string Folder
        {
            get
            {
                Ensure();
                return Path.Combine(Path.GetDirectoryName(app.Location), "Resources");
            }
        }

        internal static Assembly App { get { Ensure(); return app; } }

        /// <summary>The const name of a resource value, or null.</summary>
        internal static string NameOf(int value)
        {
            Ensure();
            lock (gate)
                return names.TryGetValue(value, out var n) ? n : null;
        }

        internal static int ValueOf(string kind, string name)
        {
            Ensure();
            lock (gate)
                return byKind.TryGetValue(kind, out var map) && map.TryGetValue(name, out var v) ? v : 0;
        }

        /// <summary>The id for "@+id/x" / "@id/x": Resource.Id.x, or a new id for names R does not hold.</summary>
        internal static int IdOf(string reference)
        {
            if (string.IsNullOrEmpty(reference))
                return View.NoId;
            string name = reference.Substring(reference.IndexOf('/') + 1);
            if (reference.StartsWith("@android:id/"))
                return name == "content" ? global::Android.Resource.Id.Content : name == "home" ? global::Android.Resource.Id.Home : View.NoId;
            Ensure();
            lock (gate)
            {
                if (!byKind.TryGetValue("Id", out var ids))
                    byKind["Id"] = ids = new Dictionary<string, int>();
                if (!ids.TryGetValue(name, out var id))
                {
                    ids[name] = id = nextId++;
                    names[id] = name;
                }
                return id;
            }
        }

        internal static XElement LoadXml(string kind, int value)
        {
            string name = NameOf(value) ?? throw new Android.Content.Res.Resources.NotFoundException("Resource ID #0x" + value.ToString("x"));
            string file = Path.Combine(Folder, kind.ToLowerInvariant(), name + ".xml");
            if (!File.Exists(file))
                throw new Android.Content.Res.Resources.NotFoundException(file);
            return XDocument.Load(file).Root;
        }

        /// <summary>The file of a drawable or mipmap resource, or null.</summary>
        internal static string ImageFile(int value)
        {
            string name = NameOf(value);
            if (name == null)
                return null;
            foreach (var dir in new[] { "drawable", "mipmap" })
                foreach (var ext in new[] { ".png", ".jpg" })
                {
                    string file = Path.Combine(Folder, dir, name + ext);
                    if (File.Exists(file))
                        return file;
                }
            return null;
        }
    }

    /// <summary>The attributes of one layout element.</summary>
    internal sealed class XmlAttributeSet : Java.Lang.Object, IAttributeSet
    {
        internal readonly XElement Element;
        public XmlAttributeSet(XElement element) { Element = element; }
        public int AttributeCount => Element.Attributes().Count();
        public string GetAttributeValue(string namespaceUri, string name) => (string)Element.Attribute(XName.Get(name, namespaceUri ?? ""));
    }

    internal static class Inflater
    {
        const string AndroidNs = "http://schemas.android.com/apk/res/android";
        static readonly Dictionary<string, Type> typeCache = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The loaded assemblies and those the app references (a view class may live in one not loaded yet).</summary>
        static IEnumerable<Assembly> Candidates()
        {
            var loaded = AppDomain.CurrentDomain.GetAssemblies();
            foreach (var a in loaded)
                yield return a;
            foreach (var name in AppResources.App.GetReferencedAssemblies())
            {
                if (loaded.Any(a => a.GetName().Name == name.Name))
                    continue;
                Assembly a;
                try { a = Assembly.Load(name); }
                catch (Exception) { continue; }
                yield return a;
            }
        }

        internal static string Attr(XElement e, string name) => (string)e.Attribute(XName.Get(name, AndroidNs));

        internal static View Inflate(Context context, int resource, ViewGroup root, bool attachToRoot)
        {
            var element = AppResources.LoadXml("Layout", resource);
            if (element.Name.LocalName == "merge")
            {
                if (root == null || !attachToRoot)
                    throw new InvalidOperationException("<merge /> can be used only with a valid ViewGroup root and attachToRoot=true");
                AddChildren(context, element, root);
                return root;
            }
            var view = Create(context, element);
            // When root is given but attachToRoot is false, Android also gives the view layout
            // parameters from root, but this stub does not.
            if (root != null && attachToRoot)
            {
                root.AddView(view);
                return root;
            }
            return view;
        }

        static void AddChildren(Context context, XElement element, ViewGroup group)
        {
            foreach (var child in element.Elements())
            {
                // Android gives the parent focus for a requestFocus element, but this stub drops
                // it.
                if (child.Name.LocalName == "requestFocus")
                    continue;
                if (child.Name.LocalName == "include")
                {
                    // Only the layout attribute is read, while Android also applies an include's
                    // android:id and layout_ attributes to the included root.
                    string layout = (string)child.Attribute("layout");
                    int id = AppResources.ValueOf("Layout", layout.Substring(layout.IndexOf('/') + 1));
                    Inflate(context, id, group, true);
                    continue;
                }
                group.AddView(Create(context, child));
            }
        }

        static View Create(Context context, XElement element)
        {
            var type = ResolveType(element.Name.LocalName, element.HasElements);
            var attrs = new XmlAttributeSet(element);
            View view;
            // Android needs the (Context, IAttributeSet) constructor and fails without it, but
            // this stub falls back to a Context-only constructor.
            var withAttrs = type.GetConstructor(new[] { typeof(Context), typeof(IAttributeSet) });
            if (withAttrs != null)
                view = (View)withAttrs.Invoke(new object[] { context, attrs });
            else
                view = (View)type.GetConstructor(new[] { typeof(Context) }).Invoke(new object[] { context });
            if (view is FrameView frame)
                frame.ElementName = element.Name.LocalName;
            if (view.Context == null)
                view.Context = context;

            // Only id, literal text, hint, visibility, checked and enabled are applied here, and
            // "@string/..." text is left unset, while Android applies all attributes and resolves
            // references.
            string id = Attr(element, "id");
            if (id != null)
                view.Id = AppResources.IdOf(id);
            if (view is TextView text)
            {
                string s = Attr(element, "text");
                if (s != null && !s.StartsWith("@"))
                    text.Text = s;
                text.Hint = Attr(element, "hint");
            }
            switch (Attr(element, "visibility"))
            {
                case "invisible": view.Visibility = ViewStates.Invisible; break;
                case "gone": view.Visibility = ViewStates.Gone; break;
            }
            if (view is CompoundButton button && Attr(element, "checked") == "true")
                button.Checked = true;
            if (Attr(element, "enabled") == "false")
                view.Enabled = false;

            if (view is ViewGroup group)
                AddChildren(context, element, group);
            return view;
        }

        /// <summary>
        /// A name without dots is a class of Android.Widget, Android.Views or Android.Webkit; a dotted
        /// name is a .NET type's full name, case ignored. Others become plain views.
        /// </summary>
        static Type ResolveType(string name, bool hasChildren)
        {
            lock (typeCache)
            {
                if (!typeCache.TryGetValue(name, out var type))
                {
                    var standIn = typeof(View).Assembly;
                    string simple = name.Substring(name.LastIndexOf('.') + 1);
                    if (name.Contains('.'))
                        type = Candidates()
                            .Select(a => a.GetType(name, false, true))
                            .FirstOrDefault(t => t != null && typeof(View).IsAssignableFrom(t));
                    if (type == null)
                        type = new[] { "Android.Widget.", "Android.Views.", "Android.Webkit." }
                            .Select(ns => standIn.GetType(ns + simple, false, false))
                            .FirstOrDefault(t => t != null && typeof(View).IsAssignableFrom(t) && !t.IsAbstract);
                    typeCache[name] = type;
                }
                // An element whose class is not found becomes a plain View or FrameView, where
                // Android throws an InflateException.
                return type ?? (hasChildren ? typeof(FrameView) : typeof(View));
            }
        }
    }
}
