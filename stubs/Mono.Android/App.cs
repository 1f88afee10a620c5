// Stand-in for Mono.Android: Android.App. The device (Phone.Device) drives each activity's
// lifecycle; starting and finishing are posted to it and run once the current call returns.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Phone;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public bool NoHistory { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
    }

    public static class Application
    {
        public static Context Context { get; internal set; }
    }

    /// <summary>The console shows no action bar, so hiding it changes nothing there.</summary>
    public class ActionBar : Java.Lang.Object
    {
        public void Hide()
        {
        }
    }

    public class Activity : Context
    {
        internal Lifecycle State;
        internal View Content;

        public Intent Intent { get; set; }

        /// <summary>The activity that embeds this one (a tab's host), else null.</summary>
        public Activity Parent { get; internal set; }

        public ActionBar ActionBar { get; } = new ActionBar();

        public LayoutInflater LayoutInflater => LayoutInflater.From(this);

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnPause()
        {
        }

        protected virtual void OnStop()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        /// <summary>The device keeps every activity in memory, so it never saves or restores state.</summary>
        protected virtual void OnSaveInstanceState(Bundle outState)
        {
        }

        public void SetContentView(int layoutResID)
        {
            SetContentView(LayoutInflater.Inflate(layoutResID, null));
        }

        public void SetContentView(View view)
        {
            Content = view;
        }

        public T FindViewById<T>(int id) where T : View
        {
            return Content?.FindViewById<T>(id);
        }

        public virtual void OnBackPressed()
        {
            Finish();
        }

        /// <summary>An embedded activity finishes its host.</summary>
        public void Finish()
        {
            if (Parent != null)
                Parent.Finish();
            else
                Device.Post(() => Device.Finish(this));
        }

        /// <summary>Runs the action on the device's one thread, with what the app posts there.</summary>
        public void RunOnUiThread(Action action)
        {
            Device.Post(action);
        }

        public void StartActivity(System.Type type)
        {
            StartActivity(new Intent(this, type));
        }

        public void StartActivity(Intent intent)
        {
            Device.Post(() => Device.Start(intent));
        }

        public void StartActivityForResult(Intent intent, int requestCode)
        {
            StartActivity(intent);
        }

        /// <summary>
        /// Steps through the lifecycle to target (create, start, resume; pause, stop, destroy),
        /// and after each step lets what this activity holds follow.
        /// </summary>
        internal void MoveTo(Lifecycle target)
        {
            while (State != target)
            {
                if (State < target)
                {
                    State++;
                    if (State == Lifecycle.Created)
                        OnCreate(null);
                    else if (State == Lifecycle.Started)
                        OnStart();
                    else
                        OnResume();
                }
                else
                {
                    State--;
                    if (State == Lifecycle.Started)
                        OnPause();
                    else if (State == Lifecycle.Created)
                        OnStop();
                    else
                        OnDestroy();
                }
                Follow();
            }
        }

        internal virtual void Follow()
        {
        }
    }

    public class TabActivity : Activity
    {
        public TabHost TabHost => FindViewById<TabHost>(Device.TabHostId);

        internal override void Follow()
        {
            TabHost?.Follow(State);
        }
    }

    [Flags]
    public enum PendingIntentFlags
    {
        UpdateCurrent = 0x08000000
    }

    public class PendingIntent : Java.Lang.Object
    {
        internal PendingIntent(Intent[] intents)
        {
            Intents = intents;
        }

        internal Intent[] Intents { get; }
    }

    public class Notification : Java.Lang.Object
    {
        internal string Title;
        internal string Text;
        internal bool AutoCancel;
        internal PendingIntent ContentIntent;

        public override string ToString()
        {
            return "\"" + Title + "\" \"" + Text + "\"";
        }
    }

    /// <summary>Posted notifications by id; a post with a used id replaces that notification.</summary>
    public class NotificationManager : Java.Lang.Object
    {
        readonly SortedDictionary<int, Notification> posted = new SortedDictionary<int, Notification>();

        public void Notify(int id, Notification notification)
        {
            lock (posted)
                posted[id] = notification;
            Console.WriteLine("notification: " + id + " " + notification);
        }

        internal string List()
        {
            lock (posted)
                return posted.Count == 0 ? "no notifications" : string.Join("\n", posted.Select(p => "notification: " + p.Key + " " + p.Value));
        }

        /// <summary>The notification with this id; an auto-cancel one is removed as it is opened.</summary>
        internal Notification Open(int id)
        {
            lock (posted)
            {
                if (!posted.TryGetValue(id, out var notification))
                    throw new ArgumentException("no notification " + id);
                if (notification.AutoCancel)
                    posted.Remove(id);
                return notification;
            }
        }
    }
}
