/*
 * Top-level portrait activity that builds three tabs, each running its own activity, and polls for
 * a new daily item while it is paused. A static timer is armed in OnPause with a one-minute
 * interval and disarmed in OnResume. On each tick it checks the repository and, when a new daily
 * item exists, posts a notification from a worker thread. Tapping that notification reopens this
 * activity with the action Daily, which starts the categories tab with the showDaily extra.
 * Analytics tracking starts and stops with the activity's visible lifetime.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using System.Timers;
using VELDATIX.Data.Core;

namespace Facts
{


    [Activity(Label = "Facts", Icon="@drawable/icon",ScreenOrientation=ScreenOrientation.Portrait)]
    public class MainActivity : TabActivity
    {
        /// <summary>
        /// Fixed id passed to Notify for the daily notification.
        /// </summary>
        public static readonly int ButtonClickNotificationId = 1000;
        /// <summary>
        /// Static, so one timer is shared by every instance of this activity and outlives each one;
        /// its Elapsed event fires on a thread-pool thread, not the UI thread.
        /// </summary>
        public static Timer timer = new Timer();

        public MainActivity()
        {
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.Main);
            ActionBar.Hide();
            // Stops any polling left running by an earlier instance's OnPause before the tabs are
            // built.
            MainActivity.timer.Stop();
            // Matches the action set in LocalNotification, so a launch from the notification opens
            // the daily item inside the categories tab.
            if (Intent.Action == "Daily")
            {
                var intent1 = new Intent(this, typeof(CategoriesTab))
                    .AddFlags(ActivityFlags.NewTask)
                    .PutExtra("showDaily",true);
                CreateCategoriesTab(intent1);
            }
            else
            {
                CreateCategoriesTab();
            }
            CreateFavoritesTab();
            CreateInfoTab();
        }

        protected override void OnStart()
        {
            base.OnStart();
            // Get an Analytics tracker to report app starts and uncaught exceptions etc.
            Google.Analytics.Tracking.EasyTracker.GetInstance(this).ActivityStart(this);

            Google.Analytics.Tracking.GAServiceManager.Instance.SetLocalDispatchPeriod(5);
        
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Stops the polling and takes off the handler that OnPause added, so nothing is posted
            // while the app is in front and the next pause adds it only once.
            timer.Stop();
            timer.Elapsed -= timer_TimerTick;
        }

        protected override void OnStop()
        {
            base.OnStop();
            // Stop Analytics tracking.
            Google.Analytics.Tracking.EasyTracker.GetInstance(this).ActivityStop(this);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // The shared timer outlives this activity, so its handler is taken off here.
            timer.Elapsed -= timer_TimerTick;
        }

        /// <summary>
        /// Used for the notification launch: it takes a prepared intent carrying showDaily and,
        /// unlike the other overload, leaves the tab dividers as they are.
        /// </summary>
        private void CreateCategoriesTab(Intent intent)
        {
            TabHost.TabSpec spec = TabHost.NewTabSpec("categories");
            View indicatorView = LayoutInflater.From(TabHost.Context).Inflate(Resource.Layout.TabCategoriesTemplate, null);
            spec.SetIndicator(indicatorView);
            spec.SetContent(intent);
            TabHost.AddTab(spec);
        }

        private void CreateInfoTab()
        {
            var intent = new Intent(this, typeof(InfoTab));
            intent.AddFlags(ActivityFlags.NewTask);
            TabHost.TabSpec spec = TabHost.NewTabSpec("info");
            View indicatorView = LayoutInflater.From(TabHost.Context).Inflate(Resource.Layout.TabInfoTemplate, null);
            spec.SetIndicator(indicatorView);
            spec.SetContent(intent);
            TabHost.AddTab(spec);
        }

        private void CreateCategoriesTab()
        {
            var intent = new Intent(this, typeof(CategoriesTab));
            intent.AddFlags(ActivityFlags.NewTask);
            TabHost.TabSpec spec = TabHost.NewTabSpec("categories");
            View indicatorView = LayoutInflater.From(TabHost.Context).Inflate(Resource.Layout.TabCategoriesTemplate, null);
            spec.SetIndicator(indicatorView);
            spec.SetContent(intent);
            TabHost.AddTab(spec);

            TabHost.TabWidget.ShowDividers = ShowDividers.None;
        }

        private void CreateFavoritesTab()
        {
            var intent = new Intent(this, typeof(FavoritesTab));
            intent.AddFlags(ActivityFlags.NewTask);

            TabHost.TabSpec spec = TabHost.NewTabSpec("favorites");
            View indicatorView = LayoutInflater.From(TabHost.Context).Inflate(Resource.Layout.TabFavoritesTemplate, null);
            spec.SetIndicator(indicatorView);
            spec.SetContent(intent);
            TabHost.AddTab(spec);
        }

        protected override void OnPause()
        {
            base.OnPause();   // Always call the superclass first

            // Adds the handler that OnResume and OnDestroy take off again.
            timer.Elapsed += timer_TimerTick;
            TimeSpan span = new TimeSpan(0, 1, 0);
            // One minute: TotalSeconds is 60, so Interval is 60000 milliseconds.
            timer.Interval = span.TotalSeconds * 1000;
            timer.Enabled = true;
            timer.Start();

        }

        void timer_TimerTick(object sender, ElapsedEventArgs e)
        {
            // Runs off the UI thread; while IsNewDailyItem stays true, each one-minute tick posts
            // the notification again.
            if (DataRepository.Instance.Service.IsNewDailyItem)
            {
                System.Threading.ThreadPool.QueueUserWorkItem(o => 
                    {
                        LocalNotification();
  
                    });
            }
        }

        private void LocalNotification()
        {
            Bundle extras = new Bundle();

            //Build a new Intent object with context of main activity.
            var main_intent = new Intent(this, typeof(MainActivity));
            //Use this action when you want the intent or
            //activity to open a specific fragment in your main layout.
            main_intent.SetAction("Daily");
            main_intent.PutExtras(extras);

            // Builds a back stack from MainActivity's declared parent activities, if any, with the
            // Daily intent on top.
            Android.Support.V4.App.TaskStackBuilder backStackBuilder =
                Android.Support.V4.App.TaskStackBuilder.Create(this);
            backStackBuilder.AddParentStack(
                Java.Lang.Class.FromType(typeof(MainActivity)));
            backStackBuilder.AddNextIntent(main_intent);
            // Request code 0 with UpdateCurrent makes each new notification reuse and refresh the
            // same pending intent instead of creating another.
            PendingIntent pi = backStackBuilder.GetPendingIntent
                     (0, (int)PendingIntentFlags.UpdateCurrent);

            // Auto-cancel removes the notification once it is tapped; its text is the current
            // daily item's description.
            NotificationCompat.Builder builder =
                new NotificationCompat.Builder(this)
                .SetAutoCancel(true)
                .SetContentIntent(pi)
                .SetContentTitle(GetString(Resource.String.dailyitem))
                .SetSmallIcon(Resource.Drawable.Icon)
                .SetContentText(DataRepository.Instance.Service.DailyItem.Description);

            NotificationManager notificationManager =
                (NotificationManager)GetSystemService(Context.NotificationService);

            // Reusing the same id replaces a notification still on screen instead of adding
            // another.
            notificationManager.Notify(ButtonClickNotificationId, builder.Build());
        }
    }
}
