/*
 * Contract for the parsed-data service: parsing fills Groups, and the favourite, daily and random
 * members read from those groups. Of the parse methods, only the one-argument overload belongs to
 * it.
 */
using System.Collections.Generic;

namespace VELDATIX.Data.Core
{
    public interface IDataSourceService
    {
        IEnumerable<DataItem> FavoritesItems { get; }

        IEnumerable<DataItem> TwentyItems { get; }

        DataItem DailyItem { get; }

        string WriteFavoriteItem { set; }

        List<GroupItem> Groups { get; set; }

        void ParseStringToGroupItem(IEnumerable<string> groupsItemString);

        void SetFavoriteItem(string favoritesItem, bool remove = false);

        IEnumerable<DataItem> GetFavoritesItems(IEnumerable<GroupItem> groupItems);

        DataItem GetDailyItem(IEnumerable<GroupItem> groupItems);

        IEnumerable<DataItem> RandomTwentyItems(IEnumerable<GroupItem> groupItems);
    }
}
