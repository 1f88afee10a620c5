/*
 * A list adapter that shows GroupItem names, either all groups from the repository or a list
 * passed by the caller. Each row is inflated once and cached by position. RelatedGroupItem rows
 * get a fixed background color and white text. GetItem returns the position itself, so callers use
 * GetItemAtPosition to get the group.
 */
using System.Collections.Generic;

using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using VELDATIX.Data.Core;
using Android.App;
using Android.Graphics;

namespace Facts
{
	/// <summary>
	/// List view adapter
	/// </summary>
	public class ListViewAdapter : BaseAdapter {
		readonly Activity context;
		/// <summary>
		/// Rows are cached per position and convertView is never reused, so there is one view for
		/// every row shown.
		/// </summary>
		Dictionary<int, View> views;
		public List<GroupItem> items = new List<GroupItem>();

		public ListViewAdapter (Activity context) {
			this.context = context;
			this.views = new Dictionary<int, View> ();

			foreach (var group in DataRepository.Instance.Service.Groups)
			{
				this.items.Add(group);
			}
		}

		public ListViewAdapter (Activity context, List<GroupItem> listItems) {
			this.context = context;
			this.views = new Dictionary<int, View> ();
			// The caller's list is stored by reference, so later changes to it show up through
			// Count and GetView.
			this.items = listItems;
		}

		public override int Count {
			get { return items.Count; }
		}

		public override Java.Lang.Object GetItem (int position)
		{
			return position;
		}

		public override long GetItemId (int position)
		{
			return position;
		}

		public GroupItem GetItemAtPosition(int position)
		{
			return items[position];
		}

		public override View GetView (int position, View convertView, ViewGroup parent)
		{
			// A cached row is returned as is, so it won't change if the item at that position
			// changes later.
			if (views.ContainsKey (position))
				return views [position];

			var item = items [position];
			var view = context.LayoutInflater.Inflate (Resource.Layout.FriendlyApps, parent, false);

			if (view == null)
				return null;

			var titleView = view.FindViewById (Resource.Id.appName) as TextView;
			// The title size is 4.1% of the screen width: 1080 px gives 44.28, truncated to 44 px.
			titleView.SetTextSize (ComplexUnitType.Px, 
			                      (int) (context.Resources.DisplayMetrics.WidthPixels / (double) 100 * 4.1));
			if (titleView != null) {
				if (item is RelatedGroupItem) {
					view.SetBackgroundColor (Color.Rgb (65, 134, 143));
					titleView.SetTextColor (Color.White);
				}
				titleView.SetText (item.Name, TextView.BufferType.Normal);
			}
			views.Add(position, view);
			return view;
		}
	}
}
