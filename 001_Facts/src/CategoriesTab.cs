/*
 * Activity that hosts the categories fragment and swaps item-collection fragments into the same
 * frame when that fragment raises its events. The constructor creates one Categories instance and
 * subscribes to its three events, and that instance serves for the activity's lifetime. OnCreate
 * shows the list and, when the launching intent carries showDaily, stacks the daily item on top.
 * Each item view goes onto the back stack so Back returns to the list, and each sends a
 * ui_action/button_press analytics event labelled with its title.
 */
using Android.App;
using Android.OS;
using Android.Support.V4.App;
using Android.Widget;
using Google.Analytics.Tracking;
using System.Linq;
using System;
using Android.Content;

namespace Facts
{
    [Activity]
    public class CategoriesTab : FragmentActivity
    {
		Categories categories;
        public CategoriesTab()
        {
            // Subscribing in the constructor means the handlers are in place before the fragment
            // is first attached.
            categories = new Categories();
            categories.GoToCategory += (e, l) =>
                                                 {
                                                     InitCategoryFragment();
                                                 };
            categories.GoToTwenty += (e, l) =>
                                                 {
                                                     InitTwentyFragment();
                                                 };
			categories.GoToDaily += (e, l) =>
			                        {
			                        	InitDailyFragment();
			                        };
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.CategoriesTab);
			InitCategoriesFragment();
            // MainActivity sets this extra for a launch from the daily notification; the daily
            // fragment is committed after the categories one, so Back returns to the list.
            if (this.Intent.GetBooleanExtra("showDaily",false))
            {
                InitDailyFragment();
            }
        }
		

        protected override void OnSaveInstanceState(Bundle outState)
        {
            // The frame is replaced with the categories list again before state is saved, so any
            // item view shown in it is swapped out first.
            InitCategoriesFragment();
            base.OnSaveInstanceState(outState);
        }

        void InitCategoriesFragment()
        {
            // CommitAllowingStateLoss lets this run from OnSaveInstanceState, where a plain Commit
            // would throw; the change may then be lost if the activity is restored.
            SupportFragmentManager.BeginTransaction().Replace(Resource.Id.frameLayout1, categories)
			                .CommitAllowingStateLoss();
        }


        void InitCategoryFragment()
        {
            // Reads the group that Categories stored just before raising GoToCategory; index 0
            // opens the collection at its first item.
            var itemsCollection = new ItemsCollection(categories.Group.Name, categories.Group.Group, index: 0);
            SupportFragmentManager.BeginTransaction().Replace(Resource.Id.frameLayout1, itemsCollection)
				.AddToBackStack(null).CommitAllowingStateLoss();
			EasyTracker easyTracker = Google.Analytics.Tracking.EasyTracker.GetInstance(this);
			easyTracker.Send(Google.Analytics.Tracking.MapBuilder
                    .CreateEvent(
                        "ui_action", // Event category (required)
                        "button_press", // Event action (required)
                        categories.Group.Name, // Event label
                        null)            // Event value
                    .Build()
              );
        }

        void InitTwentyFragment()
        {
            var itemsCollection = new ItemsCollection(GetString(Resource.String.twenty), DataRepository.Instance.Service.TwentyItems.ToArray(), index: 0);
            SupportFragmentManager.BeginTransaction().Replace(Resource.Id.frameLayout1, itemsCollection)
				        .AddToBackStack(null).CommitAllowingStateLoss();
			EasyTracker easyTracker = Google.Analytics.Tracking.EasyTracker.GetInstance(this);
			easyTracker.Send(Google.Analytics.Tracking.MapBuilder
                    .CreateEvent(
                        "ui_action", // Event category (required)
                        "button_press", // Event action (required)
                        (GetString(Resource.String.twenty)), // Event label
                        null)            // Event value
                    .Build()
              );
        }

        public void InitDailyFragment()
        {
            // The single daily item is wrapped in a one-element array, so the collection holds
            // exactly one entry.
            var itemsCollection = new ItemsCollection(GetString(Resource.String.dailyitem), new[] { DataRepository.Instance.Service.DailyItem }, index: 0);
            SupportFragmentManager.BeginTransaction().Replace(Resource.Id.frameLayout1, itemsCollection)
				        .AddToBackStack(null).CommitAllowingStateLoss();
			EasyTracker easyTracker = Google.Analytics.Tracking.EasyTracker.GetInstance(this);
			easyTracker.Send(Google.Analytics.Tracking.MapBuilder
                    .CreateEvent(
                        "ui_action", // Event category (required)
                        "button_press", // Event action (required)
                        GetString(Resource.String.dailyitem), // Event label
                        null)            // Event value
                    .Build()
              );
        }
    }
}
