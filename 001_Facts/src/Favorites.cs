/*
 * List fragment that shows favorite items as truncated descriptions and reports taps through
 * GoToItem. On each resume it reads the favorites from the shared repository again, so the list
 * reflects changes made elsewhere. A tap stores the position and the item before raising the
 * event.
 */
using System;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Util;
using Android.Views;
using Android.Widget;
using VELDATIX.Data.Core;

namespace Facts
{
	public class Favorites : ListFragment
	{
		private AppAdapter listAdapter;
		
		public Favorites()
		{
			
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var binding = inflater.Inflate(Resource.Layout.Favorites, null);
			return binding;
		}
		public override void OnResume()
		{
			base.OnResume();
			InitData();
			ListAdapter = listAdapter;
		}

		void InitData()
		{
			Items = DataRepository.Instance.Service.FavoritesItems.ToArray();

			const int listItemLenght = 80;

			// Descriptions are cut to at most 80 characters and always get "..." appended, so a
			// 30-character text shows whole plus the dots.
			string[] items = Items.Select(e => string.Format("{0}...",e.Description.Substring(0, Math.Min(e.Description.Length, listItemLenght)))).ToArray();
			listAdapter = new AppAdapter(Activity, items);
		}

		public override void OnListItemClick(ListView l,View v,int position,long id)
		{
			base.OnListItemClick(l, v, position, id);
			Position = position;
			Item = Items[position];
			OnGoToItem();
		}

		public int Position { get; private set; }
		public DataItem Item { get; private set; }
		public DataItem[] Items { get; private set; }

		public event EventHandler GoToItem;

		void OnGoToItem()
		{
			EventHandler handler = GoToItem;
			if (handler != null) handler(this, EventArgs.Empty);
		}
	}
}
