/*
 * Checks DBService against a fresh database file: a second friend app with an AppId already stored
 * replaces the first row instead of adding one, its logo bytes come back unchanged, and related
 * apps are kept in a list of their own.
 */
using System;
using VELDATIX.Data.Core;
using Xunit;

namespace Facts.Tests
{
    /// <summary>These point the process's files folder (XDG_DOCUMENTS_DIR) at a folder of their own.</summary>
    [CollectionDefinition("files folder")]
    public class FilesFolder
    {
    }

    /// <summary>
    /// Shares the files folder collection with PartnerAppsTests because both set XDG_DOCUMENTS_DIR
    /// for the whole process, and xUnit does not run tests of one collection in parallel.
    /// </summary>
    [Collection("files folder")]
    public class DBServiceTests
    {
        [Fact]
        public void AFriendlyAppAddedTwiceWithOneAppIdIsOneRowWithItsLogo()
        {
            Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", App.NewFolder());
            var db = new DBService();
            db.CreateDB();
            db.AddFriendApp(new FriendApp { AppId = "a1", Name = "Old", URL = "u" });
            // The logo holds 0 and 255, so a round trip that dropped or changed edge byte values
            // would fail the comparison below.
            db.AddFriendApp(new FriendApp { AppId = "a1", Name = "New", URL = "u", Logo = new byte[] { 1, 0, 255 } });
            db.AddRelatedApp(new RelatedApp { AppId = "r1", Name = "R", URL = "v" });

            var app = Assert.Single(db.GetFriendApps());
            Assert.Equal("New", app.Name);
            Assert.Equal(new byte[] { 1, 0, 255 }, app.Logo);
            Assert.Equal("R", Assert.Single(db.GetRelatedApps()).Name);
        }
    }
}
