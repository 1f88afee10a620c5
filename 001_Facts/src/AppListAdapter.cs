/*
 * Shows a list of FriendApp entries, each row holding the app's name at a width-scaled size and
 * its logo. When the entry carries logo bytes they are decoded on the spot. Otherwise, when it has
 * a logo URL, the bitmap is fetched on a background task and set on the UI thread once it arrives.
 * Rows are built once per position and cached, so the same view is returned for that position.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Android.Widget;
using VELDATIX.Data.Core;

namespace Facts
{
	/// <summary>
	/// Real Adapter class. 
	/// </summary>
    public class AppListAdapter : BaseAdapter
    {
		private readonly Activity context;
		public List<FriendApp> items = new List<FriendApp>();
        private System.Collections.Generic.Dictionary<int, View> views;
		

        public AppListAdapter(Activity context, List<FriendApp> items)
        {
            this.context = context;
            this.views = new System.Collections.Generic.Dictionary<int, View>();
            this.items = items;
		}

		public override int Count
		{
			get { return items.Count; }
		}

		public override Java.Lang.Object GetItem(int position)
		{
			return position;
		}

		public override long GetItemId(int position)
		{
			return position;
		}

		/// <summary>
		/// Unlike GetItem, which returns only the position, this returns the FriendApp entry
		/// itself; a position outside the list throws from the list indexer.
		/// </summary>
		public FriendApp GetItemAtPosition(int position)
		{
			return items[position];
		}

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            if(views.ContainsKey(position))
            {
                return views[position];
            }
            var item = items[position];

            var view = context.LayoutInflater.Inflate(Resource.Layout.AppListItemTemplate, parent, false) as LinearLayout;
            if (view == null)
                return null;

            var text = view.FindViewById(Resource.Id.TitleTextView) as TextView;
            var logoView = view.FindViewById(Resource.Id.appLogoView) as ImageView;

            text.Text = item.Name;
            // Same sizing rule as the category rows: a 720-pixel-wide screen gives 7.2 × 4.1 =
            // 29.52, truncated to 29 px.
            text.SetTextSize(ComplexUnitType.Px,
                             (float)(int) ((context.Resources.DisplayMetrics.WidthPixels/100.0)*4.1));
            // Logo bytes take precedence over LogoURL; with neither, the image view keeps whatever
            // the template sets.
            if(item.Logo != null)
            {
                Bitmap drawable = BitmapFactory.DecodeByteArray(item.Logo, 0, item.Logo.Length);
                logoView.SetImageBitmap(drawable);
            }
            else if(!string.IsNullOrEmpty(item.LogoURL))
            {
                // Fetches by URL off the UI thread; the bitmap is set on the row once it has been
                // loaded.
                Task.Run(() => BitmapHelper.GetBitmapByUrl(item.LogoURL))
                    .ContinueWith(task => context.RunOnUiThread(() => logoView.SetImageBitmap(task.Result)));
            }
            // The row is cached before a fetched logo arrives, and the continuation sets the
            // bitmap on this same cached view.
            views.Add(position, view);
            return view;
        }
    }
}
