// Stand-in for the Heyzap ads SDK. There is no ad network here: no ad is ever available and
// Show shows nothing.
namespace Heyzap
{
    public static class HeyzapAds
    {
        public static void Start(string publisherId, int options)
        {
        }
    }

    public static class HZInterstitialAd
    {
        public static void Show()
        {
        }
    }

    public static class HZIncentivizedAd
    {
        public static void Fetch()
        {
        }

        public static bool IsAvailable() => false;

        public static void Show()
        {
        }
    }
}
