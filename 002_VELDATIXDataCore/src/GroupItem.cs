/*
 * A named group of DataItem entries, as the parser builds it.
 */
using System.Collections.Generic;

namespace VELDATIX.Data.Core
{
    public class GroupItem
    {
        public GroupItem()
        {
        }

        public string Name { get; set; }

        public IEnumerable<DataItem> Group { get; set; }
    }
}
