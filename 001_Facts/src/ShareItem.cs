/*
 * Shares a DataItem's description through Facebook, Twitter and VK share screens from
 * Xamarin.Social, or through an email send intent. Every path casts the stored context to Activity
 * to start the screen, so the context must be an Activity. Twitter text is cut to fit, and the
 * other paths send the full description.
 */
using VELDATIX.Data.Core;
using Android.Content;
using Xamarin.Social;
using Xamarin.Social.Services;
using System;

namespace Facts
{
	public class ShareItem: IShareService
	{
		Context context;

		/// <summary>
		/// Default constructor
		/// </summary>
		/// <param name="context">context</param>
		public ShareItem(Context context)
		{
			this.context = context;
		}

		/// <summary>
		/// Shares item on facebook
		/// </summary>
		/// <param name="item">item</param>
		public void ShareItemOnFacebook(DataItem item)
		{
			var facebookService = new FacebookService
			{
				ClientId = context.GetString(Resource.String.facebookClientId), 
				AuthorizeUrl = new Uri("https://m.facebook.com/dialog/oauth/"),
				RedirectUrl = new Uri("http://www.facebook.com/connect/login_success.html"),
			};
			// This Item is not used; Share builds its own Item from the same description.
			var shareItem = new Item { Text = item.Description };
			this.Share (facebookService, item.Description);
		}

		/// <summary>
		/// Shares item on twitter
		/// </summary>
		/// <param name="item">item</param>
		public void ShareItemOnTwitter(DataItem item)
		{
			// The suffix is added only when the description is longer than 137 characters.
			var nameGroupText = item.Description.Length <= 137 ? string.Empty : "...";
			var twitterService = new TwitterService 
			{
				CallbackUrl = new Uri(context.GetString(Resource.String.twitterCallbackUrl)),
				ConsumerKey = context.GetString(Resource.String.twitterConsumerKey), 
				ConsumerSecret = context.GetString(Resource.String.twitterConsumerSecret)
			};
			// A 200-character description becomes its first 137 characters plus "...", 140 in
			// total; 137 characters or fewer pass through unchanged.
			var shareItem = new Item
			{
				Text = string.Format ("{0}{1}", item.Description.Substring (0, item.Description.Length <= 137 ? item.Description.Length : 137), nameGroupText)
			};
			// The share screen is started for a result with request code 42, and the completion
			// callback ignores the result.
			var intent = twitterService.GetShareUI((Android.App.Activity)this.context, shareItem, result => { });	
			((Android.App.Activity)this.context).StartActivityForResult (intent, 42);	
		}

		/// <summary>
		/// Shares item on email
		/// </summary>
		/// <param name="item">item</param>
		public void ShareItemOnEmail(DataItem item)
		{
			var email = new Intent (Android.Content.Intent.ActionSend);
			email.PutExtra(Android.Content.Intent.ExtraSubject, this.context.GetString(Resource.String.shareEmailSubject));
			email.PutExtra (Android.Content.Intent.ExtraText, item.Description);
			// The message/rfc822 type limits the chooser to apps that handle email.
			email.SetType("message/rfc822");
			((Android.App.Activity)this.context).StartActivity(email);
		}

		/// <summary>
		/// Shares item on vkontakt
		/// </summary>
		/// <param name="item">item</param>
		public void ShareItemOnVkontakt(DataItem item)
		{
			this.executeShare (item);
		}

		/// <summary>
		/// Builds a VK service with the wall scope and hands the description to Share.
		/// </summary>
		private async void executeShare(DataItem item)
		{
			var vkService = new VkontakteServiceCustome {
				ClientId = context.GetString (Resource.String.vkClient_ID),
				RedirectUrl = new Uri (context.GetString (Resource.String.vkRedirectUrl)),
				Scope = "wall"
			};

			this.Share (vkService, item.Description);
		}

		/// <summary>
		/// Wraps the text in an Item and starts the service's share screen, ignoring the completion
		/// result.
		/// </summary>
		private void Share(Service service, string text)
		{
			var shareItem = new Item { Text = text };
			var intent = service.GetShareUI(((Android.App.Activity)this.context), shareItem, result => { });	
			((Android.App.Activity)this.context).StartActivity (intent);
		}
	}
}
