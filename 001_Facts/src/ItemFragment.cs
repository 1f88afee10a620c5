/*
 * A fragment that renders one DataItem's description as HTML in a text view sized to the screen
 * width.
 */
using VELDATIX.Data.Core;
using Android.Graphics;
using Android.OS;
using Android.Support.V4.App;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Text;

namespace Facts
{
	public class ItemFragment : Fragment
	{
		DataItem item;

		public ItemFragment(DataItem item)
		{
			this.item = item;
		}

		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var view = inflater.Inflate (Resource.Layout.itemView, null);

			view.FindViewById<TextView> (Resource.Id.itemTextView).TextFormatted = Html.FromHtml(item.Description);
			// The text size is 5.1% of the screen width in pixels: 1080 px gives 1080 / 100 * 5.1
			// = 55.08, truncated to 55 px.
			view.FindViewById<TextView>(Resource.Id.itemTextView).SetTextSize (ComplexUnitType.Px,
            (int) (Activity.ApplicationContext.Resources.DisplayMetrics.WidthPixels / (double) 100 * 5.1));
			return view;
		}
	}
}
