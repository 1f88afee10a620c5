/*
 * Activity that hosts the favorites list and opens a tapped favorite in an item collection. One
 * Favorites fragment is created in the constructor, with its GoToItem event wired to ShowItem. On
 * every start, and again before state is saved, the frame is replaced with the list. ShowItem
 * pushes a collection of all favorites, opened at the tapped position, onto the back stack and
 * logs an analytics event.
 */
using Android.App;
using Android.OS;
using Android.Support.V4.App;
using Android.Widget;
using Google.Analytics.Tracking;
using System;
using Android.Content;

namespace Facts
{
    [Activity]
    public class FavoritesTab : FragmentActivity
    {
		Favorites favorites;

        public FavoritesTab()
        {
			favorites = new Favorites();
			favorites.GoToItem += (e, l) =>
									   {
                                           ShowItem();
									   };
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.FavoritesTab);
        }

        protected override void OnStart()
        {
            base.OnStart();
			// Because this runs on every start, returning to the tab shows the list again even if
			// an item was open.
			ShowFavorites();
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
			ShowFavorites();
			base.OnSaveInstanceState(outState);
        }

		void ShowFavorites()
		{
			// Kept off the back stack, so Back from the list leaves the tab instead of emptying it.
			SupportFragmentManager.BeginTransaction().Replace(Resource.Id.frameLayout2, favorites)
				.CommitAllowingStateLoss();
		}

        void ShowItem()
        {
			// Uses the favorites array and the tapped position as they stood when the list was
			// last built on resume.
			var itemsCollection = new ItemsCollection(GetString(Resource.String.favorites), favorites.Items, index: favorites.Position);
			SupportFragmentManager.BeginTransaction().Replace(Resource.Id.frameLayout2, itemsCollection)
						.AddToBackStack(null).CommitAllowingStateLoss();
			EasyTracker easyTracker = Google.Analytics.Tracking.EasyTracker.GetInstance(this);	
			easyTracker.Send(Google.Analytics.Tracking.MapBuilder
                    .CreateEvent(
                        "ui_action", // Event category (required)
                        "button_press", // Event action (required)
                        GetString(Resource.String.favorites), // Event label
                        null)            // Event value
                    .Build()
              );
		}
    }
}
