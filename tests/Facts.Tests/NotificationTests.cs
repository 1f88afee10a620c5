/*
 * Runs the app through the launcher to check when the daily-fact notification is posted: only when
 * the daily fact was made new in this run and the app was left with home, not while it is in front
 * or after back has closed it.
 */
using Xunit;

namespace Facts.Tests
{
    /// <summary>The daily-fact notification; each test waits for MainActivity's one-minute timer.</summary>
    public class NotificationTests
    {
        readonly string files = App.NewFolder();

        [Fact]
        public void ANewDailyFactIsPostedWhileAwayAndOpensTheAppOnIt()
        {
            // wait 65 passes the one-minute timer, and open 1000 taps the notification with that
            // id.
            var screens = App.Run(files, null, "tap dailyButton", "home", "wait 65", "open 1000", "notifications");
            var fact = App.Fact(screens[1]);
            Assert.Equal("wait 65\nnotification: 1000 \"Fact of the day\" \"" + fact + "\"\n(home screen)", screens[3].TrimEnd());
            Assert.Contains("start: MainActivity\n", screens[4]);
            Assert.Contains("groupTextView \"Fact of the day\"", screens[4]);
            Assert.Equal(fact, App.Fact(screens[4]));
            // Opening the notification also removes it.
            Assert.StartsWith("notifications\nno notifications\n", screens[5]);
        }

        [Fact]
        public void NothingIsPostedWhenTheDailyFactIsNotNew()
        {
            // The first run makes today's daily fact, so in the second run it is read back and is
            // not new.
            App.Run(files, null, "tap dailyButton");
            var screens = App.Run(files, null, "tap dailyButton", "home", "wait 65", "notifications");
            Assert.DoesNotContain(screens, s => s.Contains("notification: "));
        }

        [Fact]
        public void NothingIsPostedWhileTheAppIsInFrontAgainOrAfterItIsClosed()
        {
            // Commands 2 to 4 go to FriendlyApps and back, keeping the app in front for the first
            // wait; the two backs at 7 and 8 close it before the second wait.
            var screens = App.Run(files, null, "tap dailyButton", "tab 2", "item list 1", "back", "wait 65", "item list 1", "back", "back", "wait 65");
            Assert.Contains("(home screen)", screens[8]);
            Assert.DoesNotContain(screens, s => s.Contains("notification: "));
        }
    }
}
