/*
 * A swipeable screen of one group's items, with a header showing the group name, an n/total
 * counter, and back, share and favorite buttons. Each selection goes through SelectItem, whether
 * from a swipe or from resuming. SelectItem sets CurrentPosition and CurrentItem, refreshes the
 * counter, reads the favorite state from the repository and closes the share panel. The share
 * button shows or hides the ShareItemControl panel. Each share event closes the panel and passes
 * CurrentItem to ShareItem. The favorite button flips the state and writes it to the repository.
 */
using VELDATIX.Data.Core;
using System.Linq;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Android.Util;
using Android.Views;
using Android.Widget;
using System.Collections.Generic;


namespace Facts
{
	class ItemsCollection : Android.Support.V4.App.Fragment
	{
		string group;
		DataItem[] items;
		ShareItem shareItem;
		ViewPager pager;
		ShareItemControl shareItemControl;
		ImageButton backButton;
		ImageToggleButton shareButton;
		ImageToggleButton favoriteButton;

		/// <summary>
		/// Default constructor
		/// Create collection of facts 
		/// </summary>
		/// <param name="group">current facts group</param>
		/// <param name="items">items of group</param>
		/// <param name="index">start viewing item position</param>
		public ItemsCollection (string group, IEnumerable<DataItem> items, int index = 0)
		{
			this.group = group;
			// Copied to an array so pager positions and indexing in SelectItem refer to a fixed
			// sequence.
			this.items = items.ToArray ();
			// CurrentItem stays null until SelectItem runs in OnResume, and index is not checked
			// against the item count.
			CurrentPosition = index;
		}

		/// <summary>
		/// An item counts as a favorite when the repository holds an entry with the same group name
		/// and Id.
		/// </summary>
		private bool IsFavorite()
		{
			return
				 DataRepository.Instance.Service.FavoritesItems
					.Where(e => e.NameGroup == CurrentItem.NameGroup)
					.Any(e => e.Id == CurrentItem.Id);
		}

		/// <summary>
		/// Current item on collection
		/// </summary>
		public DataItem CurrentItem { get; private set; }

		/// <summary>
		/// Current collection position
		/// </summary>
		public int CurrentPosition { get; private set; }

		public override Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			// ShareItem gets the activity as its context, which it later casts to Activity to
			// launch intents.
			shareItem = new ShareItem(this.Activity);
			var view = inflater.Inflate (Resource.Layout.itemsCollection, null);

			var itemShareControl = view.FindViewById<ShareItemControl>(Resource.Id.itemShareControl);
			itemShareControl.ShareOnVk += shareItem_ShareOnVk;
			itemShareControl.ShareOnFb += shareItem_ShareOnFb;
			itemShareControl.ShareOnTwitter += shareItem_ShareOnTwitter;
			itemShareControl.SharePost += shareItem_SharePost;
			this.shareItemControl = itemShareControl;

			var backButton = view.FindViewById<ImageButton>(Resource.Id.backButton);
			backButton.Click += (sender, e) => this.Activity.OnBackPressed();
			this.backButton = backButton;

			var shareButton = view.FindViewById<ImageToggleButton>(Resource.Id.shareButton);
			shareButton.Click += shareButton_Click;
			this.shareButton = shareButton;

			var favoriteButton = view.FindViewById<ImageToggleButton>(Resource.Id.favoriteButton);
			favoriteButton.Click += favoriteButton_Click;
			this.favoriteButton = favoriteButton;

			view.FindViewById<TextView>(Resource.Id.groupTextView).Text = group;
			view.FindViewById<TextView>(Resource.Id.groupTextView).SetTextSize(ComplexUnitType.Px,
			                                                                   (int) (Activity.ApplicationContext.Resources.DisplayMetrics.WidthPixels / (double) 100 * 5.1));
			// The counter is hidden when there is one item or none.
			if (items.Length <= 1)
			{
				view.FindViewById<TextView> (Resource.Id.itemsCountTextView).Visibility = ViewStates.Gone;
			}
			else
			{
				view.FindViewById<TextView> (Resource.Id.itemsCountTextView).Visibility = ViewStates.Visible;
				// For example, CurrentPosition 2 of 7 items shows "3/7".
				view.FindViewById<TextView> (Resource.Id.itemsCountTextView).Text = string.Format ("{0}/{1}", CurrentPosition + 1, items.Length);
				view.FindViewById<TextView>(Resource.Id.itemsCountTextView).SetTextSize(ComplexUnitType.Px,
				                                                                       (int) (Activity.ApplicationContext.Resources.DisplayMetrics.WidthPixels / (double) 100 * 5.1));
			}
			pager = view.FindViewById<ViewPager> (Resource.Id.pager);
			pager.PageSelected += pager_PageSelected;
			// Every item is wrapped in an ItemFragment up front, and the adapter keeps all of
			// them.
			pager.Adapter = new ItemsPagerAdapter(items.Select(e => new ItemFragment(e)), FragmentManager);

			return view;
		}

		public override void OnStart()
		{
			base.OnStart();
		}

		public override void OnResume()
		{
			base.OnResume ();
			// Re-selecting the stored position on resume brings the pager, counter and favorite
			// button back in line with it.
			SelectItem (CurrentPosition);
		}

		void pager_PageSelected (object sender, ViewPager.PageSelectedEventArgs e)
		{
			SelectItem (e.Position);
		}

		void SelectItem (int position)
		{
			CurrentPosition = position; 
			CurrentItem = items [CurrentPosition];
			pager.CurrentItem = CurrentPosition;
			// View is the fragment's root view, which exists only after OnCreateView, so
			// SelectItem must not run before that.
			View.FindViewById<TextView>(Resource.Id.itemsCountTextView).Text = string.Format ("{0}/{1}", CurrentPosition + 1, items.Length);

			InitFavoriteState(IsFavorite());
			// The share panel is closed whenever the shown item changes.
			InitShareState(false);
		}

		void shareButton_Click (object sender, System.EventArgs e)
		{
			// The toggle button's own click handler was subscribed in its constructor, so
			// IsChecked is already flipped here, and this only syncs the panel's visibility.
			InitShareState(this.shareButton.IsChecked);
		}

		private void InitShareState(bool flag)
		{
			this.shareButton.IsChecked = flag;
			if (flag)
			{
				this.shareItemControl.Visibility = ViewStates.Visible;
			}
			else
			{
				this.shareItemControl.Visibility = ViewStates.Gone;
			}
		}

		private void InitFavoriteState(bool flag)
		{
			favoriteButton.IsChecked = flag;
		}

		void favoriteButton_Click (object sender, System.EventArgs e)
		{
			// fag is the new favorite state, the opposite of what the repository holds now.
			var fag = !this.IsFavorite();
			this.InitFavoriteState(fag);
			this.AddToFavorites(fag);
		}

		private void AddToFavorites(bool fag)
		{
			// The tag joins group and Id, so group "Space" with Id 12 gives "Space:12".
			var tag = string.Format("{0}:{1}", CurrentItem.NameGroup, CurrentItem.Id);
			DataRepository.Instance.Service.SetFavoriteItem(tag, !fag);
		}

		#region Share action

		/// <summary>
		/// Each share handler closes the panel first, then shares the current item.
		/// </summary>
		void shareItem_SharePost (object sender, System.EventArgs e)
		{
			this.InitShareState (false);
			shareItem.ShareItemOnEmail (CurrentItem);
		}

		void shareItem_ShareOnTwitter (object sender, System.EventArgs e)
		{
			this.InitShareState (false);
			shareItem.ShareItemOnTwitter (CurrentItem);
		}

		void shareItem_ShareOnFb (object sender, System.EventArgs e)
		{
			this.InitShareState (false);
			shareItem.ShareItemOnFacebook (CurrentItem);	
		}

		void shareItem_ShareOnVk (object sender, System.EventArgs e)
		{
			this.InitShareState (false);
			shareItem.ShareItemOnVkontakt (CurrentItem);	
		}
		#endregion
	}
}
