/*
 * Runs the app through the launcher with an empty Parse store and checks its screens from what
 * each command prints: the start, the group pager, the twenty and daily facts, favourites, the
 * Info tab and the share panel. Each test gets a new files folder, so runs within one test share
 * favourites and the daily fact, while separate tests do not.
 */
using System.Linq;
using Xunit;

namespace Facts.Tests
{
    /// <summary>The app's screens, from SplashActivity, on a Parse store with no partner apps.</summary>
    public class ScreensTests
    {
        readonly string files = App.NewFolder();

        [Fact]
        public void StartShowsTheSplashThenThreeTabsWithTheGroups()
        {
            var start = App.Run(files, null)[0];
            // The splash comes first with its own window background, and MainActivity is started
            // after it.
            Assert.Matches("(?s)^start: SplashActivity, window background splash\n.*start: MainActivity\n", start);
            Assert.Contains("TextView \"Categories\"\n        TextView \"Favorites\"\n        TextView \"Info\"", start);
            // The twenty and daily buttons come above the groups, which follow in this order, so
            // item list 0 is Animals, 1 Human body and 2 Space.
            Assert.Matches("(?s)twentyButton.*dailyButton.*\"Animals\".*\"Human body\".*\"Space\"", start);
        }

        [Fact]
        public void AGroupOpensThePagerThatPagesAndGoesBack()
        {
            // page takes a zero-based index: page 2 shows the third fact, counted as 3/8.
            var screens = App.Run(files, null, "item list 0", "page 2", "tap backButton");
            Assert.Contains("groupTextView \"Animals\"", screens[1]);
            Assert.Equal("An octopus has three hearts and blue blood.", App.Fact(screens[1]));
            Assert.Contains("itemsCountTextView \"1/8\"", screens[1]);
            Assert.Equal("Sea otters hold hands while they sleep so that they do not drift apart.", App.Fact(screens[2]));
            Assert.Contains("itemsCountTextView \"3/8\"", screens[2]);
            // backButton returns to the group list.
            Assert.Contains("ListView list", screens[3]);
        }

        [Fact]
        public void TwentyShowsTwentyFacts()
        {
            var screen = App.Run(files, null, "tap twentyButton")[1];
            Assert.Contains("groupTextView \"Twenty facts\"", screen);
            // The twenty facts are paged like a group, with a counter out of 20.
            Assert.Contains("itemsCountTextView \"1/20\"", screen);
        }

        [Fact]
        public void TheDailyFactIsTheSameAfterANewStartTheSameDay()
        {
            // The two runs share the files folder, so the second reads the daily fact stored the
            // same day.
            var first = App.Run(files, null, "tap dailyButton")[1];
            var second = App.Run(files, null, "tap dailyButton")[1];
            Assert.Contains("groupTextView \"Fact of the day\"", first);
            // The daily fact is a single page and has no counter.
            Assert.DoesNotContain("itemsCountTextView", first);
            Assert.Equal(App.Fact(first), App.Fact(second));
        }

        [Fact]
        public void AFactAfterABlankLineIsStarredListedOpenedAndRemovedAndBackLeaves()
        {
            const string fact = "The footprints left on the Moon will probably stay for millions of years, as there is no wind or water there to wipe them away.";
            // Screens: 2 shows the Space fact, 3 follows the starring, 4 is the Favorites tab, 5
            // the fact opened from there, 6 follows the unstarring, 7 is the emptied list and 8
            // follows backing out of the app.
            var screens = App.Run(files, null, "item list 2", "page 2", "tap favoriteButton", "tab 1", "item list 0", "tap favoriteButton", "back", "back");
            Assert.Equal(fact, App.Fact(screens[2]));
            Assert.Contains("favoriteButton [favorite]", screens[2]);
            Assert.Contains("favoriteButton [favorite_pressed]", screens[3]);
            // A long fact is listed as its first 80 characters and three dots.
            Assert.Contains("TitleTextView \"" + fact.Substring(0, 80) + "...\"", screens[4]);
            Assert.Equal(fact, App.Fact(screens[5]));
            Assert.Contains("favoriteButton [favorite_pressed]", screens[5]);
            Assert.Contains("favoriteButton [favorite]", screens[6]);
            // Unstarring from the pager removes the row from the Favorites list.
            Assert.DoesNotContain("TitleTextView", screens[7]);
            Assert.EndsWith("(home screen)", screens[8].TrimEnd());
        }

        [Fact]
        public void TheCounterAndTheStarFollowThePage()
        {
            // Starring page 1, moving away and coming back checks that the star is read for each
            // page rather than kept from the last tap.
            var screens = App.Run(files, null, "item list 1", "page 1", "tap favoriteButton", "page 2", "page 1", "page 99");
            Assert.Contains("itemsCountTextView \"2/8\"", screens[2]);
            Assert.Contains("favoriteButton [favorite_pressed]", screens[3]);
            Assert.Contains("itemsCountTextView \"3/8\"", screens[4]);
            Assert.Contains("favoriteButton [favorite]", screens[4]);
            Assert.Contains("itemsCountTextView \"2/8\"", screens[5]);
            Assert.Contains("favoriteButton [favorite_pressed]", screens[5]);
            // page 99 lands on the last page, 8/8.
            Assert.Contains("itemsCountTextView \"8/8\"", screens[6]);
        }

        [Fact]
        public void InfoRowsOpenTheMarketLinkAndFriendlyApps()
        {
            // Tab 2 is Info: row 0 opens the market link, row 1 the FriendlyApps activity, and
            // back returns to MainActivity's tabs.
            var screens = App.Run(files, null, "tab 2", "item list 0", "item list 1", "back");
            Assert.Equal(2, screens[1].Split('\n').Count(l => l.Contains("TitleTextView")));
            Assert.Contains("intent: android.intent.action.VIEW market://search?q=pub:YOUR_PUBLISHER_NAME\n", screens[2]);
            Assert.Contains("start: FriendlyApps\nFriendlyApps\n", screens[3]);
            Assert.Contains("MainActivity\n", screens[4]);
            Assert.Contains("tab_main_content", screens[4]);
        }

        [Fact]
        public void TheShareButtonShowsAndHidesTheSharePanel()
        {
            var screens = App.Run(files, null, "item list 0", "tap shareButton", "tap shareButton");
            Assert.DoesNotContain("itemShareControl", screens[1]);
            // The panel lists its buttons in this order: Vkontakte, Twitter, Facebook, then post
            // by email.
            Assert.Matches("itemShareControl\n.*\n.*vkShareButton.*\n.*twitterShareButton.*\n.*fbButton.*\n.*postButton", screens[2]);
            Assert.Contains("shareButton [share_pressed]", screens[2]);
            // A second tap hides the panel again.
            Assert.DoesNotContain("itemShareControl", screens[3]);
        }
    }
}
