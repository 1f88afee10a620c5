/*
 * Drives DataSourceService directly on a new folder: each test starts from the two groups parsed
 * in the constructor and checks how texts become groups and numbered facts, how favourites and the
 * daily fact are kept in files there, and how many facts TwentyItems gives.
 */
using System;
using System.IO;
using System.Linq;
using VELDATIX.Data.Core;
using Xunit;

namespace Facts.Tests
{
    public class DataCoreTests
    {
        readonly string folder = App.NewFolder();
        readonly DataSourceService service;

        public DataCoreTests()
        {
            service = new DataSourceService(folder, new StreamLocator());
            // Two texts, each a group name line followed by facts; with the flag true, the blank
            // line in A still takes an id, so A holds x as 0 and y as 2, and B holds z as 0.
            service.ParseStringToGroupItem(new[] { "A\nx\n\ny", "B\nz" }, true);
        }

        string Stored(string name)
        {
            // Reads back what the service wrote under this name in the test folder.
            return File.ReadAllText(folder + "\\" + name);
        }

        [Fact]
        public void ProverbsGiveGroupsAndFactsWhereABlankLineIsSkippedAndStillCounted()
        {
            Assert.Equal(new[] { "A", "B" }, service.Groups.Select(g => g.Name));
            var a = service.Groups[0].Group.ToArray();
            Assert.Equal(new[] { "x", "y" }, a.Select(i => i.Description));
            Assert.Equal(new[] { 0, 2 }, a.Select(i => i.Id));
            Assert.All(a, i => Assert.Equal("A", i.NameGroup));
        }

        [Fact]
        public void FourHeaderLinesComeBeforeTheFacts()
        {
            // Without the flag, the first four lines (the name and h1 to h3) are headers, so
            // counting starts at x; this parse also replaces the constructor's groups, which
            // Single checks.
            service.ParseStringToGroupItem(new[] { "A\nh1\nh2\nh3\nx\n\ny" });
            var a = service.Groups.Single().Group.ToArray();
            Assert.Equal(new[] { "x", "y" }, a.Select(i => i.Description));
            Assert.Equal(new[] { 0, 2 }, a.Select(i => i.Id));
        }

        [Fact]
        public void FavouritesAreAddedOnceReadBackByIdAndRemoved()
        {
            service.WriteFavoriteItem = "A:2";
            // A:2 is given both through WriteFavoriteItem and SetFavoriteItem yet stored once;
            // keys are group name and fact id, so B:0 resolves to z.
            service.SetFavoriteItem("A:2");
            service.SetFavoriteItem("B:0");
            Assert.Equal("A:2\nB:0", Stored("Favorites.txt"));
            Assert.Equal(new[] { "y", "z" }, service.FavoritesItems.Select(i => i.Description));

            // A:0 was never starred, so removing it leaves the file as it was.
            service.SetFavoriteItem("A:0", remove: true);
            Assert.Equal("A:2\nB:0", Stored("Favorites.txt"));
            service.SetFavoriteItem("A:2", remove: true);
            Assert.Equal(new[] { "z" }, service.FavoritesItems.Select(i => i.Description));
        }

        [Fact]
        public void TheDailyFactIsMadeWhenMissingOrOldAndReadBackTheSameDay()
        {
            var made = service.DailyItem;
            Assert.True(service.IsNewDailyItem);
            Assert.StartsWith(DateTime.Now.ToString("d") + "|" + made.Description + "|", Stored("DailyItem.txt"));

            Assert.Same(made, service.DailyItem);
            Assert.False(service.IsNewDailyItem);

            // A stored line is date|description|id|group; one dated today is used as it stands and
            // does not count as new.
            File.WriteAllText(folder + "\\DailyItem.txt", DateTime.Now.ToString("d") + "|y|2|A");
            Assert.Equal("y", service.DailyItem.Description);
            Assert.False(service.IsNewDailyItem);

            // Yesterday's date makes GetDailyItem pick a new fact and rewrite the file with
            // today's date.
            File.WriteAllText(folder + "\\DailyItem.txt", DateTime.Now.AddDays(-1).ToString("d") + "|y|2|A");
            service.GetDailyItem(service.Groups);
            Assert.True(service.IsNewDailyItem);
            Assert.StartsWith(DateTime.Now.ToString("d") + "|", Stored("DailyItem.txt"));
        }

        [Fact]
        public void TwentyIsTwentyWhenThereAreMoreAllWhenFewerNoneWhenNone()
        {
            // The constructor's three facts (x, y, z) are fewer than twenty, so all come back.
            Assert.Equal(3, service.TwentyItems.Count());
            // A single group of 25 numbered lines gives 25 facts, of which 20 are returned; the
            // empty array after it leaves no groups at all.
            service.ParseStringToGroupItem(new[] { "A\n" + string.Join("\n", Enumerable.Range(0, 25)) }, true);
            Assert.Equal(20, service.TwentyItems.Count());
            service.ParseStringToGroupItem(new string[0], true);
            Assert.Empty(service.TwentyItems);
        }
    }
}
