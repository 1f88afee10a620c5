/*
 * Shares facts of the Human body group through the share panel, checking the email intent and the
 * screens and output of the Twitter, Facebook and Vkontakte shares. The Share helper opens the
 * group, pages to a fact and opens the panel, so the extra commands print from screens[4] on.
 */
using System.Linq;
using Xunit;

namespace Facts.Tests
{
    /// <summary>Sharing a fact of the Human body group from the share panel.</summary>
    public class SharingTests
    {
        const string Heart = "Your heart beats about one hundred thousand times a day, and over a long lifetime that adds up to well over two and a half billion beats.";
        readonly string files = App.NewFolder();

        /// <summary>
        /// Commands 1 to 3 open the group, move to the page and show the share panel.
        /// </summary>
        string[] Share(int page, params string[] commands)
        {
            return App.Run(files, null, new[] { "item list 1", "page " + page, "tap shareButton" }.Concat(commands).ToArray());
        }

        [Fact]
        public void PostSendsAnEmailIntentAndClosesThePanel()
        {
            var screen = Share(5, "tap postButton")[4];
            // The email intent carries a fixed subject and the fact as its text, and the panel
            // closes after it.
            Assert.Contains("intent: android.intent.action.SEND type=message/rfc822 extras={android.intent.extra.SUBJECT=An interesting fact, android.intent.extra.TEXT=" + Heart + "}\n", screen);
            Assert.DoesNotContain("itemShareControl", screen);
        }

        [Fact]
        public void TwitterSharesALongFactCutTo137AndDots()
        {
            const string thigh = "The thigh bone is the longest and strongest bone in the human body: it makes up about a quarter of a person's height and bears many times their weight.";
            var screens = Share(7, "tap twitterShareButton", "tap send");
            // The share screen shows the text Twitter gets: the first 137 characters and three
            // dots.
            Assert.Contains("ShareActivity\n  LinearLayout\n    TextView \"Twitter\"\n    TextView \"" + thigh.Substring(0, 137) + "...\"", screens[4]);
            // Send shares that same cut text and returns to MainActivity.
            Assert.Contains("share: Twitter \"" + thigh.Substring(0, 137) + "...\"\n", screens[5]);
            Assert.Contains("MainActivity\n", screens[5]);
        }

        [Fact]
        public void TwitterKeeps137CharactersWholeAndCuts138()
        {
            const string blood = "An adult body holds roughly five litres of blood, and the heart pumps all of it around the body and back again in about one single minute.";
            // Heart, on page 5, is shown whole, while blood, on page 6, is cut to 137 characters
            // and dots.
            Assert.Contains("TextView \"" + Heart + "\"", Share(5, "tap twitterShareButton")[4]);
            Assert.Contains("TextView \"" + blood.Substring(0, 137) + "...\"", Share(6, "tap twitterShareButton")[4]);
        }

        [Fact]
        public void FacebookSharesTheFact()
        {
            var screens = Share(5, "tap fbButton", "tap send");
            Assert.Contains("TextView \"Facebook\"\n    TextView \"" + Heart + "\"", screens[4]);
            Assert.Contains("share: Facebook \"" + Heart + "\"\n", screens[5]);
        }

        [Fact]
        public void VkontakteSignsInThroughTheAppsServiceAndPostsToTheWall()
        {
            var screens = Share(5, "tap vkShareButton", "tap send", "tap shareButton", "tap vkShareButton", "tap cancel");
            Assert.Contains("TextView \"Vkontakte\"", screens[4]);
            // The stub's request answers with its fixed account's properties, so the app's
            // Vkontakte service reads the name Local from users.get and posts to the wall of
            // user_id 1.
            Assert.Contains("network: GET https://api.vk.com/method/users.get\nsigned in: Local\n"
                + "network: POST https://api.vk.com/method/wall.post owner_id=\"1\" message=\"" + Heart + "\"\n", screens[5]);
            // Opening the share screen again and cancelling goes straight back to MainActivity
            // with nothing sent.
            Assert.StartsWith("tap cancel\nMainActivity\n", screens[8]);
        }
    }
}
