/*
 * A list fragment with two fixed entries, a caution message and a friendly-apps entry, both built
 * from string resources. The entries are rebuilt each time the fragment resumes. Tapping entry 0
 * opens the market link, and tapping entry 1 starts the FriendlyApps activity.
 */
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using VELDATIX.Data.Core;
using Google.Analytics.Tracking;
using Java.Lang;

namespace Facts
{
	public class Info : ListFragment
	{
		public DataItem[] Items { get; private set; }

		private AppAdapter listAdapter;

		public Info ()
		{
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			return inflater.Inflate (Resource.Layout.empty, null);
		}

		public override void OnResume()
		{
			base.OnResume();

			this.InitData ();
			ListAdapter = listAdapter;
		}

		private void InitData()
		{
			Items = new []{ 
				new DataItem() { Description = GetString(Resource.String.cautionMessage)},
				new DataItem() { Description = GetString(Resource.String.friendlyApps)}};

			var listItemLenght = 80;
			// Each row shows at most 80 characters: a 120-character description shows its first
			// 80, and a 50-character one shows whole.
			var listItemTexts = Items.Select (e => string.Format ("{0}", e.Description.Substring (0, System.Math.Min (e.Description.Length, listItemLenght)))).ToArray ();
			this.listAdapter = new AppAdapter (this.Activity, listItemTexts);
		}

		public override void OnListItemClick(ListView l, View v, int position, long id)
		{
			base.OnListItemClick(l, v, position, id);
			// Positions depend on the order of Items in InitData, so reordering Items also
			// requires changing these cases.
			switch (position) {
			case 0:
				{
					var uri = Android.Net.Uri.Parse (GetString(Resource.String.linkToMarketFriendlyApps));
					var intent = new Intent(Intent.ActionView, uri);
					this.StartActivity(intent);
					break;
				}
			case 1:
				{
					this.Activity.StartActivity (typeof(FriendlyApps));
					break;
				}
			}
		}
	}
}
