/*
 * Shows a portrait screen with a banner ad and a list of apps taken from CurrentInfo.FriendApps.
 * Tapping a row sends an analytics event labelled with that app's name, then opens the app's URL
 * with a view intent. OnStart and OnStop bracket the screen's visible time with analytics activity
 * start and stop calls.
 */
using VELDATIX.Data.Core;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Util;
using Android.Widget;
using Com.Google.Ads;
using Google.Analytics.Tracking;


namespace Facts
{
	/// <summary>
	/// Friendly apps list
	/// </summary>
	[Activity(Label = "FriendlyApps", Icon = "@drawable/icon", ScreenOrientation=ScreenOrientation.Portrait)]
	public class FriendlyApps : Activity
	{
		AdView aVMob;
		ListView lView;
		AppListAdapter adapter;
		RelativeLayout bg;

		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			// Create your application here
			SetContentView(Resource.Layout.more);
			ActionBar.Hide();
			bg = FindViewById<RelativeLayout> (Resource.Id.rlybg);
			bg.SetBackgroundDrawable(BackgroundHelper.MainBackground);
			aVMob =  FindViewById<AdView>(Resource.Id.addMob);
			AdRequest re = new AdRequest();
			aVMob.LoadAd(re);
	
			lView = FindViewById<ListView>(Resource.Id.lView);

			// The adapter holds the app list, so a row's Name and URL are read back from it by the
			// clicked position.
			adapter = new AppListAdapter (this, CurrentInfo.FriendApps);
			lView.Adapter = adapter;
			lView.ItemClick += (object sender, AdapterView.ItemClickEventArgs e) =>  {
				var tracker = EasyTracker.GetInstance (this);
				// The event goes out before the intent is started, so the tap is recorded even if
				// no activity can open the URL.
				tracker.Send (MapBuilder.CreateEvent (
					"ui_action",     // Event category (required)
					"button_press",  // Event action (required)
					adapter.GetItemAtPosition(e.Position).Name,  // Event label
					null)            // Event value
					.Build ());

				var uri = Android.Net.Uri.Parse (adapter.GetItemAtPosition (e.Position).URL);
				var intent = new Intent(Intent.ActionView, uri);
				this.StartActivity(intent);	
			};
		}

		protected override void OnStart() {
			base.OnStart ();
			EasyTracker.GetInstance (this).ActivityStart (this);
			// The local dispatch period is set to 5 on every start, not just once per process.
			GAServiceManager.Instance.SetLocalDispatchPeriod (5);
		}

		protected override void OnStop ()
		{
			base.OnStop ();
			EasyTracker.GetInstance (this).ActivityStop (this);

		}
	}
}
