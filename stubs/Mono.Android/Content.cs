// Stand-in for Mono.Android: Android.Content (+ .Res, .PM), Android.OS, Android.Net,
// Android.Runtime and Android.Media. Resources and assets are read by the device (Phone.Device).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Util;
using Phone;

namespace Android.Content
{
    public class Context : Java.Lang.Object
    {
        public const string NotificationService = "notification";

        public Resources Resources => Device.Resources;

        public AssetManager Assets => Device.Assets;

        public Resources.Theme Theme => new Resources.Theme();

        public Context ApplicationContext => Application.Context;

        public string GetString(int resId)
        {
            return Device.GetString(resId);
        }

        public Java.Lang.Object GetSystemService(string name)
        {
            // Any name other than the notification service gives null in this stub, whereas
            // Android returns the matching system service for names such as the alarm or location
            // service.
            return name == NotificationService ? Device.Notifications : null;
        }
    }

    [Flags]
    public enum ActivityFlags
    {
        NewTask = 0x10000000
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraText = "android.intent.extra.TEXT";

        internal readonly Dictionary<string, object> Extras = new Dictionary<string, object>();

        public Intent(Context packageContext, System.Type type)
        {
            // The package context is ignored and only the activity class is kept, whereas Android
            // takes the component's package from that context.
            Component = type;
        }

        public Intent(string action, Android.Net.Uri uri = null)
        {
            Action = action;
            Data = uri;
        }

        /// <summary>The activity class this intent starts; null for an intent that leaves the app.</summary>
        internal System.Type Component { get; }

        public string Action { get; private set; }

        public Android.Net.Uri Data { get; }

        public string Type { get; private set; }

        internal ActivityFlags Flags { get; private set; }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public Intent PutExtra(string name, bool value)
        {
            Extras[name] = value;
            return this;
        }

        public Intent PutExtra(string name, string value)
        {
            Extras[name] = value;
            return this;
        }

        public Intent PutExtras(Bundle extras)
        {
            foreach (var extra in extras.Map)
                Extras[extra.Key] = extra.Value;
            return this;
        }

        public Intent SetAction(string action)
        {
            Action = action;
            return this;
        }

        public Intent SetType(string type)
        {
            Type = type;
            return this;
        }

        public bool GetBooleanExtra(string name, bool defaultValue)
        {
            return Extras.TryGetValue(name, out var value) && value is bool flag ? flag : defaultValue;
        }

        public override string ToString()
        {
            // The text is the action, data, type and extras joined by spaces, unlike Android's
            // "Intent { act=... dat=... }" form.
            var parts = new[] { Action, Data?.ToString(), Type == null ? null : "type=" + Type,
                Extras.Count == 0 ? null : "extras={" + string.Join(", ", Extras.Select(e => e.Key + "=" + e.Value)) + "}" };
            return string.Join(" ", parts.Where(p => p != null));
        }
    }
}

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        /// <summary>
        /// The width is fixed at 1080 pixels, whereas Android reports the real screen's metrics.
        /// </summary>
        public DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics { WidthPixels = 1080 };

        public class Theme : Java.Lang.Object
        {
            public TypedArray ObtainStyledAttributes(IAttributeSet set, int[] attrs, int defStyleAttr, int defStyleRes)
            {
                return new TypedArray((Attributes)set, attrs);
            }
        }
    }

    /// <summary>
    /// The values of a styleable's attributes in one layout element, by index into the styleable.
    /// </summary>
    public class TypedArray : Java.Lang.Object
    {
        readonly Attributes set;
        readonly int[] attrs;

        internal TypedArray(Attributes set, int[] attrs)
        {
            this.set = set;
            this.attrs = attrs;
        }

        string Value(int index)
        {
            return set?[Device.Name("Attribute", attrs[index])];
        }

        public Drawable GetDrawable(int index)
        {
            var value = Value(index);
            return value == null ? null : Device.Drawable(value);
        }

        public bool GetBoolean(int index, bool defValue)
        {
            var value = Value(index);
            return value == null ? defValue : bool.Parse(value);
        }

        /// <summary>
        /// Recycle does nothing in this stub, unlike Android, where it returns the array for reuse
        /// and the array must not be read afterwards.
        /// </summary>
        public void Recycle()
        {
        }
    }

    /// <summary>The app's Assets folder, copied beside its assembly.</summary>
    public class AssetManager : Java.Lang.Object
    {
        static string FullPath(string path)
        {
            return Path.Combine(Device.Root, "Assets", path);
        }

        public string[] List(string path)
        {
            return Directory.GetFiles(FullPath(path)).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray();
        }

        public Stream Open(string fileName)
        {
            return File.OpenRead(FullPath(fileName));
        }
    }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation
    {
        Portrait = 1
    }
}

namespace Android.OS
{
    public class Bundle : Java.Lang.Object
    {
        internal readonly Dictionary<string, object> Map = new Dictionary<string, object>();
    }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        readonly string text;

        Uri(string text)
        {
            this.text = text;
        }

        public static Uri Parse(string uriString)
        {
            return new Uri(uriString);
        }

        public override string ToString()
        {
            return text;
        }
    }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        static bool updated;

        /// <summary>Hands the app's resource ids to its libraries once, through the app's Resource.UpdateIdValues.</summary>
        public static void UpdateIdValues()
        {
            if (updated)
                return;
            updated = true;
            Device.Resource?.GetMethod("UpdateIdValues")?.Invoke(null, null);
        }
    }
}

namespace Android.Media
{
    /// <summary>The app imports this namespace and uses nothing from it.</summary>
    internal static class NamespaceMarker
    {
    }
}
