/*
 * Supplies a list view with one row per string, each inflated from a category template whose title
 * shows the string in a text size scaled to the screen width. Each row is built once and kept in a
 * dictionary keyed by position, so later requests for that position get the same view back.
 */
using System.Linq;
using Android.App;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Facts
{
	/// <summary>
	/// Real Adapter class. 
	/// </summary>
    public class AppAdapter : BaseAdapter
	{
		private readonly Activity context;
		public string[] items;
        /// <summary>
        /// Rows already built, keyed by list position; entries are only ever added, so a position
        /// keeps the view it got first.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, View> views;


        public AppAdapter(Activity context, string[] items)
        {
            this.context = context;
            this.views = new System.Collections.Generic.Dictionary<int, View>();
            this.items = items;
		}

		public override int Count
		{
			get { return items.Count(); }
		}

		public override Java.Lang.Object GetItem(int position)
		{
			// Returns the position itself rather than the string at it.
			return position;
		}

		public override long GetItemId(int position)
		{
			return position;
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
            if (views.ContainsKey(position))
            {
                return views[position];
            }
			var item = items[position];

			var view = context.LayoutInflater.Inflate(Resource.Layout.AppCategoryTemplate, parent, false) as LinearLayout;
			if (view == null)
				return null;

            var text = view.FindViewById(Resource.Id.TitleTextView) as TextView;
            text.Text = item;
            // The size is 4.1% of the screen width in pixels, truncated: a 1080-pixel-wide screen
            // gives 10.8 × 4.1 = 44.28, so 44 px.
            text.SetTextSize(ComplexUnitType.Px,
                             (float)(int)((context.Resources.DisplayMetrics.WidthPixels / 100.0) * 4.1));

            views.Add(position,view);
			return view;
		}
	}
}
