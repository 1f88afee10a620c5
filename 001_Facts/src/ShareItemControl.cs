/*
 * A linear layout that inflates the share-buttons layout into itself and turns clicks on its four
 * buttons into the ShareOnVk, ShareOnTwitter, ShareOnFb and SharePost events. The attribute
 * constructors call PreParseAttributes, Initialize and ParseAttributes in that order. The two
 * parse hooks are empty virtuals that subclasses can override around inflation.
 */
using System;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Facts
{
	public class ShareItemControl : LinearLayout
	{
		public ShareItemControl (Context context) : base(context)
		{
			Initialize();
		}

		public ShareItemControl (Context context, IAttributeSet attrs) : base (context, attrs)
		{
			PreParseAttributes(attrs);
			Initialize(attrs);
			ParseAttributes(attrs);
		}

		public ShareItemControl (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr)
		{
			PreParseAttributes(attrs);
			Initialize(attrs);
			ParseAttributes(attrs);
		}

		public event EventHandler ShareOnVk;

		public event EventHandler ShareOnFb;

		public event EventHandler ShareOnTwitter;

		public event EventHandler SharePost;

		public View View { get; set; }

		protected virtual void Initialize(IAttributeSet attrs = null)
		{
			var inflater = LayoutInflater.From (Context);
			// Inflating with this as root attaches the layout to the control, and Inflate then
			// returns the root, so View is this control itself.
			View = inflater.Inflate (Resource.Layout.shareItem, this);
			var shareVkButton = View.FindViewById<Button> (Resource.Id.vkShareButton);
			// Buttons raise events only through the On methods, so callers can also raise them
			// directly.
			shareVkButton.Click += (sender, e) => OnShareOnVk();

			var shareTwitterButton = View.FindViewById<Button> (Resource.Id.twitterShareButton);
			shareTwitterButton.Click += (sender, e) => OnShareOnTwitter();

			var shareFbButton = View.FindViewById<Button> (Resource.Id.fbButton);
			shareFbButton.Click += (sender, e) => OnShareOnFb();

			var sharePostButton = View.FindViewById<Button> (Resource.Id.postButton);
			sharePostButton.Click += (sender, e) => OnSharePost();
		}

		public void OnShareOnVk()
		{
			// Copying the delegate first means a handler removed between the check and the call
			// cannot cause a null call.
			var eh = ShareOnVk;
			if (eh != null)
				eh(this, EventArgs.Empty);
		}

		public void OnShareOnFb()
		{
			var eh = ShareOnFb;
			if (eh != null)
				eh(this, EventArgs.Empty);
		}

		public void OnShareOnTwitter()
		{
			var eh = ShareOnTwitter;
			if (eh != null)
				eh(this, EventArgs.Empty);
		}

		public void OnSharePost()
		{
			var eh = SharePost;
			if (eh != null)
				eh(this, EventArgs.Empty);
		}

		/// <summary>
		/// Runs before inflation, and ParseAttributes runs after it, so an override can rely on
		/// child views only in ParseAttributes.
		/// </summary>
		protected virtual void PreParseAttributes(IAttributeSet attrs) 
		{
		}

		protected virtual void ParseAttributes(IAttributeSet attrs)
		{
		}
	}
}
