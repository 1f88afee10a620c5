// The device stand-in: plays the phone that Mono.Android runs on. It keeps the activity stack,
// reads the app's resources and assets beside its assembly (Resources/, Assets/; ids and names
// by reflection over the app's Resource class), inflates layouts, posts notifications and
// prints the screen. stubs/Launcher drives it with typed commands.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Support.V4.View;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Phone
{
    enum Lifecycle
    {
        None,
        Created,
        Started,
        Resumed
    }

    /// <summary>The attributes of one layout element, by name without namespace.</summary>
    class Attributes : IAttributeSet
    {
        readonly XElement element;

        public Attributes(XElement element)
        {
            this.element = element;
        }

        public string this[string name] => element.Attributes().FirstOrDefault(a => a.Name.LocalName == name)?.Value;
    }

    public static class Device
    {
        internal const int ListId = 16908298, TabContentId = 16908305, TabHostId = 16908306, TabsId = 16908307;
        public const int SendId = 16908313, CancelId = 16908314;

        static readonly Dictionary<string, int> systemIds = new Dictionary<string, int>
        {
            ["list"] = ListId, ["tabcontent"] = TabContentId, ["tabhost"] = TabHostId, ["tabs"] = TabsId,
            ["send"] = SendId, ["cancel"] = CancelId
        };

        static readonly List<Activity> stack = new List<Activity>();
        static readonly Queue<Action> posted = new Queue<Action>();
        static List<Assembly> assemblies;
        static Dictionary<string, string> strings;
        static bool home;

        internal static readonly string Root = AppContext.BaseDirectory;
        internal static readonly Resources Resources = new Resources();
        internal static readonly AssetManager Assets = new AssetManager();
        internal static readonly NotificationManager Notifications = new NotificationManager();
        internal static System.Type Resource;

        static Activity Top => stack.LastOrDefault();

        /// <summary>Starts the app's MainLauncher activity.</summary>
        public static void Boot(Assembly app)
        {
            assemblies = app.GetReferencedAssemblies().Select(Assembly.Load).Prepend(app).ToList();
            Resource = app.GetTypes().First(t => t.Name == "Resource" && !t.IsNested);
            strings = XDocument.Load(Path.Combine(Root, "Resources/values/strings.xml")).Root.Elements("string")
                .ToDictionary(e => (string)e.Attribute("name"), e => e.Value);
            Application.Context = new Context();
            var main = app.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            Start(new Intent(Application.Context, main));
            Run();
        }

        internal static void Post(Action action)
        {
            lock (posted)
                posted.Enqueue(action);
        }

        /// <summary>Runs what the app has posted (activity starts and finishes) until nothing is left.</summary>
        public static void Run()
        {
            while (true)
            {
                Action next;
                lock (posted)
                {
                    if (posted.Count == 0)
                        return;
                    next = posted.Dequeue();
                }
                next();
            }
        }

        internal static string Name(string kind, int id)
        {
            if (kind == "Id" && systemIds.ContainsValue(id))
                return systemIds.First(p => p.Value == id).Key;
            return Fields(kind).FirstOrDefault(f => (int)f.GetRawConstantValue() == id)?.Name;
        }

        static int Id(string kind, string name)
        {
            if (kind == "Id" && systemIds.TryGetValue(name, out var id))
                return id;
            var field = Fields(kind).FirstOrDefault(f => f.Name == name) ?? throw new ArgumentException("no " + kind.ToLowerInvariant() + " " + name);
            return (int)field.GetRawConstantValue();
        }

        static IEnumerable<FieldInfo> Fields(string kind)
        {
            return Resource.GetNestedType(kind).GetFields().Where(f => f.IsLiteral);
        }

        internal static string GetString(int id)
        {
            return strings[Name("String", id)];
        }

        /// <summary>"@drawable/name": the PNG Resources/drawable/name.png.</summary>
        internal static Drawable Drawable(string reference)
        {
            var name = reference.Substring(reference.IndexOf('/') + 1);
            Id("Drawable", name);
            var data = File.ReadAllBytes(Path.Combine(Root, "Resources/drawable", name + ".png"));
            return new BitmapDrawable(BitmapFactory.DecodeByteArray(data, 0, data.Length)) { Name = name };
        }

        /// <summary>
        /// Builds Resources/layout/NAME.xml: a plain element is an Android.Widget or Android.Views
        /// type, a dotted one the type of that full name (case ignored); each is built with
        /// (Context, IAttributeSet) and takes its id, text, src and background.
        /// </summary>
        internal static View Inflate(Context context, int layout)
        {
            return Build(context, XDocument.Load(Path.Combine(Root, "Resources/layout", Name("Layout", layout) + ".xml")).Root);
        }

        static View Build(Context context, XElement element)
        {
            var name = element.Name.LocalName;
            var type = name.Contains('.')
                ? assemblies.SelectMany(a => a.GetTypes()).First(t => string.Equals(t.FullName, name, StringComparison.OrdinalIgnoreCase))
                : typeof(View).Assembly.GetType("Android.Widget." + name) ?? typeof(View).Assembly.GetType("Android.Views." + name);
            var attributes = new Attributes(element);
            var view = (View)Activator.CreateInstance(type, context, attributes);
            if (attributes["id"] is string id)
                view.Id = Id("Id", id.Substring(id.IndexOf('/') + 1));
            if (attributes["background"] is string background)
                view.SetBackgroundDrawable(Drawable(background));
            if (view is TextView text && attributes["text"] is string value)
                text.Text = value.StartsWith("@string/") ? strings[value.Substring(8)] : value;
            if (view is ImageView image && attributes["src"] is string src)
                image.SetImageDrawable(Drawable(src));
            if (view is ViewGroup group)
                foreach (var child in element.Elements())
                    group.AddView(Build(context, child));
            return view;
        }

        internal static Activity Create(Intent intent, Activity parent)
        {
            var activity = (Activity)Activator.CreateInstance(intent.Component);
            activity.Intent = intent;
            activity.Parent = parent;
            return activity;
        }

        /// <summary>
        /// An intent for an activity class opens it over the top one, which is paused and stopped
        /// (and leaves the stack if it is NoHistory); any other intent is printed and opens nothing.
        /// </summary>
        internal static void Start(Intent intent)
        {
            if (intent.Component == null)
            {
                Console.WriteLine("intent: " + intent);
                return;
            }
            var below = Top;
            var activity = Create(intent, null);
            Console.WriteLine("start: " + intent.Component.Name + Window(intent.Component.GetCustomAttribute<ActivityAttribute>()?.Theme));
            stack.Add(activity);
            home = false;
            below?.MoveTo(Lifecycle.Started);
            activity.MoveTo(Lifecycle.Resumed);
            if (below == null)
                return;
            below.MoveTo(Lifecycle.Created);
            if (below.GetType().GetCustomAttribute<ActivityAttribute>()?.NoHistory == true)
                Remove(below);
        }

        /// <summary>A theme's window background, from Resources/values/styles.xml.</summary>
        static string Window(string theme)
        {
            if (theme == null)
                return "";
            var style = XDocument.Load(Path.Combine(Root, "Resources/values/styles.xml")).Root.Elements("style")
                .First(s => "@style/" + (string)s.Attribute("name") == theme);
            var background = style.Elements("item").FirstOrDefault(i => (string)i.Attribute("name") == "android:windowBackground");
            return background == null ? "" : ", window background " + background.Value.Substring(background.Value.IndexOf('/') + 1);
        }

        static void Remove(Activity activity)
        {
            activity.MoveTo(Lifecycle.None);
            stack.Remove(activity);
        }

        internal static void Finish(Activity activity)
        {
            if (!stack.Contains(activity))
                return;
            activity.MoveTo(Lifecycle.Started);
            stack.Remove(activity);
            if (!home)
                Top?.MoveTo(Lifecycle.Resumed);
            Remove(activity);
        }

        /// <summary>The views on screen, Gone ones and what they hold left out.</summary>
        static IEnumerable<View> Visible(View view)
        {
            if (home || view == null || view.Visibility == ViewStates.Gone)
                return Enumerable.Empty<View>();
            return new[] { view }.Concat(view.Shown.SelectMany(Visible));
        }

        static View Find(string id)
        {
            var number = Id("Id", id);
            return Visible(Top?.Content).FirstOrDefault(v => v.Id == number) ?? throw new ArgumentException("no " + id + " on screen");
        }

        /// <summary>A finger down and up on the view: up performs its click.</summary>
        public static void Tap(string id)
        {
            var view = Find(id);
            view.OnTouchEvent(new MotionEvent(MotionEventActions.Down));
            view.OnTouchEvent(new MotionEvent(MotionEventActions.Up));
        }

        public static void Item(string listId, int row)
        {
            ((ListView)Find(listId)).PerformItemClick(row);
        }

        public static void Tab(int index)
        {
            ((TabActivity)Top).TabHost.Show(index);
        }

        public static void Page(int index)
        {
            Visible(Top?.Content).OfType<ViewPager>().First().CurrentItem = index;
        }

        /// <summary>Back goes to the top activity, or in a tab host to the shown tab's activity.</summary>
        public static void Back()
        {
            (Top is TabActivity tabs ? tabs.TabHost.CurrentActivity : Top)?.OnBackPressed();
        }

        /// <summary>The app goes to the background: its top activity is paused and stopped.</summary>
        public static void Home()
        {
            Top?.MoveTo(Lifecycle.Created);
            home = true;
        }

        public static string ListNotifications()
        {
            return Notifications.List();
        }

        /// <summary>Sends the notification's intents on a cleared stack.</summary>
        public static void Open(int id)
        {
            var notification = Notifications.Open(id);
            while (Top != null)
                Remove(Top);
            foreach (var intent in notification.ContentIntent.Intents)
                Start(intent);
        }

        /// <summary>The top activity's name, then its visible views, one a line, indented.</summary>
        public static string Screen()
        {
            if (home || Top == null)
                return "(home screen)";
            var text = new StringBuilder(Top.GetType().Name);
            Print(Top.Content, 1, text);
            return text.ToString();
        }

        static void Print(View view, int depth, StringBuilder text)
        {
            if (view == null || view.Visibility == ViewStates.Gone)
                return;
            text.Append('\n').Append(' ', 2 * depth).Append(view.GetType().Name);
            if (view.Id != 0)
                text.Append(' ').Append(Name("Id", view.Id));
            if (view is TextView textView && !string.IsNullOrEmpty(textView.Text))
                text.Append(" \"").Append(textView.Text).Append('"');
            var image = (view as ImageView)?.Image ?? view.Background;
            if (image != null)
                text.Append(" [").Append(image.Name).Append(']');
            foreach (var child in view.Shown)
                Print(child, depth + 1, text);
        }
    }
}
