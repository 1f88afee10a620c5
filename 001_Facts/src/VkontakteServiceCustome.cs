/*
 * Sets up a Xamarin.Social OAuth2 service for VK: the OAuth endpoints, share limits of one image
 * and one link, a first-name lookup and wall posting. GetUsernameAsync calls users.get with the
 * account properties and takes first_name out of the raw response text. ShareItemAsync builds a
 * wall.post request whose form depends on whether the item has an image.
 */
using System;
using System.Linq;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using System.Collections.Generic;
using System.Threading.Tasks;

using VELDATIX.Data.Core;

using Com.Google.Ads;
using Xamarin.Social;
using Parse;
using Xamarin.Auth;

namespace Facts
{
	internal class VkontakteServiceCustome : OAuth2Service
	{
		public VkontakteServiceCustome():
			base("Vkontakte", "Vkontakte")
		{
			CreateAccountLink = new Uri("https://vk.com");
			ShareTitle = "Vkontakte";

			MaxTextLength = int.MaxValue;
			MaxImages = 1;
			MaxLinks = 1;

			AuthorizeUrl = new Uri("https://oauth.vk.com/authorize/");
			RedirectUrl = new Uri("http://api.vkontakte.ru/blank.html");
		}
		protected override Task<string> GetUsernameAsync (IDictionary<string, string> accountProperties)
		{
			var request = CreateRequest ("GET", new Uri("https://api.vk.com/method/users.get"), new Account(string.Empty, accountProperties));
			// Reading Result rethrows a failed request here, and a missing or empty first_name
			// also faults the task.
			return request.GetResponseAsync().ContinueWith (reqTask => {
				string responseText = reqTask.Result.GetResponseText();
				string userName = GetValueFromJson(responseText, "first_name");
				if (string.IsNullOrEmpty(userName)) {
					throw new Exception("Could not read username from the /me API call");
				}
				return userName;
			});
		}
		/// <summary>
		/// Finds the first quoted key, then returns the text from the quote after its colon up to
		/// the next quote, or to the end of the string. For {"first_name":"Ann"} it returns Ann,
		/// and a missing key gives an empty string.
		/// </summary>
		static string GetValueFromJson(string json, string key)
		{
			int start = json.IndexOf("\"" + key + "\"");

			if (start < 0)
				return string.Empty;

			int l1 = json.IndexOf(":", start);
			if (l1 < 0)
				return string.Empty;

			int l2 = json.IndexOf("\"", l1);
			if (l2 < 0)
				return string.Empty;

			int valueStart = l2 + 1;

			int valueEnd = valueStart;
			while (valueEnd < json.Length && json[valueEnd] != '"') {
				valueEnd++;
			}

			string value = json.Substring(valueStart, valueEnd - valueStart);
			return value;
		}
		string ownerId;
		public override Task ShareItemAsync (Item item, Account account, System.Threading.CancellationToken cancellationToken)
		{
			Request request;
			// With an image, the request is multipart: the image goes under source, and the
			// message is the text followed by each link on its own line.
			if (item.Images.Count > 0) {
				request = CreateRequest ("POST", new Uri("https://api.vk.com/method/wall.post"), account);

				item.Images.First().AddToRequest (request, "source");

				var builder = new System.Text.StringBuilder();
				builder.Append (item.Text);
				foreach (var d in item.Links) {
					builder.AppendLine();
					builder.Append (d.AbsoluteUri);
				}
				request.AddMultipartData ("message", builder.ToString());
			} else {
				// Without an image, owner_id comes from the account's user_id when present, and
				// only the first link is attached.
				request = CreateRequest ("POST", new Uri("https://api.vk.com/method/wall.post"), account);
				if (request.Account.Properties.TryGetValue("user_id", out ownerId)) {
					request.Parameters ["owner_id"] = ownerId;
				}
				request.Parameters["message"] = item.Text;

				if (item.Links.Count > 0) {
					request.Parameters["attachments"] = item.Links.First().AbsoluteUri;
				}
			}

			return request.GetResponseAsync (cancellationToken).ContinueWith (reqTask => {
				// Rethrows a failed request, so the share fails with it.
				reqTask.Wait ();
			});
		}
	}
}
