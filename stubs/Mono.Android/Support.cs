// Stand-in for Android Support v4: Android.Support.V4.App (fragments, NotificationCompat,
// TaskStackBuilder) and Android.Support.V4.View (ViewPager). Transactions run as they commit.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Util;
using Android.Views;
using Android.Widget;
using Phone;

namespace Android.Support.V4.App
{
    public class FragmentActivity : Activity
    {
        FragmentManager fragments;

        public FragmentManager SupportFragmentManager => fragments ?? (fragments = new FragmentManager(this));

        /// <summary>Back pops the fragment back stack first; when it is empty the activity finishes.</summary>
        public override void OnBackPressed()
        {
            if (!SupportFragmentManager.Pop())
                base.OnBackPressed();
        }

        internal override void Follow()
        {
            fragments?.Follow(State);
        }
    }

    public class Fragment : Java.Lang.Object
    {
        internal Lifecycle State;
        ViewGroup container;

        public FragmentActivity Activity { get; private set; }

        public FragmentManager FragmentManager { get; private set; }

        public Android.Views.View View { get; private set; }

        public virtual Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return null;
        }

        public virtual void OnStart()
        {
        }

        public virtual void OnResume()
        {
        }

        public string GetString(int resId)
        {
            return Activity.GetString(resId);
        }

        public void StartActivity(Intent intent)
        {
            Activity.StartActivity(intent);
        }

        internal void Attach(FragmentManager manager, ViewGroup container)
        {
            FragmentManager = manager;
            Activity = manager.Activity;
            this.container = container;
        }

        internal virtual void ViewCreated()
        {
        }

        /// <summary>Created makes the view and puts it into the container; None takes it out.</summary>
        internal void MoveTo(Lifecycle target)
        {
            // Going down runs no callback at all, unlike Android, which calls OnPause, OnStop and
            // OnDestroyView on the way down; here the only step down with an effect is reaching
            // None, which removes the view.
            while (State != target)
            {
                if (State < target)
                {
                    State++;
                    if (State == Lifecycle.Created)
                    {
                        View = OnCreateView(LayoutInflater.From(Activity), container, null);
                        container.AddView(View);
                        ViewCreated();
                    }
                    else if (State == Lifecycle.Started)
                        OnStart();
                    else
                        OnResume();
                }
                else if (--State == Lifecycle.None)
                {
                    container.Children.Remove(View);
                    View = null;
                }
            }
        }
    }

    /// <summary>Shows its adapter in the list with id @android:id/list; a row click calls OnListItemClick.</summary>
    public class ListFragment : Fragment
    {
        BaseAdapter adapter;
        ListView list;

        public BaseAdapter ListAdapter
        {
            set
            {
                adapter = value;
                if (list != null)
                    list.Adapter = value;
            }
        }

        public virtual void OnListItemClick(ListView l, Android.Views.View v, int position, long id)
        {
        }

        internal override void ViewCreated()
        {
            var shown = View.FindViewById<ListView>(Device.ListId);
            shown.Adapter = adapter;
            shown.ItemClick += (sender, e) => OnListItemClick(shown, e.View, e.Position, e.Id);
            list = shown;
        }
    }

    /// <summary>
    /// One fragment a container. Replace takes out the one shown there; the back stack remembers
    /// it, and popping puts it back with a new view.
    /// </summary>
    public class FragmentManager : Java.Lang.Object
    {
        readonly Dictionary<int, Fragment> shown = new Dictionary<int, Fragment>();
        readonly Stack<(int Container, Fragment Fragment)> backStack = new Stack<(int, Fragment)>();

        internal FragmentManager(FragmentActivity activity)
        {
            Activity = activity;
        }

        internal FragmentActivity Activity { get; }

        public FragmentTransaction BeginTransaction()
        {
            return new FragmentTransaction(this);
        }

        internal void Replace(int containerId, Fragment fragment, bool addToBackStack)
        {
            shown.TryGetValue(containerId, out var old);
            Put(containerId, fragment);
            if (addToBackStack)
                backStack.Push((containerId, old));
        }

        void Put(int containerId, Fragment fragment)
        {
            if (shown.Remove(containerId, out var old))
                old.MoveTo(Lifecycle.None);
            if (fragment == null)
                return;
            shown[containerId] = fragment;
            fragment.Attach(this, Activity.FindViewById<ViewGroup>(containerId));
            fragment.MoveTo(Activity.State);
        }

        internal bool Pop()
        {
            if (backStack.Count == 0)
                return false;
            var (container, fragment) = backStack.Pop();
            Put(container, fragment);
            return true;
        }

        internal void Follow(Lifecycle state)
        {
            foreach (var fragment in shown.Values.ToList())
                fragment.MoveTo(state);
        }
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        readonly FragmentManager manager;
        int containerId;
        Fragment fragment;
        bool addToBackStack;

        internal FragmentTransaction(FragmentManager manager)
        {
            this.manager = manager;
        }

        public FragmentTransaction Replace(int containerViewId, Fragment fragment)
        {
            containerId = containerViewId;
            this.fragment = fragment;
            return this;
        }

        public FragmentTransaction AddToBackStack(string name)
        {
            // The name is ignored here, while Android keeps it on the back stack entry so that a
            // pop by name can find it.
            addToBackStack = true;
            return this;
        }

        /// <summary>
        /// This stub always returns 0, unlike Android, which returns the id of the back stack entry
        /// when AddToBackStack was called and a negative number otherwise.
        /// </summary>
        public int Commit()
        {
            manager.Replace(containerId, fragment, addToBackStack);
            return 0;
        }

        public int CommitAllowingStateLoss()
        {
            return Commit();
        }
    }

    public class NotificationCompat
    {
        public class Builder : Java.Lang.Object
        {
            readonly Notification notification = new Notification();

            public Builder(Context context)
            {
            }

            public Builder SetAutoCancel(bool autoCancel)
            {
                notification.AutoCancel = autoCancel;
                return this;
            }

            public Builder SetContentIntent(PendingIntent intent)
            {
                notification.ContentIntent = intent;
                return this;
            }

            public Builder SetContentTitle(string title)
            {
                notification.Title = title;
                return this;
            }

            public Builder SetContentText(string text)
            {
                notification.Text = text;
                return this;
            }

            /// <summary>The console shows notifications as text, without their icon.</summary>
            public Builder SetSmallIcon(int icon)
            {
                return this;
            }

            public Notification Build()
            {
                return notification;
            }
        }
    }

    /// <summary>The intents a notification starts, in order, on a cleared stack.</summary>
    public class TaskStackBuilder : Java.Lang.Object
    {
        readonly List<Intent> intents = new List<Intent>();

        public static TaskStackBuilder Create(Context context)
        {
            return new TaskStackBuilder();
        }

        /// <summary>No activity here declares a parent activity, so there is none to add.</summary>
        public TaskStackBuilder AddParentStack(Java.Lang.Class sourceActivityClass)
        {
            return this;
        }

        public TaskStackBuilder AddNextIntent(Intent nextIntent)
        {
            intents.Add(nextIntent);
            return this;
        }

        public PendingIntent GetPendingIntent(int requestCode, int flags)
        {
            // The request code and flags are ignored here, while Android uses them to decide
            // whether an existing pending intent is reused, updated or cancelled.
            return new PendingIntent(intents.ToArray());
        }
    }
}

namespace Android.Support.V4.View
{
    public abstract class FragmentStatePagerAdapter : Java.Lang.Object
    {
        protected FragmentStatePagerAdapter(FragmentManager fm)
        {
            Manager = fm;
        }

        internal FragmentManager Manager { get; }

        public abstract int Count { get; }

        public abstract Fragment GetItem(int position);
    }

    /// <summary>Shows one page, the fragment of CurrentItem; moving to another page raises PageSelected.</summary>
    public class ViewPager : ViewGroup
    {
        FragmentStatePagerAdapter adapter;
        Fragment page;
        int current;

        public ViewPager(Context context, IAttributeSet attrs = null) : base(context, attrs)
        {
        }

        public class PageSelectedEventArgs : EventArgs
        {
            internal PageSelectedEventArgs(int position)
            {
                Position = position;
            }

            public int Position { get; }
        }

        public event EventHandler<PageSelectedEventArgs> PageSelected;

        public FragmentStatePagerAdapter Adapter
        {
            get { return adapter; }
            set
            {
                adapter = value;
                ShowPage();
            }
        }

        /// <summary>A page past either end is taken as the last or the first.</summary>
        public int CurrentItem
        {
            get { return current; }
            set
            {
                value = Math.Max(0, Math.Min(value, adapter.Count - 1));
                if (value == current)
                    return;
                current = value;
                ShowPage();
                PageSelected?.Invoke(this, new PageSelectedEventArgs(value));
            }
        }

        void ShowPage()
        {
            page?.MoveTo(Lifecycle.None);
            page = adapter.GetItem(current);
            page.Attach(adapter.Manager, this);
            // The page only reaches Created, so its OnStart and OnResume never run, and the
            // activity never moves it because it is not among the manager's shown fragments. In
            // Android the adapter adds its pages to the fragment manager, which starts and resumes
            // them with the activity, and the pager also keeps the neighbouring pages.
            page.MoveTo(Lifecycle.Created);
        }
    }
}
