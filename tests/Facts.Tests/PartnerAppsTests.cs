/*
 * Checks partner apps read from a Parse store folder the tests write: two friendly apps, one of
 * them with a logo file, and one related app. The launcher finds the store through PARSE_STORE,
 * and the last test opens the app's database in this process, which is why the class joins the
 * files folder collection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using VELDATIX.Data.Core;
using Xunit;

namespace Facts.Tests
{
    /// <summary>Partner apps, from a Parse store the test writes.</summary>
    [Collection("files folder")]
    public class PartnerAppsTests
    {
        readonly string files = App.NewFolder();
        readonly string store = Directory.CreateTempSubdirectory("facts-store").FullName;

        public PartnerAppsTests()
        {
            // The logo is given as a Parse file reference whose url names a file in the same store
            // folder.
            File.WriteAllText(Path.Combine(store, "FriendlyApp.json"), @"[
                { ""objectId"": ""f1"", ""Name"": ""Plain"", ""URL"": ""https://example.com/plain"" },
                { ""objectId"": ""f2"", ""Name"": ""Logo"", ""URL"": ""https://example.com/logo"", ""Logo"": { ""__type"": ""File"", ""url"": ""logo.png"" } }]");
            File.WriteAllText(Path.Combine(store, "RelatedApp.json"), @"[{ ""objectId"": ""r1"", ""Name"": ""Related"", ""URL"": ""https://example.com/related"" }]");
            // background.png is the 1x1 bitmap that the list later shows as the logo.
            File.Copy(Path.Combine(AppContext.BaseDirectory, "Assets", "background.png"), Path.Combine(store, "logo.png"));
        }

        [Fact]
        public void FriendlyAppsListEachAppWithItsLogoAndOpenItsUrl()
        {
            // Tab 2 is Info, row 1 there opens the friendly apps list, and row 1 of that list is
            // the app with a logo.
            var screens = App.Run(files, store, "tab 2", "item list 1", "item lView 1");
            // The list background and the second app's logo are the 1x1 bitmap, while the app
            // without a logo keeps the default Icon.
            Assert.Matches("(?s)rlybg \\[bitmap 1x1\\].*appLogoView \\[Icon\\]\n *TextView TitleTextView \"Plain\".*appLogoView \\[bitmap 1x1\\]\n *TextView TitleTextView \"Logo\"", screens[2]);
            // Tapping logs an analytics event with the app's name, then opens its URL.
            Assert.Contains("analytics: ui_action button_press Logo\nintent: android.intent.action.VIEW https://example.com/logo\n", screens[3]);
        }

        [Fact]
        public void AnAppWhoseLogoCannotBeDownloadedIsStillListed()
        {
            // Replaces the store's friendly apps with one whose logo file is not in the store.
            File.WriteAllText(Path.Combine(store, "FriendlyApp.json"), @"[{ ""objectId"": ""f3"", ""Name"": ""Missing"", ""URL"": ""https://example.com/missing"", ""Logo"": { ""__type"": ""File"", ""url"": ""missing.png"" } }]");
            // wait 1 gives the failed download time to finish before show prints the list again,
            // as screens[4].
            var screens = App.Run(files, store, "tab 2", "item list 1", "wait 1", "show");
            Assert.Contains("TitleTextView \"Missing\"", screens[4]);
        }

        [Fact]
        public void ARelatedAppStandsAmongTheGroupsAndOpensItsUrl()
        {
            string screen;
            using (var launcher = App.Start(files, store))
            {
                var rows = new List<string>();
                // Reads the start screen line by line up to the tab bar, keeping the main list's
                // rows.
                for (var line = launcher.StandardOutput.ReadLine(); !line.Contains("TabWidget"); line = launcher.StandardOutput.ReadLine())
                    if (line.Contains("appName"))
                        rows.Add(line);
                // Three groups plus the one related app.
                Assert.Equal(4, rows.Count);
                // Related apps go to random positions among the groups, so the row is read off the screen.
                launcher.StandardInput.WriteLine("item list " + rows.FindIndex(l => l.EndsWith("appName \"Related\"")));
                launcher.StandardInput.Close();
                screen = launcher.StandardOutput.ReadToEnd();
            }
            Assert.Contains("intent: android.intent.action.VIEW https://example.com/related\n", screen);
            // Only the URL is opened: no pager appears for that row.
            Assert.DoesNotContain("groupTextView", screen);
        }

        [Fact]
        public void FactsDbHoldsEachAppOnceAfterTwoStarts()
        {
            // Two starts against the same files folder and store, so the second finds the apps
            // already stored.
            App.Run(files, store);
            App.Run(files, store);
            // Points DBService in this process at the database the app left in that folder.
            Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", files);
            var db = new DBService();
            Assert.Equal(new[] { "f1", "f2" }, db.GetFriendApps().Select(a => a.AppId).OrderBy(a => a));
            // The stored logo is the downloaded file byte for byte.
            Assert.Equal(File.ReadAllBytes(Path.Combine(store, "logo.png")), db.GetFriendApps().Single(a => a.AppId == "f2").Logo);
            Assert.Equal("Related", Assert.Single(CurrentInfo.RelatedApps).Name);
        }
    }
}
