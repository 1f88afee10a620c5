// Stand-in for AdMob (Com.Google.Ads): no ad is fetched; a loaded AdView shows a placeholder.
using Android.Content;
using Android.Util;
using Android.Widget;

namespace Com.Google.Ads
{
    public class AdRequest
    {
    }

    public class AdView : TextView
    {
        public AdView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public void LoadAd(AdRequest adRequest)
        {
            Text = "(ad)";
        }
    }
}
