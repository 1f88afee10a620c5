// Stand-in for Mono.Android: Android.Views, Android.Util and Android.Text.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Phone;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8
    }

    public enum MotionEventActions
    {
        Down = 0,
        Up = 1
    }

    public class MotionEvent : Java.Lang.Object
    {
        internal MotionEvent(MotionEventActions action)
        {
            Action = action;
        }

        public MotionEventActions Action { get; }
    }

    public class View : Java.Lang.Object
    {
        internal Drawable Background;

        public View(Context context, IAttributeSet attrs = null)
        {
            Context = context;
        }

        public Context Context { get; }

        public int Id { get; set; }

        public ViewStates Visibility { get; set; }

        public bool Pressed { get; set; }

        public event EventHandler Click;

        public void SetBackgroundDrawable(Drawable d)
        {
            Background = d;
        }

        public void SetBackgroundColor(Color color)
        {
            Background = new Drawable { Name = color.ToString() };
        }

        public T FindViewById<T>(int id) where T : View
        {
            return (T)FindViewById(id);
        }

        public View FindViewById(int id)
        {
            if (Id == id)
                return this;
            return (this as ViewGroup)?.Children.Select(c => c.FindViewById(id)).FirstOrDefault(v => v != null);
        }

        /// <summary>Down presses the view; up releases it and performs its click.</summary>
        public virtual bool OnTouchEvent(MotionEvent e)
        {
            // Every view takes the touch and clicks on up, unlike Android, where a view that is
            // not clickable returns false and performs no click.
            Pressed = e.Action == MotionEventActions.Down;
            if (e.Action == MotionEventActions.Up)
                Click?.Invoke(this, EventArgs.Empty);
            return true;
        }

        /// <summary>The views shown inside this one: a group's children, a list's rows.</summary>
        internal virtual IEnumerable<View> Shown => Enumerable.Empty<View>();
    }

    public class ViewGroup : View
    {
        internal readonly List<View> Children = new List<View>();

        public ViewGroup(Context context, IAttributeSet attrs = null) : base(context, attrs)
        {
        }

        public void AddView(View child)
        {
            Children.Add(child);
        }

        internal override IEnumerable<View> Shown => Children;
    }

    public class LayoutInflater : Java.Lang.Object
    {
        readonly Context context;

        LayoutInflater(Context context)
        {
            this.context = context;
        }

        public static LayoutInflater From(Context context)
        {
            return new LayoutInflater(context);
        }

        public View Inflate(int resource, ViewGroup root)
        {
            return Inflate(resource, root, root != null);
        }

        /// <summary>Attached to root, the inflated layout gives root back; else its own top view.</summary>
        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var view = Device.Inflate(context, resource);
            if (root == null || !attachToRoot)
                return view;
            root.AddView(view);
            return root;
        }
    }
}

namespace Android.Util
{
    public interface IAttributeSet
    {
    }

    public enum ComplexUnitType
    {
        Px = 0
    }

    public enum LogPriority
    {
        Info = 4
    }

    public class DisplayMetrics : Java.Lang.Object
    {
        public int WidthPixels { get; set; }
    }

    /// <summary>The device log goes to standard error.</summary>
    public static class Log
    {
        public static int WriteLine(LogPriority priority, string tag, string msg)
        {
            // Gives 0, where Android gives the number of bytes written.
            Console.Error.WriteLine("log: " + priority + " " + tag + " " + msg);
            return 0;
        }
    }
}

namespace Android.Text
{
    public static class Html
    {
        class Spanned : Java.Lang.ICharSequence
        {
            readonly string text;

            public Spanned(string text)
            {
                this.text = text;
            }

            public override string ToString()
            {
                return text;
            }
        }

        /// <summary>The text with its markup rendered: tags dropped and entities decoded.</summary>
        public static Java.Lang.ICharSequence FromHtml(string source)
        {
            // Every tag is dropped, so a br or p gives no line break, unlike Android, which
            // renders them as newlines.
            return new Spanned(WebUtility.HtmlDecode(Regex.Replace(source, "<[^>]*>", "")));
        }
    }
}
