/*
 * A pager adapter over a fixed list of prebuilt fragments: Count is the list size, and GetItem
 * returns the stored fragment at that position.
 */
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Android.Views;


namespace Facts
{
	public class ItemsPagerAdapter: FragmentStatePagerAdapter
	{
		List<Fragment> fragments;

		public ItemsPagerAdapter (IEnumerable<Fragment> fragments, FragmentManager fm) : base(fm)
		{
			// The sequence is enumerated once here, so later calls reuse the same fragment
			// objects.
			this.fragments = fragments.ToList ();
		}

		public override int Count {
			get { 
				return fragments.Count;
			}
		}

		public override Fragment GetItem (int position)
		{
			return fragments [position];
		}
	}
}
