/*
 * Turns raw group strings into GroupItem lists and serves entries from them: favourites, a daily
 * entry and a random sample. Parsing must come first, because every lookup resolves group names
 * and Ids against Groups. Favourites and the daily entry persist as text files under storePath
 * through IStreamLocator, so reading FavoritesItems or DailyItem touches storage, and DailyItem
 * may rewrite its file and set IsNewDailyItem.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

namespace VELDATIX.Data.Core
{
    public class DataSourceService : IDataSourceService
    {
        private string storePath;
        private string favoritesPath;
        private string dailyItemPath;
        private IStreamLocator streamLocator;
        private readonly Random random;

        public DataSourceService(string storePath, IStreamLocator streamLocator)
        {
            random = new Random();

            this.storePath = storePath;
            this.streamLocator = streamLocator;

            // Joined with a backslash separator, so both files sit directly in storePath.
            favoritesPath = storePath + "\\Favorites.txt";
            dailyItemPath = storePath + "\\DailyItem.txt";
            Groups = new List<GroupItem>();
        }

        /// <summary>
        /// Only GetDailyItem sets this: true when that call picked and saved a new entry.
        /// </summary>
        public bool IsNewDailyItem { get; set; }

        public IEnumerable<DataItem> FavoritesItems
        {
            // Reads Favorites.txt on every access, so the result follows the file's current
            // contents.
            get { return GetFavoritesItems(Groups); }
        }

        public IEnumerable<DataItem> TwentyItems
        {
            get { return RandomTwentyItems(Groups); }
        }

        public DataItem DailyItem
        {
            get { return GetDailyItem(Groups); }
        }

        public string WriteFavoriteItem
        {
            set { SetFavoriteItem(value); }
        }

        /// <summary>
        /// Favourites and the daily entry are looked up here by group name and Id, so they
        /// depend on this list being parsed first.
        /// </summary>
        public List<GroupItem> Groups { get; set; }

        public void ParseStringToGroupItem(IEnumerable<string> groupsItemString, bool isProverbs = false)
        {
            // With one argument this resolves to the one-parameter overload, not back to this
            // method.
            if (!isProverbs)
                ParseStringToGroupItem(groupsItemString);
            else
                ParseProverbs(groupsItemString);
        }

        public void ParseProverbs(IEnumerable<string> groupsItemString)
        {
            var groups = new List<GroupItem>();

            // Reuses the sequence when it is already a list, avoiding a second enumeration.
            var stringItems = groupsItemString as IList<string> ?? groupsItemString.ToList();
            for (int indexGroups = 0; indexGroups < stringItems.Count; indexGroups++)
            {
                // Only '\n' splits lines, so a '\r' before it stays in the text.
                var items = stringItems[indexGroups].Split('\n');

                var group = new List<DataItem>();

                // The first line is the group name; entries start at the second.
                for (int indexItem = 1; indexItem < items.Length; indexItem++)
                {
                    if (items[indexItem] != string.Empty)
                    {
                        // Id keeps the line position even when empty lines are skipped, e.g.
                        // "Animals\nA\n\nB" gives A Id 0 and B Id 2.
                        group.Add(new DataItem
                        {
                            Id = indexItem - 1,
                            Description = items[indexItem],
                            NameGroup = items[0]
                        });
                    }
                }

                groups.Add(new GroupItem
                {
                    Name = items[0],
                    Group = group
                });
            }

            Groups = groups;
        }

        public void ParseStringToGroupItem(IEnumerable<string> groupsItemString)
        {
            var groups = new List<GroupItem>();

            var stringItems = groupsItemString as IList<string> ?? groupsItemString.ToList();
            for (int indexGroups = 0; indexGroups < stringItems.Count(); indexGroups++)
            {
                var items = stringItems.ToList()[indexGroups].Split('\n');

                var group = new List<DataItem>();

                // The first four lines form a header, of which only the first, the group name, is
                // used; entries start at the fifth.
                for (int indexItem = 4; indexItem < items.Length; indexItem++)
                {
                    if (items[indexItem] != string.Empty)
                    {
                        // With "Name\na\nb\nc\nX\nY", X gets Id 0 and Y gets Id 1.
                        group.Add(new DataItem
                        {
                            Id = indexItem - 4,
                            Description = items[indexItem],
                            NameGroup = items[0]
                        });
                    }
                }

                groups.Add(new GroupItem
                {
                    Name = items[0],
                    Group = group
                });
            }

            Groups = groups;
        }

        public void SetFavoriteItem(string newFavorite, bool remove = false)
        {
            var favorites = ReadFavorites();

            // Favourites compare as whole strings, so adding one that is already present changes
            // nothing.
            var existingItem = favorites.FirstOrDefault(m => m == newFavorite);

            if (remove)
                favorites.Remove(existingItem);
            else if (existingItem == null)
                favorites.Add(newFavorite);

            var favoritesString = string.Join("\n", favorites);


            // The full list is written back each time, with append left at its default of false.
            using (var streamWriter = streamLocator.Write(favoritesPath))
            {
                streamWriter.Write(favoritesString);
            }
        }

        List<string> ReadFavorites()
        {
            var favoritesString = new List<string>();

            using (var streamReader = streamLocator.Read(favoritesPath))
            {
                // Empty lines are dropped, so an empty file yields an empty list.
                favoritesString =
                    streamReader.ReadToEnd().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            }

            return favoritesString;
        }

        /// <summary>
        /// Each favourite is read as "group:id", where id is a DataItem Id; an unknown group or an
        /// id that the group does not hold throws.
        /// </summary>
        public IEnumerable<DataItem> GetFavoritesItems(IEnumerable<GroupItem> groupItems)
        {
            var favorites = ReadFavorites();

            var dataItems = new List<DataItem>();
            foreach (string[] favoriteItem in favorites.Select(favoriteItem => favoriteItem.Split(':')))
            {
                var groupName = favoriteItem[0];
                // Int32.Parse throws on a non-numeric id, and a favourite without ':' has no
                // second part and throws as well.
                var index = Int32.Parse(favoriteItem[1]);

                var group = groupItems.First(m => m.Name == groupName);

                var item = group.Group.First(m => m.Id == index);
                dataItems.Add(item);
            }
            return dataItems;
        }

        public DataItem GetDailyItem(IEnumerable<GroupItem> groupItems)
        {
            var dailyItemString = string.Empty;


            using (var streamReader = streamLocator.Read(dailyItemPath))
            {
                dailyItemString = streamReader.ReadToEnd();
            }

            string[] dailyItem = null;

            bool isNew = false;
            // A blank record counts as new, so the first call always picks an entry.
            if (string.IsNullOrWhiteSpace(dailyItemString))
            {
                isNew = true;
            }
            else
            {

                dailyItem = dailyItemString.Split('|');

                // The date was written in the current culture's short format and is parsed back
                // the same way; only the day is compared, so a new entry is drawn once per
                // calendar day.
                var dailyItemDate = DateTime.Parse(dailyItem[0]);
                isNew = dailyItemDate.Date != DateTime.Now.Date;
            }
            DataItem dataItem = null;

            if (isNew)
            {
                var newRandom = new Random();

                // Flattens all groups, so each entry is equally likely whatever its group's size;
                // at least one entry must exist.
                var newDataItems = groupItems.SelectMany(s => s.Group).ToArray();

                dataItem = newDataItems[newRandom.Next(0, newDataItems.Length)];


                // Record layout is date|description|id|group, e.g. a date, "Slow and steady", 3,
                // "Animals"; reading back uses only the date, id and group fields.
                dailyItemString = DateTime.Now.ToString("d") + "|" + dataItem.Description + "|" + dataItem.Id.ToString(CultureInfo.InvariantCulture) + "|" + dataItem.NameGroup;

                using (var streamWriter = streamLocator.Write(dailyItemPath))
                {
                    streamWriter.Write(dailyItemString);
                }


            }
            else
            {
                var groupName = dailyItem[3];
                var index = int.Parse(dailyItem[2]);

                var group = groupItems.First(m => m.Name == groupName);

                // The stored value is the entry's Id, which differs from its position after skipped
                // empty lines.
                dataItem = group.Group.First(m => m.Id == index);

            }

            IsNewDailyItem = isNew;
            return dataItem;
        }

        public IEnumerable<DataItem> RandomTwentyItems(IEnumerable<GroupItem> groupItems)
        {
            var allItems = groupItems.SelectMany(s => s.Group).ToArray();

            var items = new List<DataItem>();

            // Draws with replacement, so results may repeat; with 7 entries only 7 are drawn, with
            // 50 only 20.
            for (int i = 0; i < Math.Min(allItems.Length, 20); i++)
            {
                items.Add(allItems[random.Next(0, allItems.Length)]);
            }

            return items;
        }
    }

}
