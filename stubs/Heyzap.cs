// Stand-in for the Heyzap ads SDK. There is no ad network here: an incentivized ad is available
// only when a test says so, and it stays up until the test closes it. Nothing is shown.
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
        public delegate void AdDisplayListener(string state, string tag);

        static AdDisplayListener s_Listener;

        // Set by a test alone: an ad that the network has loaded.
        public static bool available;

        public static void Fetch()
        {
        }

        public static bool IsAvailable() => available;

        public static void SetDisplayListener(AdDisplayListener listener) => s_Listener = listener;

        public static void Show()
        {
            available = false;
            s_Listener?.Invoke("show", "");
        }

        // The player dismisses the ad.
        public static void Close() => s_Listener?.Invoke("hide", "");
    }
}
