/*
 * A GroupItem that also carries a URL.
 */
namespace VELDATIX.Data.Core
{
    public class RelatedGroupItem : GroupItem
    {
        public RelatedGroupItem()
        {
        }

        public string URL { get; set; }
    }
}
