/*
 * Hosts the Info fragment in the tab layout. Every OnStart replaces the tab content with the same
 * Info instance and sends an analytics event labelled with the infos label.
 */
using Android.App;
using Android.OS;
using Android.Support.V4.App;
using Com.Google.Ads;
using Google.Analytics.Tracking;

namespace Facts
{
	/// <summary>
	/// Infos tab
	/// </summary>
	[Activity]
	public class InfoTab : FragmentActivity
	{
		Info infos;

		public InfoTab()
		{
			// One Info instance is created with the activity and reused by every replace in
			// ShowInfos.
			this.infos = new Info();
		}

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			// Create your application here
			SetContentView(Resource.Layout.tab_main);
		}

		protected override void OnStart()
		{
			base.OnStart();

			this.ShowInfos();
		}

		private void ShowInfos()
		{
			SupportFragmentManager.BeginTransaction()
				.Replace(Resource.Id.tab_main_content, this.infos)
				.Commit();
			var tracker = EasyTracker.GetInstance (this);
			tracker.Send (MapBuilder.CreateEvent (
				"ui_action",     // Event category (required)
				"button_press",  // Event action (required)
				GetString(Resource.String.infosLabel),  // Event label
				null)            // Event value
				.Build ());
		}
	}
}
