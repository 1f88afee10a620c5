/*
 * Sends a single DataItem to Facebook, Twitter or email.
 */
namespace VELDATIX.Data.Core
{
    public interface IShareService
    {
        void ShareItemOnFacebook(DataItem item);

        void ShareItemOnTwitter(DataItem item);

        void ShareItemOnEmail(DataItem item);
    }
}
