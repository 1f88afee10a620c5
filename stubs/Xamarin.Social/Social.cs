// Stand-in for Xamarin.Social (sharing): nothing goes on the network. GetShareUI returns an
// intent for the stand-in's share screen (ShareActivity): it shows the service and the text;
// Send signs in with a fixed local account and shares, Cancel shares nothing. A request prints
// what it would send and answers with a JSON object of its account's properties.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using Phone;
using Xamarin.Auth;

namespace Xamarin.Social
{
    public enum ShareResult
    {
        Cancelled,
        Done
    }

    public class Item
    {
        public string Text { get; set; }

        public List<ImageData> Images { get; } = new List<ImageData>();

        public List<Uri> Links { get; } = new List<Uri>();
    }

    public class ImageData
    {
        /// <summary>
        /// Adds placeholder text for the image, where the library's ImageData adds the image's data
        /// to the request.
        /// </summary>
        public void AddToRequest(Request request, string name)
        {
            request.AddMultipartData(name, "(image)");
        }
    }

    public class Response
    {
        readonly string text;

        internal Response(string text)
        {
            this.text = text;
        }

        public string GetResponseText()
        {
            return text;
        }
    }

    public class Request
    {
        readonly string method;
        readonly Uri url;
        readonly List<string> parts = new List<string>();

        public Request(string method, Uri url, Account account)
        {
            this.method = method;
            this.url = url;
            Account = account;
        }

        public IDictionary<string, string> Parameters { get; } = new Dictionary<string, string>();

        public Account Account { get; }

        public void AddMultipartData(string name, string data)
        {
            parts.Add(name + "=\"" + data + "\"");
        }

        public Task<Response> GetResponseAsync()
        {
            return GetResponseAsync(CancellationToken.None);
        }

        /// <summary>
        /// The cancellation token is ignored here, while the library's request can be cancelled
        /// with it.
        /// </summary>
        public Task<Response> GetResponseAsync(CancellationToken cancellationToken)
        {
            var sent = Parameters.Select(p => p.Key + "=\"" + p.Value + "\"").Concat(parts);
            Console.WriteLine("network: " + method + " " + url.AbsoluteUri + string.Concat(sent.Select(s => " " + s)));
            return Task.FromResult(new Response(JsonSerializer.Serialize(Account.Properties)));
        }
    }

    public class Service
    {
        public Service(string serviceId, string title)
        {
            Title = title;
        }

        public string Title { get; }

        public string ShareTitle { get; set; }

        public Uri CreateAccountLink { get; set; }

        public int MaxTextLength { get; set; }

        public int MaxImages { get; set; }

        public int MaxLinks { get; set; }

        public Request CreateRequest(string method, Uri url, Account account)
        {
            return new Request(method, url, account);
        }

        /// <summary>
        /// Only prints the title and text, where the library's services post the item to the
        /// service itself.
        /// </summary>
        public virtual Task ShareItemAsync(Item item, Account account, CancellationToken cancellationToken)
        {
            Console.WriteLine("share: " + Title + " \"" + item.Text + "\"");
            return Task.CompletedTask;
        }

        internal virtual Task<string> GetUsername(Account account)
        {
            return Task.FromResult(account.Username);
        }

        public Intent GetShareUI(Activity activity, Item item, Action<ShareResult> completionHandler)
        {
            ShareActivity.Shown = (this, item, completionHandler);
            return new Intent(activity, typeof(ShareActivity));
        }

        /// <summary>Signs in with the local account, then shares the item with it.</summary>
        internal void Share(Item item)
        {
            var account = new Account("local", new Dictionary<string, string>
            {
                ["user_id"] = "1", ["first_name"] = "Local", ["access_token"] = "local-token"
            });
            Console.WriteLine("signed in: " + GetUsername(account).Result);
            ShareItemAsync(item, account, CancellationToken.None).Wait();
        }
    }

    public class OAuth2Service : Service
    {
        public OAuth2Service(string serviceId, string title) : base(serviceId, title)
        {
        }

        public string ClientId { get; set; }

        public string Scope { get; set; }

        public Uri AuthorizeUrl { get; set; }

        public Uri RedirectUrl { get; set; }

        protected virtual Task<string> GetUsernameAsync(IDictionary<string, string> accountProperties)
        {
            return Task.FromResult(accountProperties["first_name"]);
        }

        internal override Task<string> GetUsername(Account account)
        {
            return GetUsernameAsync(account.Properties);
        }
    }

    /// <summary>The share screen: the service, the text, Send and Cancel.</summary>
    public class ShareActivity : Activity
    {
        internal static (Service Service, Item Item, Action<ShareResult> Done) Shown;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            var (service, item, done) = Shown;
            var screen = new LinearLayout(this);
            screen.AddView(new TextView(this) { Text = service.Title });
            screen.AddView(new TextView(this) { Text = item.Text });
            var send = new Button(this) { Id = Device.SendId, Text = "Send" };
            send.Click += (sender, e) =>
            {
                service.Share(item);
                done(ShareResult.Done);
                Finish();
            };
            var cancel = new Button(this) { Id = Device.CancelId, Text = "Cancel" };
            cancel.Click += (sender, e) =>
            {
                done(ShareResult.Cancelled);
                Finish();
            };
            screen.AddView(send);
            screen.AddView(cancel);
            SetContentView(screen);
        }
    }
}

namespace Xamarin.Social.Services
{
    public class FacebookService : OAuth2Service
    {
        public FacebookService() : base("Facebook", "Facebook")
        {
        }
    }

    public class TwitterService : Service
    {
        public TwitterService() : base("Twitter", "Twitter")
        {
        }

        public Uri CallbackUrl { get; set; }

        public string ConsumerKey { get; set; }

        public string ConsumerSecret { get; set; }
    }
}
