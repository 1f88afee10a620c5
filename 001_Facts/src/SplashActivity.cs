/*
 * The launcher splash screen: it sets up the Parse client, loads the current info, waits one
 * second, and starts MainActivity. NoHistory keeps it off the back stack.
 */
using VELDATIX.Data.Core;
using System.Threading;
using Android.App;
using Android.OS;
using Parse;
using Android.Content.PM;

namespace Facts
{
	/// <summary>
	/// Splash screen activity
	/// </summary>
	[Activity(Theme="@style/Theme.Splash", MainLauncher = true, NoHistory = true)]
	public class SplashActivity : Activity
	{
		public SplashActivity()
		{
		}

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			// Initialize parse data
			ParseClient.Initialize ("YOUR_PARSE_APPLICATION_ID", "YOUR_PARSE_DOTNET_KEY");
			ParseDataHelper.InitCurrentInfo ();
			// The one-second wait runs on the UI thread, so the splash theme stays on screen and
			// the thread is blocked during it.
			Thread.Sleep(1000);
			this.StartActivity(typeof(MainActivity));
		}
	}
}
