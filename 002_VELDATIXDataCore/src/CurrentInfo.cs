/*
 * Holds two process-wide lists, one of FriendApp and one of RelatedApp records, in static
 * properties that any code can read or replace. Both record types are SQLite.Net table rows keyed
 * by AppId.
 */
using System.Collections.Generic;

namespace VELDATIX.Data.Core
{
    public static class CurrentInfo
    {
        /// <summary>
        /// Starts as an empty list rather than null, so readers can enumerate it before anything is
        /// assigned; the setter swaps in a whole new list.
        /// </summary>
        private static List<FriendApp> friendApps = new List<FriendApp>();
        public static List<FriendApp> FriendApps
        {
            get { return friendApps; }
            set { friendApps = value; }
        }

        private static List<RelatedApp> relatedApps = new List<RelatedApp>();
        public static List<RelatedApp> RelatedApps
        {
            get { return relatedApps; }
            set { relatedApps = value; }
        }
    }

    public class FriendApp
    {
        public FriendApp()
        {
        }

        [SQLite.Net.Attributes.PrimaryKey]
        public string AppId { get; set; }

        public string Name { get; set; }

        public string URL { get; set; }

        public string LogoURL { get; set; }

        public byte[] Logo { get; set; }
    }

    public class RelatedApp
    {
        public RelatedApp()
        {
        }

        [SQLite.Net.Attributes.PrimaryKey]
        public string AppId { get; set; }

        public string Name { get; set; }

        public string URL { get; set; }
    }
}
