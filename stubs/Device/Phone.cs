// The device host's driving logic (for the console and for tests): start the app on the Android
// stand-in, print the screen, and act on it as a user does. Every action waits for the UI loop to settle
// and the progress overlay to go.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using Android.App;
using Android.Host;
using Android.Support.Design.Widget;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidHUD;
using Xamarin.Controls;
using PointF = System.Drawing.PointF;

namespace Device
{
    public class Phone
    {
        readonly ConditionalWeakTable<Activity, IList<IMenuItem>> menus = new ConditionalWeakTable<Activity, IList<IMenuItem>>();

        /// <summary>Milliseconds the UI loop must stay quiet before an action counts as done; and the longest wait.</summary>
        public int SettleMillis { get; set; } = 300;
        public int TimeoutMillis { get; set; } = 60000;

        int errorsShown;

        public Assembly App { get; private set; }
        public Application Application { get; private set; }

        /// <summary>Loads the app assembly (its dependencies from its own folder), then starts it.</summary>
        public static Phone Start(string appAssemblyPath)
        {
            string dir = Path.GetDirectoryName(Path.GetFullPath(appAssemblyPath));
            AppDomain.CurrentDomain.AssemblyResolve += (s, e) =>
            {
                string file = Path.Combine(dir, new AssemblyName(e.Name).Name + ".dll");
                return File.Exists(file) ? Assembly.LoadFrom(file) : null;
            };
            var phone = new Phone();
            phone.Start(Assembly.LoadFrom(appAssemblyPath));
            return phone;
        }

        /// <summary>Creates the [Application] class, runs its OnCreate and starts the MainLauncher activity.</summary>
        public void Start(Assembly app)
        {
            App = app;
            Application = AndroidHost.StartApplication(AndroidHost.ApplicationClass(app));
            AndroidHost.StartActivity(AndroidHost.MainLauncher(app));
            WaitIdle();
        }

        /// <summary>Waits, as a person would, until the UI loop is quiet and no AndHUD overlay shows; false after TimeoutMillis.</summary>
        public bool WaitIdle()
        {
            var end = DateTime.UtcNow.AddMilliseconds(TimeoutMillis);
            while (DateTime.UtcNow < end && AndroidHost.WaitIdle(SettleMillis, Math.Max(0, (int)(end - DateTime.UtcNow).TotalMilliseconds)))
            {
                if (!AndroidHost.Dialogs.Contains(AndHUD.Shared.CurrentDialog))
                    return true;
                System.Threading.Thread.Sleep(50);
            }
            return false;
        }

        public bool WaitFor(Func<bool> condition) => AndroidHost.WaitFor(condition, TimeoutMillis);

        public Activity CurrentActivity => AndroidHost.CurrentActivity;
        public Dialog Dialog => AndroidHost.TopDialog;
        public IList<Dialog> Dialogs => AndroidHost.Dialogs;
        public Snackbar LastSnackbar => AndroidHost.Snackbars.LastOrDefault();
        public IList<Exception> Errors => AndroidHost.Errors;

        /// <summary>The title, message and buttons of the open dialog (null if none).</summary>
        public string DialogTitle => Dialog == null ? null : AndroidHost.DialogTitle(Dialog);
        public string DialogMessage => Dialog == null ? null : AndroidHost.DialogMessage(Dialog);
        public IList<string> DialogButtons => Dialog == null ? new List<string>() : AndroidHost.DialogButtons(Dialog);

        // ---- finding views ----

        IEnumerable<View> Roots()
        {
            foreach (var d in Dialogs.Reverse())
                if (AndroidHost.DialogView(d) != null)
                    yield return AndroidHost.DialogView(d);
            if (CurrentActivity != null)
                yield return CurrentActivity.Window.DecorView;
        }

        static IEnumerable<View> Tree(View root)
        {
            yield return root;
            foreach (var c in AndroidHost.Children(root))
                foreach (var v in Tree(c))
                    yield return v;
        }

        /// <summary>The view with this Resource.Id name (or, for a name that is no id, with this text): in the open dialogs (top first), then on the screen; a shown one before a hidden one (list rows repeat ids).</summary>
        public View Find(string idName)
        {
            int id = AndroidHost.IdValue(idName);
            return Roots().SelectMany(Tree).Where(v => id == 0 ? (v as TextView)?.Text == idName : v.Id == id).OrderBy(v => Shown(v) ? 0 : 1).FirstOrDefault();
        }

        static bool Shown(View view)
        {
            for (var v = view; v != null; v = v.Parent)
                if (v.Visibility != ViewStates.Visible)
                    return false;
            return true;
        }

        public T Find<T>(string idName) where T : View => Find(idName) as T;

        View Within(View root, string idName)
        {
            int id = AndroidHost.IdValue(idName);
            return Tree(root).FirstOrDefault(v => v.Id == id) ?? throw new ArgumentException("No view '" + idName + "' there");
        }

        /// <summary>A user can touch a view only when it and its parents are visible and, with a dialog open, only inside the top dialog.</summary>
        View Reachable(View view, string name)
        {
            if (view == null)
                throw new ArgumentException("No view '" + name + "' on the screen");
            if (AndroidHost.OtherAppOpen)
                throw new InvalidOperationException("Another app's screen is in front (back returns)");
            for (var v = view; v != null; v = v.Parent)
                if (v.Visibility != ViewStates.Visible)
                    throw new InvalidOperationException("'" + name + "' is not visible");
            var dialog = Dialog;
            if (dialog != null && !Tree(AndroidHost.DialogView(dialog) ?? new View(null)).Contains(view))
                throw new InvalidOperationException("A dialog covers the screen");
            return view;
        }

        // ---- acting ----

        public void Type(string idName, string text)
        {
            var view = Reachable(Find(idName), idName) as TextView ?? throw new ArgumentException("'" + idName + "' is not a text field");
            if (!view.Enabled)
                throw new InvalidOperationException("'" + idName + "' is disabled");
            AndroidHost.Type(view, text);
            WaitIdle();
        }

        /// <summary>Presses Enter in a field (its KeyPress handlers see Down then Up).</summary>
        public void Enter(string idName)
        {
            AndroidHost.Key(Reachable(Find(idName), idName), Keycode.Enter);
            WaitIdle();
        }

        public void Click(string idName) => Click(Reachable(Find(idName), idName), idName);

        void Click(View view, string name)
        {
            if (!view.Enabled)
                throw new InvalidOperationException("'" + name + "' is disabled");
            AndroidHost.Click(view);
            WaitIdle();
        }

        /// <summary>Clicks item index of a RecyclerView (or the view with viewIdInside inside that item).</summary>
        public void ClickItem(string listId, int index, string viewIdInside = null)
        {
            var list = Reachable(Find(listId), listId) as RecyclerView ?? throw new ArgumentException("'" + listId + "' is not a list");
            var holder = AndroidHost.HolderAt(list, index) ?? throw new ArgumentException("'" + listId + "' has no item " + index);
            var view = viewIdInside == null ? holder.ItemView : Within(holder.ItemView, viewIdInside);
            Click(Reachable(view, viewIdInside ?? listId + "[" + index + "]"), viewIdInside ?? listId + "[" + index + "]");
        }

        /// <summary>The items of the current activity's options menu (built once per activity, as the action bar does).</summary>
        public IList<IMenuItem> MenuItems()
        {
            var activity = CurrentActivity;
            return activity == null ? new List<IMenuItem>() : menus.GetValue(activity, AndroidHost.OptionsMenu);
        }

        /// <summary>Chooses a menu item by title or Resource.Id name ("up" is the home button).</summary>
        public void Menu(string titleOrId)
        {
            if (Dialog != null || AndroidHost.OtherAppOpen)
                throw new InvalidOperationException("A dialog or another app covers the screen");
            var item = MenuItems().FirstOrDefault(i => string.Equals(AndroidHost.MenuTitle(i), titleOrId, StringComparison.OrdinalIgnoreCase)
                                                   || AndroidHost.IdName(i.ItemId) == titleOrId)
                       ?? throw new ArgumentException("No menu item '" + titleOrId + "'");
            AndroidHost.SelectMenuItem(CurrentActivity, item);
            WaitIdle();
        }

        /// <summary>Presses a button of the top dialog by its text, or "positive"/"negative".</summary>
        public void PressDialogButton(string button)
        {
            var dialog = Dialog ?? throw new InvalidOperationException("No dialog is open");
            if (!AndroidHost.PressDialogButton(dialog, button))
                throw new ArgumentException("The dialog has no button '" + button + "'");
            WaitIdle();
        }

        public void PressSnackbar()
        {
            AndroidHost.PressSnackbarAction(LastSnackbar ?? throw new InvalidOperationException("No snackbar"));
            WaitIdle();
        }

        public void Back()
        {
            AndroidHost.Back();
            WaitIdle();
        }

        /// <summary>The picture file the camera returns next.</summary>
        public void Camera(string pictureFile) => AndroidHost.CameraPicture = pictureFile == null ? null : Path.GetFullPath(pictureFile);

        /// <summary>Draws one more stroke (a zigzag) on the signature pad.</summary>
        public void Sign(string idName)
        {
            var pad = Reachable(Find(idName), idName) as SignaturePadView ?? throw new ArgumentException("'" + idName + "' is not a signature pad");
            AndroidHost.Run(() =>
            {
                var points = pad.Points.ToList();
                float y = 60 + 40 * (points.Count(p => p.IsEmpty) + (points.Count > 0 ? 1 : 0));
                if (points.Count > 0)
                    points.Add(PointF.Empty);
                for (int i = 0; i <= 12; i++)
                    points.Add(new PointF(40 + i * 50, y + (i % 2 == 0 ? 0 : 60)));
                pad.LoadPoints(points.ToArray());
            });
            WaitIdle();
        }

        /// <summary>The HTML a WebView was loaded with.</summary>
        public string Html(string webViewId) => AndroidHost.WebViewHtml(Find<WebView>(webViewId) ?? throw new ArgumentException("'" + webViewId + "' is not a web view"));

        public void SaveHtml(string webViewId, string file) => File.WriteAllText(file, Html(webViewId) ?? string.Empty);

        /// <summary>
        /// Sets a member reached from a type of the app's assemblies: Namespace.Type.Field (a static
        /// field, for a setting the app's builds compile in) or Namespace.Type.Instance.member
        /// (state of a singleton). "null" sets null.
        /// </summary>
        public string SetField(string path, string value)
        {
            var names = path.Split('.');
            int split = names.Length;
            Type type = null;
            while (type == null && --split > 0)
                type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(string.Join(".", names.Take(split)))).FirstOrDefault(t => t != null);
            if (type == null)
                throw new ArgumentException("No type in '" + path + "'");
            object target = null;
            const BindingFlags any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;
            for (int i = split; i < names.Length; i++)
            {
                var member = type.GetMember(names[i], any).FirstOrDefault() ?? throw new ArgumentException("No member '" + names[i] + "' in " + type);
                var field = member as FieldInfo;
                var property = member as PropertyInfo;
                Type memberType = field?.FieldType ?? property.PropertyType;
                if (i < names.Length - 1)
                {
                    target = field != null ? field.GetValue(target) : property.GetValue(target);
                    type = memberType;
                    continue;
                }
                if (memberType.IsGenericType && memberType.GetGenericTypeDefinition() == typeof(List<>))
                {
                    // A list (such as the build's feature flags) gets the value added, as a build listing it would.
                    var list = (System.Collections.IList)(field != null ? field.GetValue(target) : property.GetValue(target));
                    var itemType = memberType.GetGenericArguments()[0];
                    AndroidHost.Run(() => list.Add(itemType.IsEnum ? Enum.Parse(itemType, value) : Convert.ChangeType(value, itemType, System.Globalization.CultureInfo.InvariantCulture)));
                    return path + " += " + value;
                }
                object converted = value == "null" ? null : memberType.IsEnum ? Enum.Parse(memberType, value) : Convert.ChangeType(value, memberType, System.Globalization.CultureInfo.InvariantCulture);
                AndroidHost.Run(() => { if (field != null) field.SetValue(target, converted); else property.SetValue(target, converted); });
            }
            return path + " = " + value;
        }

        // ---- the screen as text ----

        public string Screen()
        {
            return AndroidHost.Run(() =>
            {
                var sb = new StringBuilder();
                var activity = CurrentActivity;
                if (activity == null)
                    sb.AppendLine("== (no activity)");
                else
                {
                    sb.AppendLine("== " + activity.GetType().Name + (activity.ActionBar?.Title != null ? "  \"" + activity.ActionBar.Title + "\"" : ""));
                    var items = MenuItems();
                    if (items.Count > 0)
                        sb.AppendLine("menu: " + string.Join(" | ", items.Select(i => AndroidHost.MenuTitle(i) + (AndroidHost.IdName(i.ItemId) is string n ? " (" + n + ")" : ""))));
                    Dump(sb, activity.Window.DecorView, 0);
                }
                foreach (var d in Dialogs)
                {
                    sb.Append("== Dialog");
                    if (AndroidHost.DialogTitle(d) != null) sb.Append(" \"" + AndroidHost.DialogTitle(d) + "\"");
                    if (AndroidHost.DialogMessage(d) != null) sb.Append(": " + AndroidHost.DialogMessage(d));
                    foreach (var b in AndroidHost.DialogButtons(d)) sb.Append(" [" + b + "]");
                    sb.AppendLine();
                    if (AndroidHost.DialogView(d) != null)
                        Dump(sb, AndroidHost.DialogView(d), 1);
                }
                foreach (var s in AndroidHost.Snackbars)
                    sb.AppendLine("== Snackbar: " + s.Text + (AndroidHost.SnackbarAction(s) != null ? " [" + AndroidHost.SnackbarAction(s) + "]" : ""));
                foreach (var n in AndroidHost.Notifications)
                    sb.AppendLine("== Notification: " + n);
                if (AndroidHost.HeldLocks.Count > 0)
                    sb.AppendLine("== Held: " + string.Join(", ", AndroidHost.HeldLocks));
                if (AndroidHost.OtherAppOpen)
                    sb.AppendLine("== Another app's screen is open: " + AndroidHost.ExternalIntents.Last() + " (back returns)");
                var errors = Errors;
                foreach (var e in errors.Skip(errorsShown))
                    sb.AppendLine("!! " + e.GetType().Name + ": " + e.Message);
                errorsShown = errors.Count;
                return sb.ToString();
            });
        }

        /// <summary>Visible views: id name, type, text and state; list items with their index.</summary>
        void Dump(StringBuilder sb, View view, int depth)
        {
            if (view.Visibility != ViewStates.Visible)
                return;
            string name = AndroidHost.IdName(view.Id);
            string text = (view as TextView)?.Text;
            var children = AndroidHost.Children(view);
            bool show = name != null || !string.IsNullOrEmpty(text) || view is RecyclerView || view is CompoundButton || view is ImageView;
            if (show)
            {
                sb.Append(new string(' ', 2 * depth)).Append(AndroidHost.ElementName(view) ?? view.GetType().Name);
                if (name != null) sb.Append(' ').Append(name);
                if (text != null) sb.Append(" \"").Append(text.Replace("\n", "\\n")).Append('"');
                if (view is TextView tv && string.IsNullOrEmpty(text) && tv.Hint != null) sb.Append(" hint=\"").Append(tv.Hint).Append('"');
                if (view is CompoundButton cb) sb.Append(cb.Checked ? " [checked]" : " [unchecked]");
                if (view is RatingBar rb) sb.Append(" rating=").Append(rb.Rating).Append('/').Append(rb.NumStars);
                if (view is ImageView && AndroidHost.BackgroundName(view) != null) sb.Append(" @drawable/").Append(AndroidHost.BackgroundName(view));
                if (view is ImageView iv && AndroidHost.ImageBitmap(iv) != null) sb.Append(" bitmap=").Append(AndroidHost.ImageBitmap(iv).Width).Append('x').Append(AndroidHost.ImageBitmap(iv).Height);
                if (!view.Enabled) sb.Append(" [disabled]");
                if (view.IsFocused) sb.Append(" [focused]");
                if (view is RecyclerView) sb.Append(" (").Append(children.Count).Append(" items)");
                if (view is SignaturePadView pad) sb.Append(" strokes=").Append(pad.Points.Count(p => p.IsEmpty) + (pad.IsBlank ? 0 : 1));
                sb.AppendLine();
            }
            int childDepth = show ? depth + 1 : depth;
            for (int i = 0; i < children.Count; i++)
            {
                if (view is RecyclerView)
                {
                    sb.Append(new string(' ', 2 * childDepth)).Append('[').Append(i).AppendLine("]");
                    Dump(sb, children[i], childDepth + 1);
                }
                else
                    Dump(sb, children[i], childDepth);
            }
        }

        // ---- typed commands ----

        public const string Help =
@"commands:
  type <id> <text>                 set the text of a field
  enter <id>                       press Enter in a field
  click <id|text>                  click a view (by its id, or its text when it has none)
  item <listId> <index> [<id>]     click a list item (or a view inside it)
  menu <title or id>               choose an options menu item ('up' = home button)
  dialog <button text|positive|negative>
  snackbar                         press the snackbar's action
  back                             the Back key
  network on|off                   the phone's connection (off: airplane mode)
  camera <picture file>            the picture the camera returns next
  sign <id>                        draw a stroke on a signature pad
  html <webViewId> <file>          save a WebView's HTML to a file
  set <Namespace.Type.Member[.Member]> <value>
                                   set a static field of the app (as another build of it would) or a member reached from one;
                                   a list gets the value added
  show                             print the screen
  help, quit";

        /// <summary>Runs one typed command; answers the text to print.</summary>
        public string Execute(string line)
        {
            line = line.Trim();
            int sp = line.IndexOf(' ');
            string cmd = sp < 0 ? line : line.Substring(0, sp);
            string rest = sp < 0 ? "" : line.Substring(sp + 1).Trim();
            string[] words = rest.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            string Rest(int skip) => string.Join(" ", rest.Split(new[] { ' ' }, skip + 1).Skip(skip));
            switch (cmd)
            {
                case "": return "";
                case "help": return Help;
                case "show": return Screen();
                case "type": Type(words[0], Rest(1)); break;
                case "enter": Enter(words[0]); break;
                case "click": Click(words[0]); break;
                case "item": ClickItem(words[0], int.Parse(words[1]), words.Length > 2 ? words[2] : null); break;
                case "menu": Menu(rest); break;
                case "dialog": PressDialogButton(rest); break;
                case "snackbar": PressSnackbar(); break;
                case "back": Back(); break;
                case "network": AndroidHost.NetworkConnected = rest != "off"; return "network " + (AndroidHost.NetworkConnected ? "on" : "off");
                case "camera": Camera(rest); return "camera picture: " + rest;
                case "sign": Sign(words[0]); break;
                case "html": SaveHtml(words[0], Rest(1)); return "saved " + Rest(1);
                case "set": return SetField(words[0], Rest(1));
                default: return "unknown command '" + cmd + "' (help lists them)";
            }
            return Screen();
        }
    }
}
