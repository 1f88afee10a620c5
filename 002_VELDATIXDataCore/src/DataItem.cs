/*
 * One parsed text entry, whose Id and NameGroup locate it within a group.
 */
namespace VELDATIX.Data.Core
{
    public class DataItem
    {
        public DataItem()
        {
        }

        public int Id { get; set; }

        public string NameGroup { get; set; }

        public string Description { get; set; }
    }
}
